/*
 * Holds one line item of an invoice record: product identity and description, paired commercial
 * and taxed quantities, EAN codes, unit prices and totals, and per-item freight, discount,
 * insurance and other charges. After these comes a long run of tax figures grouped by the prefixes
 * Icms, Issqn, Ipi, Pis, Cofins, Importacao and Fcp, followed by reference properties to lookup
 * types. The class only stores values and never computes, validates or rounds them, so every total
 * and tax amount reads back exactly as it was set. Non-nullable numbers default to 0 and nullable
 * ones to null, so a caller can tell an unset tax apart from an explicit zero.
 */
using System;

namespace QuateRel.Models
{
    public partial class ItensNfe
    {
        /// <summary>
        /// Key of the item row, separate from IdNfe further down, which is the key of the invoice
        /// the item points at through IdNfeNavigation.
        /// </summary>
        public int IdItensNfe { get; set; }
        /// <summary>
        /// Nullable, so an item may carry no product type; when present, IdTipoProdutoNavigation
        /// holds the matching TipoProduto object.
        /// </summary>
        public int? IdTipoProduto { get; set; }
        public string CodigoProduto { get; set; }
        public string DescricaoProduto { get; set; }
        /// <summary>
        /// Commercial and taxed figures come in pairs (unit, quantity, EAN code, unit price and
        /// total) held in separate properties. Nothing here copies one side into the other, and
        /// ComercialIgualTributado further down is only a stored flag beside them.
        /// </summary>
        public string UnidadeComercial { get; set; }
        public string UnidadeTributada { get; set; }
        /// <summary>
        /// A plain decimal, so a quantity that was never set reads 0 rather than null.
        /// </summary>
        public decimal QuantidadeComercial { get; set; }
        public decimal QuantidadeTributada { get; set; }
        public string CodigoEancomercial { get; set; }
        public string CodigoEantributada { get; set; }
        public decimal ValorUnitarioComercial { get; set; }
        public decimal ValorUnitarioTributado { get; set; }
        /// <summary>
        /// Totals are stored, not derived. For example, QuantidadeComercial 3 with
        /// ValorUnitarioComercial 2.50 does not make TotalComercial 7.50; it keeps whatever value
        /// was assigned, which is 0 if nothing was.
        /// </summary>
        public decimal TotalComercial { get; set; }
        public decimal TotalTributado { get; set; }
        public int Item { get; set; }
        public string InformacoesAdicionais { get; set; }
        /// <summary>
        /// Freight, discount, other charges and insurance are non-nullable, so an item with no
        /// freight reads 0 here, never null.
        /// </summary>
        public decimal TotalFrete { get; set; }
        public decimal TotalDesconto { get; set; }
        public decimal TotalOutrasDespesas { get; set; }
        /// <summary>
        /// Stored flag with no logic in this class; it starts as false.
        /// </summary>
        public bool ContabilizarTotal { get; set; }
        public decimal TotalSeguro { get; set; }
        public int IdNfe { get; set; }
        public string CodigoCfop { get; set; }
        public string CodigoNcm { get; set; }
        /// <summary>
        /// Bases, values and rates in the Icms group are nullable decimals, so null means no figure
        /// was recorded while 0 is an explicit zero. For example, an item that never sets ValorIcms
        /// reads null, while TotalFrete reads 0.
        /// </summary>
        public decimal? BaseCalculoIcms { get; set; }
        public decimal? BaseCalculoIcmsst { get; set; }
        public decimal? ValorIcms { get; set; }
        public decimal? ValorIcmsst { get; set; }
        /// <summary>
        /// Nullable code, paired with CodigoMotivoDesoneracaoIcmsNavigation further down.
        /// </summary>
        public int? CodigoMotivoDesoneracaoIcms { get; set; }
        public decimal? CreditoPodeAproveitadoIcms { get; set; }
        /// <summary>
        /// A string code whose object counterpart is CodigoUficmsNavigation, of type Uf.
        /// </summary>
        public string CodigoUficms { get; set; }
        public decimal? AliquotaIcms { get; set; }
        public decimal? AliquotaIcmsst { get; set; }
        public string CodigoSituacaoTributariaIcms { get; set; }
        public int? IdOrigemIcms { get; set; }
        public decimal? CalculoCreditoIcms { get; set; }
        public decimal? ReducaoBaseCalcIcms { get; set; }
        /// <summary>
        /// Two separate modality codes, one plain and one with the st suffix. Both point at the
        /// same lookup type through the two ModalidadeBaseCalculoIcms references at the end.
        /// </summary>
        public int? CodigoModalidadeBaseCalculoIcms { get; set; }
        public int? CodigoModalidadeBaseCalculoIcmsst { get; set; }
        public decimal? ReducaoBaseCalcIcmsst { get; set; }
        public decimal? MargemValorAdicionadoIcmsst { get; set; }
        public decimal? AliquotaAplicadaCalculoCreditoIcms { get; set; }
        public decimal? BaseCalculoOperacaoPropriaIcms { get; set; }
        public decimal? BaseCalculoIcmsstretidoUfremetente { get; set; }
        public decimal? IcmsstretidoUfremetente { get; set; }
        public decimal? BaseCalculoIcmsstretidoUfdestino { get; set; }
        public decimal? IcmsstretidoUfdestino { get; set; }
        public decimal? BaseCalculoIcmsretidoAnteriormente { get; set; }
        public decimal? IcmsretidoAnteriormente { get; set; }
        public decimal? ValorDesoneracaoIcms { get; set; }
        public int? CodigoRegimeTributarioProd { get; set; }
        /// <summary>
        /// In the Issqn fields, CodigoMunicipio and CodigoMunicipioIssqn further down are distinct
        /// strings, and each has its own Municipios reference.
        /// </summary>
        public decimal? BaseCalculoIssqn { get; set; }
        public decimal? AliquotaIssqn { get; set; }
        public decimal? ValorIssqn { get; set; }
        public string CodigoMunicipio { get; set; }
        public string CodigoTributacaoIssqn { get; set; }
        public int? CodigoServicosIssqn { get; set; }
        /// <summary>
        /// AliquotaIpi and AliquotaReaisIpi are independent nullable values. Nothing here chooses
        /// between them, and TipoCalculoIpi further down is stored on its own.
        /// </summary>
        public decimal? BaseCalculoIpi { get; set; }
        public decimal? AliquotaIpi { get; set; }
        public decimal? AliquotaReaisIpi { get; set; }
        public decimal? QuantidadeVendidaIpi { get; set; }
        public int? IdSituacaoTributariaIpi { get; set; }
        public string CodigoEnquadramentoLegalIpi { get; set; }
        public string ClasseEnquadramentoIpi { get; set; }
        public string CodigoSeloControle { get; set; }
        public int? QuantidadeSeloControle { get; set; }
        public string CnpjProdutorIpi { get; set; }
        public decimal? ValorIpi { get; set; }
        /// <summary>
        /// Importation amounts are all nullable, so an item that is not imported can leave every
        /// one of them null.
        /// </summary>
        public decimal? BaseCalculoImportacao { get; set; }
        public decimal? DespesasAduaneirasImportacao { get; set; }
        public decimal? IofImportacao { get; set; }
        public decimal? ValorImportacao { get; set; }
        /// <summary>
        /// Pis, Pisst, Cofins and Cofinsst each repeat the same five nullable fields (base,
        /// AliquotaReias, rate, quantity and value), with the names kept exactly as spelled.
        /// </summary>
        public decimal? BaseCalculoPis { get; set; }
        public decimal? AliquotaReiasPis { get; set; }
        public decimal? AliquotaPis { get; set; }
        public decimal? QuantidadeVendidaPis { get; set; }
        public decimal? ValorPis { get; set; }
        public decimal? BaseCalculoPisst { get; set; }
        public decimal? AliquotaReiasPisst { get; set; }
        public decimal? AliquotaPisst { get; set; }
        public decimal? QuantidadeVendidaPisst { get; set; }
        public decimal? ValorPisst { get; set; }
        public decimal? BaseCalculoCofins { get; set; }
        public decimal? AliquotaReiasCofins { get; set; }
        public decimal? AliquotaCofins { get; set; }
        public decimal? QuantidadeVendidaCofins { get; set; }
        public decimal? ValorCofins { get; set; }
        public decimal? BaseCalculoCofinsst { get; set; }
        public decimal? AliquotaReiasCofinsst { get; set; }
        public decimal? AliquotaCofinsst { get; set; }
        public decimal? QuantidadeVendidaCofinsst { get; set; }
        public decimal? ValorCofinsst { get; set; }
        /// <summary>
        /// Unlike the nullable tax figures, these two situation codes are plain ints, so a new item
        /// starts at 0 for both. Their objects are reached through the SituacaoTributariaCofins and
        /// SituacaoTributariaPis references.
        /// </summary>
        public int CodigoSituacaoTributariaCofins { get; set; }
        public int CodigoSituacaoTributariaPis { get; set; }
        /// <summary>
        /// These three flags default to false. This class never reads them to enable or clear the
        /// matching field groups.
        /// </summary>
        public bool UsaIcms { get; set; }
        public bool UsaIpi { get; set; }
        public bool UsaIi { get; set; }
        /// <summary>
        /// TipoCalculoPis and TipoCalculoCofins are required ints, while the st variants and
        /// TipoCalculoIpi are nullable.
        /// </summary>
        public int TipoCalculoPis { get; set; }
        public int? TipoCalculoPisst { get; set; }
        public int TipoCalculoCofins { get; set; }
        public int? TipoCalculoCofinsst { get; set; }
        public int? TipoCalculoIpi { get; set; }
        public bool ComercialIgualTributado { get; set; }
        public int? IdSituacoesItens { get; set; }
        public string Extipi { get; set; }
        public int? NumeroItemPedCompra { get; set; }
        public string PedCompra { get; set; }
        public decimal? ValorCusto { get; set; }
        /// <summary>
        /// Three-state flag: null is distinct from false.
        /// </summary>
        public bool? AbateEstoque { get; set; }
        public bool Finalizado { get; set; }
        public int OrigemCadastro { get; set; }
        public decimal Comissao { get; set; }
        public int? IdFornecedorProd { get; set; }
        public int AcaoBalanco { get; set; }
        public string Nve { get; set; }
        public decimal? ValorOperacaoIcms { get; set; }
        public decimal? ValorDeferidoIcms { get; set; }
        public decimal? ValorDevidoIcms { get; set; }
        public decimal? PorcentoDevolvido { get; set; }
        public decimal? ValorIpidevolvido { get; set; }
        public decimal? DeducaoIssqn { get; set; }
        public decimal? OutroIssqn { get; set; }
        public decimal? DescIncondIssqn { get; set; }
        public decimal? DescCondIssqn { get; set; }
        public decimal? RetencaoIssqn { get; set; }
        public int? IdExigibilidadeIssqn { get; set; }
        public string CodigoIssqn { get; set; }
        public string NumProcIssqn { get; set; }
        public string CodigoMunicipioIssqn { get; set; }
        public bool? IndIncentivoIssqn { get; set; }
        /// <summary>
        /// Only stored; nothing in this class recomputes any base from it.
        /// </summary>
        public bool NaoAtualizarBc { get; set; }
        public int? IdProdutos { get; set; }
        public string NFci { get; set; }
        public decimal? ImpostoIbpt { get; set; }
        public decimal? VTotTrib { get; set; }
        public decimal? TotalNotaInteira { get; set; }
        public string Cest { get; set; }
        /// <summary>
        /// The Fcp and destination-state figures are all nullable and carry no relation to one
        /// another in this code.
        /// </summary>
        public decimal? PIcmsufdest { get; set; }
        public decimal? PIcmsinter { get; set; }
        public decimal? PIcmsinterPart { get; set; }
        public decimal? VFcpufdest { get; set; }
        public decimal? VIcmsufdest { get; set; }
        public decimal? VIcmsufremet { get; set; }
        public decimal? PFcpufdest { get; set; }
        public decimal? VBcufdest { get; set; }
        /// <summary>
        /// Importation document fields: the strings, dates and ids are all nullable.
        /// ImportacaoDesemUf and ImportacaoEncomUf are strings, each with its own Uf reference at
        /// the end.
        /// </summary>
        public string ImportacaoNumeroDiDsiDaDri { get; set; }
        public DateTime? ImportacaoDataRegistro { get; set; }
        public string ImportacaoCodigoExportador { get; set; }
        public int? IdTransporteInternacional { get; set; }
        public int? IdTipoImportacao { get; set; }
        public decimal? ImportacaoValorAfrmm { get; set; }
        public string ImportacaoDesemUf { get; set; }
        public string ImportacaoEncomUf { get; set; }
        public string ImportacaoDesemLocal { get; set; }
        public string ImportacaoEncomenCnpj { get; set; }
        public int? ImportacaoAdicaoItem { get; set; }
        public string ImportacaoCodFab { get; set; }
        public decimal? ImportacaoDesconto { get; set; }
        public int? ImportacaoDrawback { get; set; }
        public DateTime? ImportacaoDataEncom { get; set; }
        public int? IdDevices { get; set; }
        public string IndEscala { get; set; }
        public string Cnpjfab { get; set; }
        /// <summary>
        /// All five Rastro fields are strings, so their values are kept as text with no parsing or
        /// checks here.
        /// </summary>
        public string RastroNlote { get; set; }
        public string RastroQlote { get; set; }
        public string RastroDfab { get; set; }
        public string RastroDval { get; set; }
        public string RastroCagreg { get; set; }
        public string CBenef { get; set; }
        /// <summary>
        /// The Fcp, Fcpst and Fcpstret groups each hold a base, a rate and a value as separate
        /// nullable numbers; none is computed from the others.
        /// </summary>
        public decimal? VBcfcp { get; set; }
        public decimal? PFcp { get; set; }
        public decimal? VFcp { get; set; }
        public decimal? VBcfcpst { get; set; }
        public decimal? PFcpst { get; set; }
        public decimal? VFcpst { get; set; }
        public decimal? VBcfcpstret { get; set; }
        public decimal? PFcpstret { get; set; }
        public decimal? VFcpstret { get; set; }
        /// <summary>
        /// The efet fields are nullable and independent of the Icms fields above; nothing copies
        /// values between them.
        /// </summary>
        public decimal? PSt { get; set; }
        public decimal? PRedBcefet { get; set; }
        public decimal? VBcefet { get; set; }
        public decimal? PIcmsefet { get; set; }
        public decimal? VIcmsefet { get; set; }

