/*
 * Plain record with no logic; idade is a string kept apart from niver, so nothing here recomputes
 * it when niver changes.
 */
using System;

namespace DorsaTix.MyModels.Pessoa
{
    public class PessoaNiverDado
    {
        public int id { get; set; }
        public string nome { get; set; }
        public string apelido { get; set; }
        public DateTime niver { get; set; }
        public string telefone { get; set; }
        public string email { get; set; }
        public string obs { get; set; }
        public string idade { get; set; }
        public string situacao { get; set; }
        public string corSituacao { get; set; }
    }
}
