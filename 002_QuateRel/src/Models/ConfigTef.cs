/*
 * Holds one configuration with Sitef IP, store and terminal strings, request, response and backup
 * directories for Tefdial, a Tipo number with a description, and the FormaPagamento,
 * PagamentosCupomFiscal and Tefdial records linked to it.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class ConfigTef
    {
        /// <summary>
        /// The three collections are created empty, so adding a related record never meets a null
        /// reference.
        /// </summary>
        public ConfigTef()
        {
            FormaPagamento = new HashSet<FormaPagamento>();
            PagamentosCupomFiscal = new HashSet<PagamentosCupomFiscal>();
            Tefdial = new HashSet<Tefdial>();
        }

        public int IdConfigTef { get; set; }
        public string SitefIp1 { get; set; }
        public string SitefLoja { get; set; }
        public string SitefTerminal { get; set; }
        public bool UsaPagSitef { get; set; }
        public string TefdialDirReq { get; set; }
        public string TefdialDirResp { get; set; }
        public string TefdialDirBackup { get; set; }
        public string SitefIpatual { get; set; }
        public int Tipo { get; set; }
        public string Descricao { get; set; }
        public int? TefdialIdGp { get; set; }
        public string ParamIniciaSiTef { get; set; }

        public virtual ICollection<FormaPagamento> FormaPagamento { get; set; }
        public virtual ICollection<PagamentosCupomFiscal> PagamentosCupomFiscal { get; set; }
        public virtual ICollection<Tefdial> Tefdial { get; set; }
        public string CaminhoArquivo { get; set; }
    }
}