        /// <summary>
        /// Reference properties are virtual, so a derived type can override them. Each sits beside
        /// the key property of the same stem, and none is initialised, so each reads null until
        /// assigned.
        /// </summary>
        public virtual ModalidadeBaseCalculoIcms CodigoModalidadeBaseCalculoIcmsNavigation { get; set; }
        public virtual ModalidadeBaseCalculoIcms CodigoModalidadeBaseCalculoIcmsstNavigation { get; set; }
        public virtual MotivoDesoneracaoIcms CodigoMotivoDesoneracaoIcmsNavigation { get; set; }
        /// <summary>
        /// Two Municipios references, one for CodigoMunicipio and one for CodigoMunicipioIssqn.
        /// </summary>
        public virtual Municipios CodigoMunicipioNavigation { get; set; }
        public virtual Municipios CodigoMunicipioIssqnNavigation { get; set; }
        public virtual Ncm CodigoNcmNavigation { get; set; }
        public virtual RegimeTributarioProd CodigoRegimeTributarioProdNavigation { get; set; }
        public virtual ServicosIssqn CodigoServicosIssqnNavigation { get; set; }
        public virtual SituacaoTributariaCofins CodigoSituacaoTributariaCofinsNavigation { get; set; }
        public virtual SituacaoTributariaIcms CodigoSituacaoTributariaIcmsNavigation { get; set; }
        public virtual SituacaoTributariaPis CodigoSituacaoTributariaPisNavigation { get; set; }
        public virtual TributacaoIssqn CodigoTributacaoIssqnNavigation { get; set; }
        public virtual Uf CodigoUficmsNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual ExigibilidadeIssqn IdExigibilidadeIssqnNavigation { get; set; }
        /// <summary>
        /// Two references typed ItensNfe itself, so one item can link to another item of the same
        /// class. Neither has a separate key property in this class.
        /// </summary>
        public virtual ItensNfe IdItensNfeNavigation { get; set; }
        public virtual ItensNfe InverseIdItensNfeNavigation { get; set; }
        /// <summary>
        /// Reference matching IdNfe. Since IdNfe is non-nullable, every item carries an invoice key
        /// even when this reference is null.
        /// </summary>
        public virtual Nfe IdNfeNavigation { get; set; }
        public virtual OrigemIcms IdOrigemIcmsNavigation { get; set; }
        public virtual SituacaoTributariaIpi IdSituacaoTributariaIpiNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
        public virtual TipoImportacao IdTipoImportacaoNavigation { get; set; }
        public virtual TipoProduto IdTipoProdutoNavigation { get; set; }
        public virtual TransporteInternacional IdTransporteInternacionalNavigation { get; set; }
        /// <summary>
        /// Uf is referenced three times in all: once for CodigoUficms and twice for the two
        /// importation state fields.
        /// </summary>
        public virtual Uf ImportacaoDesemUfNavigation { get; set; }
        public virtual Uf ImportacaoEncomUfNavigation { get; set; }
    }
}
