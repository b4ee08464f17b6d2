/*
 * Records one payment against an OrdemServico: a value, a date and a required payment-form key,
 * with optional links to an Ecf and a MaloteMovimentos row. Data is a plain DateTime, so an unset
 * instance holds DateTime.MinValue rather than null, while DataBoleto is nullable.
 */
using System;

namespace QuateRel.Models

{
    public class PagamentoOrdemServico
    {
        public int IdPagamentoOrdemServico { get; set; }
        public decimal Valor { get; set; }
        public int IdOrdemServico { get; set; }
        public int IdFormasPagamentoOrdemServico { get; set; }
        /// <summary>
        /// IdMaloteMovimentos is nullable and sits beside the GeradoMaloteMovimento flag. This
        /// class does not tie the two together.
        /// </summary>
        public int? IdMaloteMovimentos { get; set; }
        public DateTime Data { get; set; }
        public int? IdEcf { get; set; }
        public bool GeradoMaloteMovimento { get; set; }
        public DateTime? DataBoleto { get; set; }
        public string NumeroBoleto { get; set; }
        public string ReferenciaBoleto { get; set; }
        public int? IntegraContaPessoaBoleto { get; set; }

        public virtual Ecf IdEcfNavigation { get; set; }
        public virtual FormasPagamentoOrdemServico IdFormasPagamentoOrdemServicoNavigation { get; set; }
        public virtual MaloteMovimentos IdMaloteMovimentosNavigation { get; set; }
        public virtual OrdemServico IdOrdemServicoNavigation { get; set; }
    }
}
