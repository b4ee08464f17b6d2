/*
 * Data-only entity for one Sitef record. It holds a transaction date, card and authorisation
 * texts, a value and instalments, and the Coo and optional Ecf it belongs to. The
 * PagamentosCupomFiscal set starts empty and gathers the payment rows linked to it.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Sitef
    {
        public Sitef()
        {
            PagamentosCupomFiscal = new HashSet<PagamentosCupomFiscal>();
        }

        public int IdSitef { get; set; }
        public DateTime? DataTransacao { get; set; }
        public string ModalidadePagamento { get; set; }
        public string TipoCartao { get; set; }
        public long? Nsuhost { get; set; }
        public long? Nsu { get; set; }
        public string Autorizacao { get; set; }
        public string Cartao { get; set; }
        public string AutenticacaoCheque { get; set; }
        public string Instituicao { get; set; }
        public string PagEcf { get; set; }
        /// <summary>
        /// This text date sits beside the DateTime? DataTransacao, and nothing in this class keeps
        /// the two in step.
        /// </summary>
        public string DataTransacaoStr { get; set; }
        public bool Japassou { get; set; }
        /// <summary>
        /// Parcelas, Valor, Coo, SaqueCartao and DescontoOperadora are non-nullable and read 0 when
        /// unset, unlike the nullable dates and ids.
        /// </summary>
        public int Parcelas { get; set; }
        public string Idu { get; set; }
        public decimal Valor { get; set; }
        public int Coo { get; set; }
        public DateTime? DataFiscal { get; set; }
        public int? IdEcf { get; set; }
        public decimal SaqueCartao { get; set; }
        public decimal DescontoOperadora { get; set; }

        public virtual ICollection<PagamentosCupomFiscal> PagamentosCupomFiscal { get; set; }
        public virtual Ecf IdEcfNavigation { get; set; }
        public string CupomFiscal { get; set; }
        public string GpAdministradora { get; set; }
        public string GpCodigo { get; set; }
        public string NfcNsu { get; set; }
        public string NfcRede { get; set; }
        public string NfCupom { get; set; }
        public string OperadorCodigo { get; set; }
        public string OperadorNome { get; set; }
        public string OpfCodigo { get; set; }
        public string PassCodigo { get; set; }
        /// <summary>
        /// This is a nullable bool, so it has three states: true, false, and null when unset.
        /// </summary>
        public bool? Status { get; set; }
    }
}
