/*
 * Flat entity for a Suporte entry with an optional DataInicio and DataFim range, contact and
 * company texts, two path texts, Usuario and Senha texts and an Ativo flag. It links to no other
 * entity.
 */
using System;

namespace QuateRel.Models
{
    public class Suporte
    {
        public int IdSuporte { get; set; }
        /// <summary>
        /// Both dates are nullable, so either end of the range may be missing.
        /// </summary>
        public DateTime? DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
        public string Forma { get; set; }
        public string Descricao { get; set; }
        public string Pessoa { get; set; }
        public bool Ativo { get; set; }
        public string Contato { get; set; }
        public string Empresa { get; set; }
        public string PathIntegra { get; set; }
        public string PathSia { get; set; }
        public string Senha { get; set; }
        public string Usuario { get; set; }
    }
}
