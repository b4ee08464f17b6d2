/*
 * Records one reservation movement of a product quantity for a person on a given date, tied
 * through nullable ids to the coupon sale, service order, generic service order, return or
 * entry/exit it came from, or through an NF-e key.
 */
using System;

namespace QuateRel.Models
{
    public partial class ProdutosReservados
    {
        public int IdProdutosReservados { get; set; }
        public int IdProdutos { get; set; }
        public int IdPessoa { get; set; }
        public bool Incremento { get; set; }
        public decimal Quantidade { get; set; }
        public int? IdCupomFiscalVenda { get; set; }
        public int? IdOrdemServico { get; set; }
        public DateTime Data { get; set; }
        public string ChaveNfe { get; set; }
        /// <summary>
        /// IdDevolucoes and ChaveNfe carry no navigation property, unlike the other origin
        /// references in this class.
        /// </summary>
        public int? IdDevolucoes { get; set; }
        public int? IdEntradaSaida { get; set; }
        public int? IdOrdemServicoGenerica { get; set; }

        public virtual CupomFiscalVenda IdCupomFiscalVendaNavigation { get; set; }
        public virtual EntradaSaida IdEntradaSaidaNavigation { get; set; }
        public virtual OrdemServico IdOrdemServicoNavigation { get; set; }
        public virtual OrdemServicoGenerica IdOrdemServicoGenericaNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
    }
}
