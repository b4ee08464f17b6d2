/*
 * Has the same members as PagamentoOrdemServico, except that its owner key and navigation point to
 * OrdemServicoGenerica, whose PagamentoOrdemServicoGenerica collection holds these rows. Both
 * classes use FormasPagamentoOrdemServico as their payment-form type.
 */
using System;

namespace QuateRel.Models

{
    public class PagamentoOrdemServicoGenerica
    {
        public int IdPagamentoOrdemServicoGenerica { get; set; }
        public decimal Valor { get; set; }
        public int IdOrdemServicoGenerica { get; set; }
        public int IdFormasPagamentoOrdemServico { get; set; }
        public int? IdMaloteMovimentos { get; set; }
        public DateTime Data { get; set; }
        public int? IdEcf { get; set; }
        public bool GeradoMaloteMovimento { get; set; }
        /// <summary>
        /// The boleto fields are independent of one another. DataBoleto is nullable, NumeroBoleto
        /// and ReferenciaBoleto are strings that may be null, and IntegraContaPessoaBoleto is a
        /// nullable int rather than a bool.
        /// </summary>
        public DateTime? DataBoleto { get; set; }
        public string NumeroBoleto { get; set; }
        public string ReferenciaBoleto { get; set; }
        public int? IntegraContaPessoaBoleto { get; set; }

        public virtual Ecf IdEcfNavigation { get; set; }
        public virtual FormasPagamentoOrdemServico IdFormasPagamentoOrdemServicoNavigation { get; set; }
        public virtual MaloteMovimentos IdMaloteMovimentosNavigation { get; set; }
        public virtual OrdemServicoGenerica IdOrdemServicoGenericaNavigation { get; set; }
    }
}
