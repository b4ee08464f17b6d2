/*
 * Records one credit or debit against a PessoaConta, with date, value, payment form and operator.
 * It can point to the document behind it through several nullable Ids: NFe, coupon payment, money
 * movement, sale coupon, service orders, returns or entry/exit. Nothing in the class limits how
 * many of these are set at once.
 */
using System;

namespace QuateRel.Models
{
    public partial class MovimentoContaPessoa
    {
        public int IdMovimentoContaPessoa { get; set; }
        public int IdPessoaConta { get; set; }
        /// <summary>
        /// Credito holds the direction apart from Valor, so a balance has to apply it row by row.
        /// With positive values, credits of 100 and 30 and a debit of 40 give 90.
        /// </summary>
        public bool Credito { get; set; }
        public DateTime DataMovimento { get; set; }
        public int? IdNfe { get; set; }
        public int? IdPagamentosCupomFiscal { get; set; }
        public int? IdMaloteMovimentos { get; set; }
        public string Observacao { get; set; }
        public int? IdFormaPagamento { get; set; }
        /// <summary>
        /// IdOperador links to a Pessoa, while Operador stores a string. The two are independent,
        /// and either may be empty.
        /// </summary>
        public int? IdOperador { get; set; }
        public decimal Valor { get; set; }
        public int? IdCupomFiscalVenda { get; set; }
        public int? IdOrdemServico { get; set; }
        public int? IdDevolucoes { get; set; }
        public int? IdOrdemServicoGenerica { get; set; }
        public int? IdEntradaSaida { get; set; }
        public bool Manual { get; set; }
        public string Operador { get; set; }
        /// <summary>
        /// Fechado and Manual are plain bools, so an unset instance reads false for both.
        /// </summary>
        public bool Fechado { get; set; }
        /// <summary>
        /// IduDuplicatasRecebimento is a string reference rather than an int key, and it has no
        /// reference property beside it.
        /// </summary>
        public string IduDuplicatasRecebimento { get; set; }

        public virtual CupomFiscalVenda IdCupomFiscalVendaNavigation { get; set; }
        public virtual Devolucoes IdDevolucoesNavigation { get; set; }
        public virtual EntradaSaida IdEntradaSaidaNavigation { get; set; }
        public virtual FormaPagamento IdFormaPagamentoNavigation { get; set; }
        public virtual MaloteMovimentos IdMaloteMovimentosNavigation { get; set; }
        public virtual Nfe IdNfeNavigation { get; set; }
        public virtual Pessoa IdOperadorNavigation { get; set; }
        public virtual OrdemServico IdOrdemServicoNavigation { get; set; }
        public virtual OrdemServicoGenerica IdOrdemServicoGenericaNavigation { get; set; }
        public virtual PagamentosCupomFiscal IdPagamentosCupomFiscalNavigation { get; set; }
        public virtual PessoaConta IdPessoaContaNavigation { get; set; }
    }
}
