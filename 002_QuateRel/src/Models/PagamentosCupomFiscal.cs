/*
 * Records one payment line of a CupomFiscalVenda: its form of payment, amounts paid and refunded,
 * installments and many flags. It has required keys to the sale and the FormaPagamento, and
 * optional keys to ConfigTef, Sitef and Tefdial records. The constructor starts the
 * MovimentoContaPessoa and PagamentosAdm collections empty, and PagamentosAdm rows point back here
 * through IdPagamentosCupomFiscal. No member computes anything, so figures such as ValorPago minus
 * ValorEstornado are left to callers.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace QuateRel.Models
{
    public class PagamentosCupomFiscal
    {
        public PagamentosCupomFiscal()
        {
            MovimentoContaPessoa = new HashSet<MovimentoContaPessoa>();
            PagamentosAdm = new HashSet<PagamentosAdm>();
        }

        public int IdPagamentosCupomFiscal { get; set; }
        public int IdCupomFiscalVenda { get; set; }
        public int? Gnf { get; set; }
        public string MeioPagamento { get; set; }
        public decimal ValorPago { get; set; }
        public string IndicadorEstorno { get; set; }
        /// <summary>
        /// ValorEstornado is a decimal separate from IndicadorEstorno, which is a string, and
        /// nothing here keeps the two in step.
        /// </summary>
        public decimal ValorEstornado { get; set; }
        public int IdFormaPagamento { get; set; }
        public int? IdTefdial { get; set; }
        public int? IdSitef { get; set; }
        public int Parcelas { get; set; }
        public int? IdConfigTef { get; set; }
        public DateTime? DataReferencia { get; set; }
        public decimal SaqueCartao { get; set; }
        public bool CreditoDevolucao { get; set; }
        public decimal DescontoOperadora { get; set; }
        public bool CreditoVenda { get; set; }
        public bool GerarCupomFiscal { get; set; }
        public int? IdTipoContaPessoa { get; set; }
        public bool CreditarOutraOs { get; set; }
        /// <summary>
        /// The flags from CapturaData down to Bol are bool?, so each has three states: true, false,
        /// and null for not set. Code testing them must handle null, for example by comparing with
        /// == true.
        /// </summary>
        public bool? CapturaData { get; set; }
        public bool? PermiteParcelamento { get; set; }
        public bool? Cartao { get; set; }
        public bool? Boleto { get; set; }
        public bool? Debito { get; set; }
        public bool? CreditoAvista { get; set; }
        public bool? Dinheiro { get; set; }
        public bool? Cheque { get; set; }
        public bool? Bol { get; set; }
        /// <summary>
        /// PercentualDesconto and DescontoMaximo are nullable decimals, unlike DescontoOperadora,
        /// which reads 0 when unset.
        /// </summary>
        public decimal? PercentualDesconto { get; set; }
        public int? ViasImpressao { get; set; }
        public bool DebCreditoPessoa { get; set; }
        public bool ApenasCalcularOutraOs { get; set; }
        public decimal? DescontoMaximo { get; set; }

        public virtual ICollection<MovimentoContaPessoa> MovimentoContaPessoa { get; set; }
        public virtual ICollection<PagamentosAdm> PagamentosAdm { get; set; }
        public virtual ConfigTef IdConfigTefNavigation { get; set; }
        public virtual CupomFiscalVenda IdCupomFiscalVendaNavigation { get; set; }
        public virtual FormaPagamento IdFormaPagamentoNavigation { get; set; }
        public virtual Sitef IdSitefNavigation { get; set; }
        public virtual Tefdial IdTefdialNavigation { get; set; }
        public string Admcnpj { get; set; }
    }
}
