/*
 * Records one payment toward an Excursao by a Pessoa with a FormaPagamento, all three as required
 * int keys. DescricaoFormaPagamento and NomePessoa are stored as text beside those keys, and
 * nothing in this class keeps them in step with the linked records.
 */
using System;

namespace QuateRel.Models

{
    public class PagamentoExcursao
    {
        public int IdPagamentoExcursao { get; set; }
        public int IdFormaPagamento { get; set; }
        public int IdPessoa { get; set; }
        public decimal ValorPago { get; set; }
        public int IdExcursao { get; set; }
        public string Observacao { get; set; }
        public string DescricaoFormaPagamento { get; set; }
        public int Parcelas { get; set; }
        public DateTime? DataReferencia { get; set; }
        public string NomePessoa { get; set; }

        public virtual Excursao IdExcursaoNavigation { get; set; }
        public virtual FormaPagamento IdFormaPagamentoNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
    }
}
