/*
 * Records one installment line with nullable links to a CupomFiscalVenda, a PagamentosCupomFiscal
 * and a FormaPagamento, so a row can exist with none of them. Valor is always present, while
 * TaxaAdm, ValorSemTaxa and TaxaDebito are nullable and are not derived from Valor here.
 */
using System;

namespace QuateRel.Models

{
    public class PagamentosAdm
    {
        public int IdPagamentosAdm { get; set; }
        public int? IdCupomFiscalVenda { get; set; }
        public int? IdPagamentosCupomFiscal { get; set; }
        public int? IdFormaPagamento { get; set; }
        public bool Debito { get; set; }
        public DateTime DataParcela { get; set; }
        public decimal? TaxaAdm { get; set; }
        public decimal? ValorSemTaxa { get; set; }
        public decimal Valor { get; set; }
        public string Motivo { get; set; }
        public string Usuario { get; set; }
        public decimal? TaxaDebito { get; set; }
        /// <summary>
        /// ParcelaAtual and Parcelas are separate nullable ints, and this class enforces no range
        /// between them.
        /// </summary>
        public int? ParcelaAtual { get; set; }
        public int? Parcelas { get; set; }

        public virtual CupomFiscalVenda IdCupomFiscalVendaNavigation { get; set; }
        public virtual FormaPagamento IdFormaPagamentoNavigation { get; set; }
        public virtual PagamentosCupomFiscal IdPagamentosCupomFiscalNavigation { get; set; }
        /// <summary>
        /// DataPagto is nullable, unlike DataParcela, so null stands for a row with no payment date
        /// set.
        /// </summary>
        public DateTime? DataPagto { get; set; }
    }
}
