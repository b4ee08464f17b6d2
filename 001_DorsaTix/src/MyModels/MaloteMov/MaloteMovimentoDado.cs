/*
 * Plain record; the three visivel flags and corDescricao are plain properties, so nothing here
 * ties visivelDesconto to desconto or visivelAcrescimo to acrescimo being nonzero. idForma and
 * idTipo sit beside the formaPag and tipo text and are set separately.
 */
using System;

namespace DorsaTix.MyModels.MaloteMov
{
    public class MaloteMovimentoDado
    {
        public int id { get; set; }
        public DateTime data { get; set; }
        public decimal valor { get; set; }
        public decimal desconto { get; set; }
        public decimal acrescimo { get; set; }
        public string descricao { get; set; }
        public string tipo { get; set; }
        public string formaPag { get; set; }
        public string pessoaVeiculo { get; set; }
        public bool visivelPessoaVeiculo { get; set; }
        public bool visivelDesconto { get; set; }
        public bool visivelAcrescimo { get; set; }
        public string motivo { get; set; }
        public string corDescricao { get; set; }
        public int idForma { get; set; }
        public int idTipo { get; set; }
    }
}
