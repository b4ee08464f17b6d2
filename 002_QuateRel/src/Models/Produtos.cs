/*
 * A data record for a product: prices and their previous values, costs, margins, tax rates, stock
 * amounts, promotion fields, flags and many optional links to classification records. Around it
 * sit 29 collections of records that refer to a product, such as sale, transfer, return and
 * service-order items with their serial variants, plus five single related records. The class
 * holds no logic: every value is a stored field, and no setter updates any other field. Code that
 * changes prices, stock or margins has to set each related field itself, since none is derived
 * here.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public  class Produtos
    {
        /// <summary>
        /// Each of the 29 collection properties gets an empty HashSet here, so a freshly built
        /// product can take new items without null checks. A HashSet decides duplicates by the
        /// element type's Equals and GetHashCode, so adding an item already in the set leaves the
        /// count unchanged. Replacing a collection through its public setter can put a null back.
        /// </summary>
        public Produtos()
        {
            ComposicaoProdutos = new HashSet<ComposicaoProdutos>();
            DevolucoesProdutos = new HashSet<DevolucoesProdutos>();
            DevolucoesProdutosSeriais = new HashSet<DevolucoesProdutosSeriais>();
            EspecificaProdutos = new HashSet<EspecificaProdutos>();
            ItensBalancos = new HashSet<ItensBalancos>();
            ItensCupomFiscal = new HashSet<ItensCupomFiscal>();
            ItensCupomFiscalSeriais = new HashSet<ItensCupomFiscalSeriais>();
            ItensDav = new HashSet<ItensDav>();
            ItensDavseriais = new HashSet<ItensDavseriais>();
            ItensEntradaSaida = new HashSet<ItensEntradaSaida>();
            ItensEntradaSaidaSeriais = new HashSet<ItensEntradaSaidaSeriais>();
            ItensMultiTransf = new HashSet<ItensMultiTransf>();
            ItensMultiTransfSeriais = new HashSet<ItensMultiTransfSeriais>();
            ItensNfeseriais = new HashSet<ItensNfeseriais>();
            ItensNotaMultiTransf = new HashSet<ItensNotaMultiTransf>();
            ItensPreVenda = new HashSet<ItensPreVenda>();
            ItensPreVendaSeriais = new HashSet<ItensPreVendaSeriais>();
            ItensTransferencia = new HashSet<ItensTransferencia>();
            ItensTransferenciaSeriais = new HashSet<ItensTransferenciaSeriais>();
            PessoaProdutos = new HashSet<PessoaProdutos>();
            ProdutosFornecedores = new HashSet<ProdutosFornecedores>();
            ProdutosHistMudanca = new HashSet<ProdutosHistMudanca>();
            ProdutosOrdemServico = new HashSet<ProdutosOrdemServico>();
            ProdutosOrdemServicoGenerica = new HashSet<ProdutosOrdemServicoGenerica>();
            ProdutosOrdemServicoGenericaSeriais = new HashSet<ProdutosOrdemServicoGenericaSeriais>();
            ProdutosOrdemServicoSeriais = new HashSet<ProdutosOrdemServicoSeriais>();
            ProdutosReservados = new HashSet<ProdutosReservados>();
            ProdutosSeriais = new HashSet<ProdutosSeriais>();
            ProdutosViews = new HashSet<ProdutosViews>();
        }

        public int IdProdutos { get; set; }
        public string DescricaoAlternativa { get; set; }
        /// <summary>
        /// DataCadastro is nullable, so a product may have no registration date, and code that
        /// sorts or filters on it has to handle null.
        /// </summary>
        public DateTime? DataCadastro { get; set; }
        /// <summary>
        /// IdCategoriasPagamento, IdTipoProduto and IdFinalidadeProdutos are non-nullable, so every
        /// product carries a value for them, while most other link keys below are nullable and can
        /// be absent.
        /// </summary>
        public int IdCategoriasPagamento { get; set; }
        public decimal ValorCusto { get; set; }
        public decimal ValorVenda { get; set; }
        public decimal ValorAtacado { get; set; }
        public int? IdSituacoesProduto { get; set; }
        public int IdTipoProduto { get; set; }
        /// <summary>
        /// Stock amounts are decimal, so fractional quantities such as 0.5 can be stored; EstoqueN,
        /// EstoqueImobilizadoN, EstoqueUsoConsumoN, EstoqueFiscalN and EstoqueReservadoN are
        /// separate fields, and none is computed from another here.
        /// </summary>
        public decimal EstoqueN { get; set; }
        public decimal ValorPromocional { get; set; }
        public int? IdParametrizacaoPreco { get; set; }
        public bool UsaIdu { get; set; }
        public int IdFinalidadeProdutos { get; set; }
        /// <summary>
        /// This tax code is a string key rather than an int; it pairs with
        /// CodigoSituacaoTributariaEcfNavigation, and nothing here keeps the two in step.
        /// </summary>
        public string CodigoSituacaoTributariaEcf { get; set; }
        public string Extipi { get; set; }
        public decimal EstoqueMinimo { get; set; }
        public decimal EstoqueMaximo { get; set; }
        public decimal EstoqueImobilizadoN { get; set; }
        public decimal EstoqueUsoConsumoN { get; set; }
        public bool VendidoSeparadamente { get; set; }
        public bool Comercializavel { get; set; }
        public decimal Comissao { get; set; }
        public int Garantia { get; set; }
        public bool TemGarantia { get; set; }
        public int? IdComposicaoProdutos { get; set; }
        public decimal ValorOutrasDespesas { get; set; }
        public decimal ValorCustoMedio { get; set; }
        public decimal AliquotaPis { get; set; }
        public decimal AliquotaCofins { get; set; }
        /// <summary>
        /// Margins exist twice, as MargemVenda and MargemVendaPorCento and likewise for Atacado and
        /// Promocao; the class stores both forms and converts neither into the other.
        /// </summary>
        public decimal MargemVenda { get; set; }
        public decimal MargemAtacado { get; set; }
        public decimal MargemPromocao { get; set; }
        public decimal CustoFixo { get; set; }
        public decimal AliquotaPiscofins { get; set; }
        public decimal AliquotaIcmsissqn { get; set; }
        public decimal IndicePrecoMinimo { get; set; }
        public DateTime? DataUltAtuCustoMedio { get; set; }
        public DateTime? DataUltAtuPrecos { get; set; }
        public DateTime? DataUltAtuEstImobilizado { get; set; }
        public DateTime? DataAtuEstRevenda { get; set; }
        public DateTime? DataAtuEstUsoConsumo { get; set; }
        public DateTime? DataUltAtuIndice { get; set; }
        public int? IdPessoa { get; set; }
        public int? IdProdutosBase { get; set; }
        public bool Novidade { get; set; }
        public bool Vitrine { get; set; }
        public int DiasFrete { get; set; }
        public decimal EstoqueFiscalN { get; set; }
        public bool GerarEtiqueta { get; set; }
        /// <summary>
        /// HashValido is only a stored flag: this class never computes HashMd5 or compares it, so
        /// the flag is only as current as the code that last set it.
        /// </summary>
        public string HashMd5 { get; set; }
        /// <summary>
        /// The Anterior price fields are plain properties, and setting ValorVenda does not move its
        /// old value here, so callers that want that history have to copy it before overwriting.
        /// </summary>
        public decimal ValorVendaAnterior { get; set; }
        public decimal ValorAtacadoAnterior { get; set; }
        public decimal ValorPromocionalAnterior { get; set; }
        public bool HashValido { get; set; }
        public bool UsaBalanca { get; set; }
        public decimal EstoqueReservadoN { get; set; }
        public bool UsaEstoqueReservado { get; set; }
        public DateTime? DataUltUpdate { get; set; }
        public decimal ValorCustoSemIpi { get; set; }
        /// <summary>
        /// ValorPrecoAtual and ValorCustoAtual are nullable, unlike ValorVenda and ValorCusto; null
        /// means no value was stored, which is not the same as zero.
        /// </summary>
        public decimal? ValorPrecoAtual { get; set; }
        public decimal? ValorCustoAtual { get; set; }
        public decimal CustoUltNotaEntrada { get; set; }
        public bool PermiteAlterarPreco { get; set; }
        public bool NaoComprar { get; set; }
        public bool PublicaSite { get; set; }
        public bool MultiFornecedores { get; set; }
        public decimal DescontoMaximo { get; set; }
        public bool UsaComposicaoProdutos { get; set; }
        public bool NaoMudarPrecoProd { get; set; }
        public int? PadraoComposicao { get; set; }
        public int? ImpNaoFiscal { get; set; }
        public bool NaoImprimirCupom { get; set; }
        public bool GerarIcmsst { get; set; }
        public decimal ValorFrete { get; set; }
        public string CodigoProdutoPai { get; set; }
        public decimal? ImpostoIbpt { get; set; }
        /// <summary>
        /// Three separate keys point to GradeProdutos, each with its own navigation below, so one
        /// product can be tied to as many as three grade records at once.
        /// </summary>
        public int? IdGradeProdutos { get; set; }
        public int? IdGradeProdutos2 { get; set; }
        public int? IdGradeProdutos3 { get; set; }
        public decimal MargemVendaPorCento { get; set; }
        public decimal MargemAtacadoPorCento { get; set; }
        public decimal MargemPromocaoPorCento { get; set; }
        public decimal ValorSeguroOutros { get; set; }
        public int? IdPlanos { get; set; }
        public bool PedirValidade { get; set; }
        public bool ComNota { get; set; }
        /// <summary>
        /// PrecoB, PrecoP, PrecoM, PrecoG, PrecoF, PrecoMini and PrecoGg are independent decimals
        /// that default to 0, and this class does not tie them to ValorVenda.
        /// </summary>
        public decimal PrecoB { get; set; }
        public decimal PrecoP { get; set; }
        public decimal PrecoM { get; set; }
        public decimal PrecoG { get; set; }
        public decimal PrecoF { get; set; }
        public bool PedirComposicao { get; set; }
        public string Cest { get; set; }
        public string InfoForn { get; set; }
        public bool MateriaPrima { get; set; }
        public bool UsarConversaoEntradaSaida { get; set; }
        public decimal? QtdCompra { get; set; }
        public int? IdCategorias { get; set; }
        public int? IdDepartamentos { get; set; }
        public int? IdTamanhos { get; set; }
        public int? IdCores { get; set; }
        public int? IdFabricantes { get; set; }
        public bool NaoContabilizarNoAcrescimo { get; set; }
        public decimal ValorDescontoRef { get; set; }
        public int? IdMarcas { get; set; }
        public int? IdModelos { get; set; }
        public decimal PrecoMini { get; set; }
        public decimal PrecoGg { get; set; }
        public int? IdDevices { get; set; }
        public DateTime? DataUltVenda { get; set; }
        public DateTime? DataUltCompra { get; set; }
        public string DiasUsaProd { get; set; }
        public string CodigoProdutoEstoque { get; set; }
        public int? IdGarantiasProd { get; set; }
        /// <summary>
        /// All barcodes for the product live in this one string; its separator or format is not
        /// fixed by this class.
        /// </summary>
        public string CodigosBarras { get; set; }
        /// <summary>
        /// The promotion fields are nullable and independent of UsaPromo; nothing here checks
        /// PromoDataLimite against the clock or applies PromoQuant and PromoValor.
        /// </summary>
        public decimal? PromoQuant { get; set; }
        public decimal? PromoValor { get; set; }
        public string PromoInfo { get; set; }
        public DateTime? PromoDataLimite { get; set; }
        public bool UsaPromo { get; set; }

        public virtual ICollection<ComposicaoProdutos> ComposicaoProdutos { get; set; }
        public virtual ICollection<DevolucoesProdutos> DevolucoesProdutos { get; set; }
        public virtual ICollection<DevolucoesProdutosSeriais> DevolucoesProdutosSeriais { get; set; }
        public virtual ICollection<EspecificaProdutos> EspecificaProdutos { get; set; }
        public virtual ICollection<ItensBalancos> ItensBalancos { get; set; }
        public virtual ICollection<ItensCupomFiscal> ItensCupomFiscal { get; set; }
        public virtual ICollection<ItensCupomFiscalSeriais> ItensCupomFiscalSeriais { get; set; }
        public virtual ICollection<ItensDav> ItensDav { get; set; }
        public virtual ICollection<ItensDavseriais> ItensDavseriais { get; set; }
        public virtual ICollection<ItensEntradaSaida> ItensEntradaSaida { get; set; }
        public virtual ICollection<ItensEntradaSaidaSeriais> ItensEntradaSaidaSeriais { get; set; }
        public virtual ICollection<ItensMultiTransf> ItensMultiTransf { get; set; }
        public virtual ICollection<ItensMultiTransfSeriais> ItensMultiTransfSeriais { get; set; }
        public virtual ICollection<ItensNfeseriais> ItensNfeseriais { get; set; }
        public virtual ICollection<ItensNotaMultiTransf> ItensNotaMultiTransf { get; set; }
        public virtual ICollection<ItensPreVenda> ItensPreVenda { get; set; }
        public virtual ICollection<ItensPreVendaSeriais> ItensPreVendaSeriais { get; set; }
        public virtual ICollection<ItensTransferencia> ItensTransferencia { get; set; }
        public virtual ICollection<ItensTransferenciaSeriais> ItensTransferenciaSeriais { get; set; }
        public virtual ICollection<PessoaProdutos> PessoaProdutos { get; set; }
        /// <summary>
        /// ProdutosEstoque, ProdutosFornecedorIpi, ProdutosIcms, ProdutosIpi and ProdutosIssqn are
        /// single related records with no key property in this class; like every single-object
        /// link, they stay null until assigned.
        /// </summary>
        public virtual ProdutosEstoque ProdutosEstoque { get; set; }
        public virtual ICollection<ProdutosFornecedores> ProdutosFornecedores { get; set; }
        public virtual ProdutosFornecedorIpi ProdutosFornecedorIpi { get; set; }
        public virtual ICollection<ProdutosHistMudanca> ProdutosHistMudanca { get; set; }
        public virtual ProdutosIcms ProdutosIcms { get; set; }
        public virtual ProdutosIpi ProdutosIpi { get; set; }
        public virtual ProdutosIssqn ProdutosIssqn { get; set; }
        public virtual ICollection<ProdutosOrdemServico> ProdutosOrdemServico { get; set; }
        public virtual ICollection<ProdutosOrdemServicoGenerica> ProdutosOrdemServicoGenerica { get; set; }
        public virtual ICollection<ProdutosOrdemServicoGenericaSeriais> ProdutosOrdemServicoGenericaSeriais { get; set; }
        public virtual ICollection<ProdutosOrdemServicoSeriais> ProdutosOrdemServicoSeriais { get; set; }
        public virtual ICollection<ProdutosReservados> ProdutosReservados { get; set; }
        public virtual ICollection<ProdutosSeriais> ProdutosSeriais { get; set; }
        public virtual ICollection<ProdutosViews> ProdutosViews { get; set; }
        public virtual SituacaoTributariaEcf CodigoSituacaoTributariaEcfNavigation { get; set; }
        public virtual Categorias IdCategoriasNavigation { get; set; }
        public virtual CategoriaPagamento IdCategoriasPagamentoNavigation { get; set; }
        /// <summary>
        /// IdComposicaoProdutosNavigation holds one ComposicaoProdutos record alongside the
        /// IdComposicaoProdutos key. It is separate from the ComposicaoProdutos collection above,
        /// which holds other records of the same type.
        /// </summary>
        public virtual ComposicaoProdutos IdComposicaoProdutosNavigation { get; set; }
        public virtual Cores IdCoresNavigation { get; set; }
        public virtual Departamentos IdDepartamentosNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual Fabricantes IdFabricantesNavigation { get; set; }
        public virtual FinalidadeProdutos IdFinalidadeProdutosNavigation { get; set; }
        public virtual GarantiasProd IdGarantiasProdNavigation { get; set; }
        public virtual GradeProdutos IdGradeProdutosNavigation { get; set; }
        public virtual GradeProdutos IdGradeProdutos2Navigation { get; set; }
        public virtual GradeProdutos IdGradeProdutos3Navigation { get; set; }
        public virtual Marcas IdMarcasNavigation { get; set; }
        public virtual Modelos IdModelosNavigation { get; set; }
        public virtual ParametrizacaoPreco IdParametrizacaoPrecoNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
        public virtual Planos IdPlanosNavigation { get; set; }
        /// <summary>
        /// Both properties have type Produtos, so products can reference each other in a cycle, and
        /// a recursive walk of the graph, such as serialization, needs a cycle check or a depth
        /// limit.
        /// </summary>
        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual Produtos InverseIdProdutosNavigation { get; set; }
        public virtual ProdutosBase IdProdutosBaseNavigation { get; set; }
        public virtual SituacoesProdutos IdSituacoesProdutoNavigation { get; set; }
        public virtual Tamanhos IdTamanhosNavigation { get; set; }
        public virtual TipoProduto IdTipoProdutoNavigation { get; set; }
        /// <summary>
        /// Conferido is a plain string stored with the other scalar fields; placing it after the
        /// navigations has no effect in C#.
        /// </summary>
        public string Conferido { get; set; }
    }
}
