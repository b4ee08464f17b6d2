/*
 * Records one change to a product: prices, margins, costs and before and after quantities for
 * current, reserved and fiscal stock, with the user and dates. Each origin of the change, such as
 * a coupon sale, service order, generic service order, NF-e, return, transfer, entry/exit or stock
 * count, has its own nullable id column, several also a string Idu counterpart, and only some of
 * them a navigation property.
 */
using System;

namespace QuateRel.Models
{
    public partial class ProdutosHistMudanca
    {
        public int IdProdutosHistMudanca { get; set; }
        public int? IdProdutos { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public DateTime? DataMudanca { get; set; }
        public decimal? ValorVenda { get; set; }
        public decimal? ValorAtacado { get; set; }
        public decimal? ValorPromocional { get; set; }
        public decimal? MargemVenda { get; set; }
        public decimal? MargemAtacado { get; set; }
        public decimal? MargemPromocao { get; set; }
        /// <summary>
        /// Each stock kind is stored in three forms: the value before (Antes), the value after, and
        /// a Quant field, for example EstoqueAntes, Estoque and EstoqueQuant.
        /// </summary>
        public decimal? EstoqueAntes { get; set; }
        public decimal? Estoque { get; set; }
        public decimal? EstoqueReservadoAntes { get; set; }
        public decimal? EstoqueReservado { get; set; }
        public int? IdCupomFiscal { get; set; }
        public int? IdOrdemServico { get; set; }
        public string IduOrdemServico { get; set; }
        public int? IdNfe { get; set; }
        public string DescricaoProduto { get; set; }
        public decimal? Custo { get; set; }
        public decimal? CustoSemIpi { get; set; }
        public decimal? OutrasDespesas { get; set; }
        public decimal? AliquotaIpi { get; set; }
        public string Usuario { get; set; }
        public string IduDevolucoes { get; set; }
        public int? IdDevolucoes { get; set; }
        public int? IdTransferencias { get; set; }
        public string IduTransferencia { get; set; }
        public int? IdEntradaSaida { get; set; }
        public string IduEntradaSaida { get; set; }
        public decimal? EstoqueQuant { get; set; }
        public decimal? EstoqueReservadoQuant { get; set; }
        public string IduOrdemServicoGenerica { get; set; }
        public int? IdOrdemServicoGenerica { get; set; }
        public int? IdBalancos { get; set; }
        /// <summary>
        /// AcaoBalanco is a non-nullable int beside the nullable IdBalancos, so rows not tied to a
        /// stock count still carry a value, 0 on a new instance.
        /// </summary>
        public int AcaoBalanco { get; set; }
        public bool? Fiscal { get; set; }
        public decimal? EstoqueFiscal { get; set; }
        public decimal? EstoqueFiscalAntes { get; set; }
        public decimal? EstoqueFiscalQuant { get; set; }
        public string CodigoProduto { get; set; }
        public string ChaveNfe { get; set; }
        /// <summary>
        /// CustosValores and Manual are plain bools, false on a new instance unless set.
        /// </summary>
        public bool CustosValores { get; set; }
        public bool Manual { get; set; }

        public virtual Balancos IdBalancosNavigation { get; set; }
        public virtual CupomFiscalVenda IdCupomFiscalNavigation { get; set; }
        public virtual Devolucoes IdDevolucoesNavigation { get; set; }
        public virtual EntradaSaida IdEntradaSaidaNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual Transferencias IdTransferenciasNavigation { get; set; }
        public DateTime? Data { get; set; }
    }
}
