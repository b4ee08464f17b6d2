/*
 * Holds one line of a Dav as plain data with nearly the same shape as ItensCupomFiscal: product,
 * quantities, price, discount, surcharge, cancellation and tax values. Its serial links live in a
 * single collection that the constructor sets to an empty set. Scalar totals are stored as
 * assigned and never computed here.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class ItensDav
    {
        /// <summary>
        /// Starts the serial collection empty so callers can add to it without a null check.
        /// </summary>
        public ItensDav()
        {
            ItensDavseriais = new HashSet<ItensDavseriais>();
        }

        public int IdItensDav { get; set; }
        public int NumeroItem { get; set; }
        public string CodigoProduto { get; set; }
        public string Descricao { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Desconto { get; set; }
        public decimal Acrescimo { get; set; }
        public decimal ValorTotalLiquido { get; set; }
        public string TotalizadorParcial { get; set; }
        /// <summary>
        /// A long, unlike the int keys in the rest of this class, so any value compared with it has
        /// to be of a compatible type.
        /// </summary>
        public long IdDav { get; set; }
        public decimal? QuantidadeCancelada { get; set; }
        public decimal? ValorCancelado { get; set; }
        public decimal? CancelamentoAcrescimo { get; set; }
        public string Iat { get; set; }
        public string Ippt { get; set; }
        public int CasasDecimaisQuantidade { get; set; }
        public int CasasDecimaisValorUnitario { get; set; }
        public decimal ValorUnitario { get; set; }
        public int IdSituacoesItens { get; set; }
        public int IdProdutos { get; set; }
        public string CodigoUnidade { get; set; }
        /// <summary>
        /// Non-nullable here, so an item with no rate assigned reads as 0 rather than null.
        /// </summary>
        public decimal Aliquota { get; set; }
        /// <summary>
        /// The plural spelling differs from IdCategoriaPagamento on ItensCupomFiscal, so code that
        /// copies one item type to the other must map these names by hand.
        /// </summary>
        public int IdCategoriasPagamento { get; set; }
        public int IdTipoProduto { get; set; }
        public string AliquotaStr { get; set; }
        public decimal? ValorCusto { get; set; }
        public decimal Comissao { get; set; }
        public string TabelaProdutos { get; set; }
        public decimal DescontoMaximoProd { get; set; }
        public int TagImp { get; set; }
        public bool NaoImprimirCupom { get; set; }
        public bool? PrecoFixo { get; set; }
        public bool? PermiteAlterarPreco { get; set; }
        public decimal? ImpostoIbpt { get; set; }
        public decimal? VTotTrib { get; set; }
        /// <summary>
        /// Null, true and false are three distinct states for this flag.
        /// </summary>
        public bool? ProdComNota { get; set; }
        public string Tamanho { get; set; }
        public int? IdTamanhos { get; set; }
        public int? IdCores { get; set; }
        public bool? NaoContabilizarNoAcrescimo { get; set; }
        public decimal? PrecoCad { get; set; }
        public int? IdDevices { get; set; }
        public string CodigoEan { get; set; }
        public string CodigoFornecedor { get; set; }

        /// <summary>
        /// Given the empty set by the constructor; the single navigation references below start
        /// null.
        /// </summary>
        public virtual ICollection<ItensDavseriais> ItensDavseriais { get; set; }
        public virtual UnidadeMedida CodigoUnidadeNavigation { get; set; }
        public virtual CategoriaPagamento IdCategoriasPagamentoNavigation { get; set; }
        public virtual Cores IdCoresNavigation { get; set; }
        public virtual Dav IdDavNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
        public virtual Tamanhos IdTamanhosNavigation { get; set; }
        public virtual TipoProduto IdTipoProdutoNavigation { get; set; }
    }
}
