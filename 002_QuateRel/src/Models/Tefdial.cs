/*
 * Holds one Tefdial record: identifiers, amounts, dates and flags, the PagamentosCupomFiscal rows
 * that point to it, and optional links to a ConfigTef and an Ecf. It carries no logic, so the code
 * that fills it must keep any rule about these fields.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Tefdial
    {
        /// <summary>
        /// Starts PagamentosCupomFiscal as an empty set so callers can add payments without a null
        /// check.
        /// </summary>
        public Tefdial()
        {
            PagamentosCupomFiscal = new HashSet<PagamentosCupomFiscal>();
        }

        public int IdTefdial { get; set; }
        public long? Nsu { get; set; }
        public string TipoTransacao { get; set; }
        public string Autorizacao { get; set; }
        public string Lote { get; set; }
        /// <summary>
        /// The nullable DateTime here and the string date, hour and server-date fields are
        /// independent, and nothing in this class keeps them consistent.
        /// </summary>
        public DateTime? DataTransacao { get; set; }
        public string DataTransacaoServidor { get; set; }
        public string Finalizacao { get; set; }
        public int? IdSolicitacaoGp { get; set; }
        public bool Autorizada { get; set; }
        public bool Confirmada { get; set; }
        public string Idu { get; set; }
        public string Instituicao { get; set; }
        public string DataTransacaoStr { get; set; }
        public int? Coo { get; set; }
        public decimal Valor { get; set; }
        public int? IdConfigTef { get; set; }
        public string HoraTransacaoStr { get; set; }
        public int Parcelas { get; set; }
        public int? IdEcf { get; set; }

        public virtual ICollection<PagamentosCupomFiscal> PagamentosCupomFiscal { get; set; }
        public virtual ConfigTef IdConfigTefNavigation { get; set; }
        public virtual Ecf IdEcfNavigation { get; set; }
        public string CupomFiscal { get; set; }
        public string NfcNsu { get; set; }
        public string NfcRede { get; set; }
        /// <summary>
        /// Nullable, so it has three states (null, true and false), unlike Autorizada and
        /// Confirmada, which are false on a new instance.
        /// </summary>
        public bool? Status { get; set; }
    }
}
