/*
 * Holds one line of a pre-sale: quantity, unit price, discount, surcharge, net total, cancellation
 * figures, tax rate, product and plan data, exclusion details and the serial numbers attached to
 * the line. Values are stored as given; nothing here computes ValorTotalLiquido or rounds anything
 * using the CasasDecimais counts.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class ItensPreVenda
    {
        /// <summary>
        /// Starts ItensPreVendaSeriais as an empty HashSet, so serials can be added without a null
        /// check. Adding the same object twice still leaves a single entry.
        /// </summary>
        public ItensPreVenda()
        {
            ItensPreVendaSeriais = new HashSet<ItensPreVendaSeriais>();
        }

        public int IdItensPreVenda { get; set; }
        public int NumeroItem { get; set; }
        public string CodigoProduto { get; set; }
        public string Descricao { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Desconto { get; set; }
        public decimal Acrescimo { get; set; }
        public decimal ValorTotalLiquido { get; set; }
        public string TotalizadorParcial { get; set; }
        /// <summary>
        /// The only long key in this class; the other ids are ints.
        /// </summary>
        public long IdPreVendas { get; set; }
        /// <summary>
        /// The cancellation fields are nullable, so a line with nothing cancelled can read null
        /// rather than 0.
        /// </summary>
        public decimal? QuantidadeCancelada { get; set; }
        public decimal? ValorCancelado { get; set; }
        public decimal? CancelamentoAcrescimo { get; set; }
        public string Iat { get; set; }
        public string Ippt { get; set; }
        /// <summary>
        /// The decimal-place counts are only stored. This class does no rounding with them, so
        /// ValorUnitario keeps every digit it was given.
        /// </summary>
        public int CasasDecimaisQuantidade { get; set; }
        public int CasasDecimaisValorUnitario { get; set; }
        public decimal ValorUnitario { get; set; }
        public int IdSituacoesItens { get; set; }
        public int IdProdutos { get; set; }
        public string CodigoUnidade { get; set; }
        /// <summary>
        /// Aliquota, a decimal, and AliquotaStr, a string, are stored independently, and nothing
        /// keeps them in step.
        /// </summary>
        public decimal Aliquota { get; set; }
        public int IdCategoriasPagamento { get; set; }
        public int IdTipoProduto { get; set; }
        public string AliquotaStr { get; set; }
        public decimal? ValorCusto { get; set; }
        public decimal Comissao { get; set; }
        public string TabelaProdutos { get; set; }
        public decimal DescontoMaximoProd { get; set; }
        public int TagImp { get; set; }
        public string Composicao { get; set; }
        public int? PadraoComposicao { get; set; }
        public int? ImpNaoFiscal { get; set; }
        public bool NaoImprimirCupom { get; set; }
        /// <summary>
        /// Three-state flags: null, false and true are all distinct.
        /// </summary>
        public bool? PrecoFixo { get; set; }
        public bool? PermiteAlterarPreco { get; set; }
        public decimal? ImpostoIbpt { get; set; }
        public decimal? VTotTrib { get; set; }
        public string Idu { get; set; }
        public int? IdPlanos { get; set; }
        public int? IdPlanosPessoa { get; set; }
        public DateTime? DataValidade { get; set; }
        public bool? PedirValidade { get; set; }
        public DateTime? DataValidadePlano { get; set; }
        public DateTime? DataInicioPlano { get; set; }
        public string IduPessoaPlanos { get; set; }
        public bool? ProdComNota { get; set; }
        public string Tamanho { get; set; }
        /// <summary>
        /// The inclusion and exclusion dates are nullable, and the exclusion reason and user are
        /// strings, so a line that was never excluded can leave all four null.
        /// </summary>
        public DateTime? DataInclusao { get; set; }
        public string MotivoExclusao { get; set; }
        public string UsuarioExclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public bool Marcar { get; set; }
        public int? IdTamanhos { get; set; }
        public int? IdCores { get; set; }
        public bool? NaoContabilizarNoAcrescimo { get; set; }
        public decimal? PrecoCad { get; set; }
        public int? IdDevices { get; set; }
        public string CodigoEan { get; set; }
        public string CodigoFornecedor { get; set; }

        /// <summary>
        /// Only ItensPreVendaSeriais is a collection; every other reference holds a single object
        /// and starts null.
        /// </summary>
        public virtual ICollection<ItensPreVendaSeriais> ItensPreVendaSeriais { get; set; }
        public virtual UnidadeMedida CodigoUnidadeNavigation { get; set; }
        public virtual CategoriaPagamento IdCategoriasPagamentoNavigation { get; set; }
        public virtual Cores IdCoresNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual Planos IdPlanosNavigation { get; set; }
        public virtual PlanosPessoa IdPlanosPessoaNavigation { get; set; }
        public virtual PreVendas IdPreVendasNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
        public virtual Tamanhos IdTamanhosNavigation { get; set; }
        public virtual TipoProduto IdTipoProdutoNavigation { get; set; }
    }
}
