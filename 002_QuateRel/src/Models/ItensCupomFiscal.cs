/*
 * Holds one sold line of a CupomFiscalVenda with product, quantity, price, discount, surcharge,
 * cancellation, tax, plan, size, colour and removal data as settable properties. The constructor
 * gives the two serial collections empty sets, and every other member starts at its type's
 * default. Each Id property pairs with a virtual navigation property of the matching type, and the
 * scalar values are stored alongside them without being derived from them. Nothing here checks
 * that ValorTotalLiquido agrees with Quantidade, ValorUnitario, Desconto and Acrescimo.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class ItensCupomFiscal
    {
        /// <summary>
        /// Starts both collections as empty HashSets so a new item can receive serials without a
        /// null check; a later assignment can still replace either one with null.
        /// </summary>
        public ItensCupomFiscal()
        {
            // A HashSet keeps one entry per value as judged by the element type's Equals and
            // GetHashCode, so adding the same instance twice leaves a single entry.
            ItensCupomFiscalSeriais = new HashSet<ItensCupomFiscalSeriais>();
            ProdutosSeriais = new HashSet<ProdutosSeriais>();
        }

        public int IdItensCupomFiscal { get; set; }
        public int NumeroItem { get; set; }
        public string CodigoProduto { get; set; }
        public string Descricao { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Desconto { get; set; }
        public decimal Acrescimo { get; set; }
        public decimal ValorTotalLiquido { get; set; }
        public string TotalizadorParcial { get; set; }
        public int IdCupomFiscalVenda { get; set; }
        /// <summary>
        /// These cancellation values are nullable, so null (nothing recorded) stays distinct from
        /// an explicit 0.
        /// </summary>
        public decimal? QuantidadeCancelada { get; set; }
        public decimal? ValorCancelado { get; set; }
        public decimal? CancelamentoAcrescimo { get; set; }
        public string Iat { get; set; }
        public string Ippt { get; set; }
        /// <summary>
        /// Digit counts kept as plain ints with no range check here; nothing in this class rounds
        /// Quantidade or ValorUnitario to them.
        /// </summary>
        public int CasasDecimaisQuantidade { get; set; }
        public int CasasDecimaisValorUnitario { get; set; }
        public decimal ValorUnitario { get; set; }
        public int IdSituacoesItens { get; set; }
        public int IdProdutos { get; set; }
        public string CodigoUnidade { get; set; }
        /// <summary>
        /// The numeric rate and its text form in AliquotaStr are separate properties, and nothing
        /// keeps them equal.
        /// </summary>
        public decimal? Aliquota { get; set; }
        public int IdCategoriaPagamento { get; set; }
        public int IdTipoProduto { get; set; }
        public string AliquotaStr { get; set; }
        public decimal? ValorCusto { get; set; }
        /// <summary>
        /// A nullable bool has three states, and null here is distinct from false; code that reads
        /// it has to decide how to treat null.
        /// </summary>
        public bool? AbateEstoque { get; set; }
        public decimal Comissao { get; set; }
        public int Info { get; set; }
        public int AcaoBalanco { get; set; }
        public string TabelaProdutos { get; set; }
        public decimal DescontoMaximoProd { get; set; }
        public int TagImp { get; set; }
        public string Composicao { get; set; }
        public int? PadraoComposicao { get; set; }
        public int? ImpNaoFiscal { get; set; }
        /// <summary>
        /// Non-nullable, so a new item starts with false unless it is set.
        /// </summary>
        public bool NaoImprimirCupom { get; set; }
        public bool? PrecoFixo { get; set; }
        public bool? PermiteAlterarPreco { get; set; }
        public decimal? ImpostoIbpt { get; set; }
        public decimal? VTotTrib { get; set; }
        /// <summary>
        /// IdInfo is a separate property from Info, and both start at 0.
        /// </summary>
        public int IdInfo { get; set; }
        public string CodigoEan { get; set; }
        public string CodigoFornecedor { get; set; }
        public int? IdFornecedores { get; set; }
        public int? IdPlanos { get; set; }
        public int? IdPlanosPessoa { get; set; }
        public DateTime? DataValidade { get; set; }
        public bool? PedirValidade { get; set; }
        public DateTime? DataValidadePlano { get; set; }
        public bool? DataValidadeVerificada { get; set; }
        public DateTime? DataInicioPlano { get; set; }
        /// <summary>
        /// Held as a string key rather than an int Id, and it has no navigation property of its
        /// own.
        /// </summary>
        public string IduPessoaPlanos { get; set; }
        public decimal CustoTotalLiquido { get; set; }
        public bool? ProdComNota { get; set; }
        public string Tamanho { get; set; }
        public DateTime? DataInclusao { get; set; }
        /// <summary>
        /// The removal reason, user and date are all nullable, so a line that was never removed
        /// keeps them null.
        /// </summary>
        public string MotivoExclusao { get; set; }
        public string UsuarioExclusao { get; set; }
        public DateTime? DataExclusao { get; set; }
        public bool Marcar { get; set; }
        public int? IdTamanhos { get; set; }
        public int? IdCores { get; set; }
        public bool? NaoContabilizarNoAcrescimo { get; set; }
        public decimal? PrecoCad { get; set; }
        public int? IdDevices { get; set; }
        public decimal? PromoQuant { get; set; }
        public decimal? PromoValor { get; set; }
        public string PromoInfo { get; set; }

        /// <summary>
        /// Filled with the empty set by the constructor; the navigation properties below have no
        /// initializer and stay null until assigned.
        /// </summary>
        public virtual ICollection<ItensCupomFiscalSeriais> ItensCupomFiscalSeriais { get; set; }
        public virtual ICollection<ProdutosSeriais> ProdutosSeriais { get; set; }
        public virtual UnidadeMedida CodigoUnidadeNavigation { get; set; }
        public virtual CategoriaPagamento IdCategoriaPagamentoNavigation { get; set; }
        public virtual Cores IdCoresNavigation { get; set; }
        public virtual CupomFiscalVenda IdCupomFiscalVendaNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual Planos IdPlanosNavigation { get; set; }
        public virtual PlanosPessoa IdPlanosPessoaNavigation { get; set; }
        /// <summary>
        /// IdProdutos is a non-nullable int, so an unset item points to product Id 0 while this
        /// reference is still null.
        /// </summary>
        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
        public virtual Tamanhos IdTamanhosNavigation { get; set; }
        public virtual TipoProduto IdTipoProdutoNavigation { get; set; }
    }
}
