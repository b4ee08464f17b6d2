/*
 * Holds one set of general settings as a flat record. It covers tax rates and product defaults,
 * many switches for sales, service orders, cash closing, printing, licensing, backup and
 * integration, and links to the lookup records those defaults point at. It has no logic beyond the
 * constructor and does not read, check or combine its values, so whatever loads or saves the
 * record decides what each value means. Id and code values are stored apart from their reference
 * properties, and setting one never fills or clears the other.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class ParametrosGerais
    {
        /// <summary>
        /// Only the Empresas set is created here, so callers can add companies straight away
        /// without a null check. Every other reference and string property starts as null. Because
        /// it is a HashSet, adding an element equal to one already held leaves the set unchanged.
        /// </summary>
        public ParametrosGerais()
        {
            Empresas = new HashSet<Empresas>();
        }

        /// <summary>
        /// Key of this record. It is a plain int, so it reads 0 until a value is assigned.
        /// </summary>
        public int IdParametrosGerais { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// The rates are decimal?, so null (not set) is kept apart from an explicit 0 rate; the
        /// class applies no range or scale.
        /// </summary>
        public decimal? AliquotaPis { get; set; }
        public decimal? AliquotaCofins { get; set; }
        /// <summary>
        /// These nullable ids pick default lookup records, and null means no default is chosen.
        /// Each one has a matching reference property further down that is set separately.
        /// </summary>
        public int? IdDepartamentos { get; set; }
        public int? IdCategorias { get; set; }
        /// <summary>
        /// These bool? values can be true, false or null, unlike the plain bool flags below, which
        /// default to false.
        /// </summary>
        public bool? Comercializavel { get; set; }
        public bool? VendidoSeparadamente { get; set; }
        public decimal? Comissao { get; set; }
        public bool? TemGarantia { get; set; }
        public int? DiasGarantia { get; set; }
        public int? IdTipoProduto { get; set; }
        public int? IdFinalidadeNotaNfe { get; set; }
        /// <summary>
        /// This default is identified by a string code rather than an int id;
        /// CodigoUnidadeNavigation holds the matching object.
        /// </summary>
        public string CodigoUnidade { get; set; }
        public decimal? AliquotaIpi { get; set; }
        public int? IdParametrizacaoPreco { get; set; }
        public int? IdCategoriasPagamento { get; set; }
        /// <summary>
        /// These fiscal defaults mix string codes (Ecf, Icms) with int? codes (regime, modality),
        /// so their reference properties match on different key types.
        /// </summary>
        public string CodigoSituacaoTributariaEcf { get; set; }
        public int? CodigoRegimeTributarioProd { get; set; }
        public string CodigoSituacaoTributariaIcms { get; set; }
        public int? CodigoModalidadeBaseCalculoIcms { get; set; }
        public int? IdOrigemIcms { get; set; }
        public decimal? AliquotaIcms { get; set; }
        public int? IdFinalidadeProdutos { get; set; }
        public bool? GerarEtiquetas { get; set; }
        public bool? Novidade { get; set; }
        /// <summary>
        /// From here on most flags are plain bool, so a fresh instance has every one of them false
        /// and none can be unset.
        /// </summary>
        public bool Padrao { get; set; }
        public bool AtuDescProdImportNfe { get; set; }
        public bool IcmsGeralImportNfe { get; set; }
        public bool UsaEstoqueReservadoOs { get; set; }
        public bool UsaEstoqueReservadoOsgenerica { get; set; }
        public bool NaoPedeEnderecoPessoa { get; set; }
        public bool PedeCelularPessoa { get; set; }
        public bool PedeEmailPessoa { get; set; }
        public bool ConverteOspreVenda { get; set; }
        public bool ConverteOsgenericaPreVenda { get; set; }
        public bool ImprimeViaInternaOs { get; set; }
        public bool ImprimeViaInternaOsgenerica { get; set; }
        public bool PermiteEntradaOs { get; set; }
        public bool PermiteEntradaOsgenerica { get; set; }
        public bool ImprimeDupRecebeHtml { get; set; }
        public bool ImprimeDupNfehtml { get; set; }
        public bool MarcaFinalizaEntradaSaidaManual { get; set; }
        public bool PedeMotivoProdOs { get; set; }
        public bool PedeMotivoProdOsgenerica { get; set; }
        public bool NaoPedeDocPessoa { get; set; }
        public int? IdNaturezaOpeVenda { get; set; }
        public int? IdNaturezaOpeDevolucao { get; set; }
        /// <summary>
        /// This is a non-nullable int, so a new instance starts with 0.
        /// </summary>
        public int ModeloEtiqueta { get; set; }
        public bool UsaTrocoFica { get; set; }
        public bool SetaDinheiroNoTrocoFica { get; set; }
        public bool UnicoEan { get; set; }
        public bool PermiteAlterarPreco { get; set; }
        public bool UsaFechamentoCaixa2 { get; set; }
        public bool PedeTelefonePessoa { get; set; }
        public bool MantemBuscaProdutoDefinida { get; set; }
        public bool MantemBuscaClienteDefinida { get; set; }
        public bool LancaDireto { get; set; }
        /// <summary>
        /// These are non-nullable decimals and ints, so a new instance starts with a credit of 0
        /// and a due day of 0. Nothing here limits the day to a calendar range.
        /// </summary>
        public decimal CreditoContaPessoaPadrao { get; set; }
        public int DiaVencimentoPadrao { get; set; }
        /// <summary>
        /// Null here means no date is stored; the class never sets it.
        /// </summary>
        public DateTime? DataSincContaPessoa { get; set; }
        public int MaxGarantiaProd { get; set; }
        public bool VerificaLimitePessoa { get; set; }
        public bool VerificaEstoqueProduto { get; set; }
        public bool BlockLiberaPessoaDia { get; set; }
        /// <summary>
        /// This is an int tolerance with no unit or bound enforced in this class.
        /// </summary>
        public int ToleranciaBlockPessoa { get; set; }
        public string DescricaoOcorrenciaOs { get; set; }
        public string DescricaoOcorrenciaOsgenerica { get; set; }
        public bool CodigoProdutoSequencial { get; set; }
        public bool ValidaSimplesNfemanual { get; set; }
        public bool AlteraPrecoRelatVenda { get; set; }
        public bool PermiteLancaAcreSangria { get; set; }
        public bool LancaSangriaAcrescimoFechamento { get; set; }
        public bool PedirClienteNaVenda { get; set; }
        public bool NaoMudarPrecoProd { get; set; }
        public bool UsaBonusPessoa { get; set; }
        /// <summary>
        /// Bonus, partner commission and monthly interest are non-nullable decimals that default to
        /// 0, unlike the nullable Comissao above.
        /// </summary>
        public decimal PorcentagemBonus { get; set; }
        public decimal ComissaoParceiro { get; set; }
        public decimal JurosMes { get; set; }
        public bool UsarWhatsApp { get; set; }
        public string NomeEmpresaWhatsApp { get; set; }
        public string UsuarioWhatsApp { get; set; }
        public string SenhaWhatsApp { get; set; }
        public bool SendEmailnfe { get; set; }
        /// <summary>
        /// This is nullable, so null means no month-closing day is set; this class does not check
        /// the range.
        /// </summary>
        public int? DiaFechamentoMes { get; set; }
        public bool CruzarEanimportarNfe { get; set; }
        public string IncluirProdOs { get; set; }
        public bool OutraOs { get; set; }
        public bool IncluirStnfe { get; set; }
        public bool ClienteNaoDevedor { get; set; }
        public bool ClienteWeb { get; set; }
        public bool DescricaoFornNota { get; set; }
        public bool PodeRepetirCodForn { get; set; }
        public bool ImprimirCodFornRomaneio { get; set; }
        public bool OutraOsgenerica { get; set; }
        public bool DiferenciarDescricaoProdForn { get; set; }
        public int? IdNaturezaOpeVendaEmp { get; set; }
        /// <summary>
        /// The last sequential code is stored here, but nothing in this class increments it. Code
        /// that hands out sequential codes has to read it, advance it and save it back itself.
        /// </summary>
        public int? UltimoCodigoSequencial { get; set; }
        public bool IntegrarEstoqueSite { get; set; }
        public bool ExibirEndClienteNaBusca { get; set; }
        public bool IncluirQuebraCaixaVendas { get; set; }
        public bool AplicarFreteImportaNfe { get; set; }
        public bool AplicarSeguroOutroImportaNfe { get; set; }
        /// <summary>
        /// The four margins come in pairs named 30 and 80, each with a top value and a left value.
        /// They are decimals with no unit given.
        /// </summary>
        public decimal MargemTopo30 { get; set; }
        public decimal MargemEsq30 { get; set; }
        public decimal MargemTopo80 { get; set; }
        public decimal MargemEsq80 { get; set; }
        public string WebServiceSiNet { get; set; }
        public bool VerificarLicenca { get; set; }
        public bool SincNcmeansiNet { get; set; }
        public bool InformarSerialProdDepois { get; set; }
        public bool NaoVenderSemEstoque { get; set; }
        public bool PrintInteligenteCupom { get; set; }
        public string DocumentoLicenca { get; set; }
        public string PathBackupSistema { get; set; }
        public bool ImprimirPromissoria { get; set; }
        public bool ImprimirRecibo { get; set; }
        public bool Academia { get; set; }
        public bool NaoIncluirItensRelat { get; set; }
        public bool ExibirTotaisNoFechamento2 { get; set; }
        /// <summary>
        /// This int is a length; the class does not check it against real barcode sizes.
        /// </summary>
        public int TamCodNoBarrasBal { get; set; }
        public bool AtualizarProdMultiEmpresa { get; set; }
        public bool ImpClienteNoComprovante { get; set; }
        public bool OsMoveisPlanejados { get; set; }
        public bool GravarImgPasta { get; set; }
        public string ImgPasta { get; set; }
        public bool NaoGerarPreVendaOs { get; set; }
        public bool NaoGerarPreVendaOsgenerica { get; set; }
        public string PrazosOs { get; set; }
        public string PrazosOsgenerica { get; set; }
        public bool GerarNotaKitProd { get; set; }
        public string PathBackupNuvem { get; set; }
        public bool FazerBackupNuvem { get; set; }
        /// <summary>
        /// Nullable dates record when a backup or check was stored, and they stay null until a
        /// caller sets them.
        /// </summary>
        public DateTime? DataBackupNuvem { get; set; }
        public DateTime? DataVerificacao { get; set; }
        public bool PemitirAterarDataVenda { get; set; }
        public bool SeprarItensComSemNotaVenda { get; set; }
        public int? IdNaturezaOpeSat { get; set; }
        public bool VerificarLicencaLocal { get; set; }
        /// <summary>
        /// Day, next date and tolerance for the local licence check are all nullable, so each can
        /// be missing on its own.
        /// </summary>
        public int? DiaLicencaLocal { get; set; }
        public DateTime? ProximaDataLicencaLocal { get; set; }
        public int? ToleranciaLicencaLocal { get; set; }
        public bool ExibirAjuda { get; set; }
        public decimal IndiceFuncVend { get; set; }
        /// <summary>
        /// The sale sequence and its date are two separate nullable values, and nothing here keeps
        /// them consistent or resets the sequence.
        /// </summary>
        public int? SeqVenda { get; set; }
        public DateTime? DataSeqVenda { get; set; }
        public bool ImportarUsarIcms500emSt { get; set; }
        public bool PedirMotivoaoRemoverItemVenda { get; set; }
        public bool PedirMotivoRemoveItemPreVenda { get; set; }
        public string NcmPadrao { get; set; }
        public bool PetShop { get; set; }
        public bool NaoExibirTotaisEntradaSaida { get; set; }
        public bool ExibirTotNotasCx { get; set; }
        public bool PedirTipoEntradaSaida { get; set; }
        public bool TirarZeroCodFornImportacao { get; set; }
        public bool OsToCupom { get; set; }
        public bool OsGenericaToCupom { get; set; }
        public bool ConfirmarImprimeNota65 { get; set; }
        public bool IncluirDiferencialIcms { get; set; }
        public bool NotaProgSefaz { get; set; }
        public bool UsaProdPdv { get; set; }
        public bool PedirNcmprod { get; set; }
        public bool ImprimirEanromaneio { get; set; }
        public string EnderecoNetCore { get; set; }
        public bool NaoIncluirItensSemNotaVenda { get; set; }
        /// <summary>
        /// These are percentages for two note types, non-nullable, so they default to 0.
        /// </summary>
        public decimal PercentualNota65 { get; set; }
        public decimal PercentualNota55 { get; set; }
        public bool IncluirPodutoMultiEmpresa { get; set; }
        /// <summary>
        /// These three Argox margins are ints, unlike the decimal margins above, so they allow
        /// whole values only.
        /// </summary>
        public int MargemArgox { get; set; }
        /// <summary>
        /// These last-update stamps for users and products stay null until a caller records a sync.
        /// </summary>
        public DateTime? DataUltAtuUsuarios { get; set; }
        public DateTime? DataUltAtuProdutos { get; set; }
        public int BuscaPessoaPadrao { get; set; }
        public string EnderecoSisExterno { get; set; }
        public int MargemArgoxEt2 { get; set; }
        public int MargemArgoxEt3 { get; set; }
        public bool ClienteConecte { get; set; }
        public string EnderecoSisLocal { get; set; }
        public bool NaoGerarSangriaVenda { get; set; }
        public bool NaoAbaterDevolucaoPreVenda { get; set; }
        public bool GerarCreditoPessoaVendDev { get; set; }
        public bool PedirDocPessoaCredVenda { get; set; }
        public bool GerarCredEntSaiForn { get; set; }
        public bool SincMultiEmpImportNfe { get; set; }
        /// <summary>
        /// This is a non-nullable decimal value used with VerificarSinalizacao, and it defaults to
        /// 0.
        /// </summary>
        public decimal ValorSinalizaPessoa { get; set; }
        public bool VerificarSinalizacao { get; set; }
        public string EndConsultaCnpj { get; set; }
        /// <summary>
        /// This count is a non-nullable int with no bound enforced here.
        /// </summary>
        public int NumNfesinc { get; set; }
        public bool AutorizarDiretoNfentradaSaida { get; set; }
        public bool NaoPermitirPreVendaVendaModificada { get; set; }
        public bool TirarDuplicadosCustosValores { get; set; }
        public string EndServCoreLocal { get; set; }

        /// <summary>
        /// Filled in the constructor, this is the only collection on the class; the single
        /// references below start null.
        /// </summary>
        public virtual ICollection<Empresas> Empresas { get; set; }
        /// <summary>
        /// Each reference holds the object for one of the id or code values above. Assigning the
        /// object does not update the scalar, and changing the scalar does not reload the object.
        /// </summary>
        public virtual ModalidadeBaseCalculoIcms CodigoModalidadeBaseCalculoIcmsNavigation { get; set; }
        public virtual RegimeTributarioProd CodigoRegimeTributarioProdNavigation { get; set; }
        public virtual SituacaoTributariaEcf CodigoSituacaoTributariaEcfNavigation { get; set; }
        public virtual SituacaoTributariaIcms CodigoSituacaoTributariaIcmsNavigation { get; set; }
        public virtual UnidadeMedida CodigoUnidadeNavigation { get; set; }
        public virtual Categorias IdCategoriasNavigation { get; set; }
        public virtual CategoriaPagamento IdCategoriasPagamentoNavigation { get; set; }
        public virtual Departamentos IdDepartamentosNavigation { get; set; }
        public virtual FinalidadeNotaNfe IdFinalidadeNotaNfeNavigation { get; set; }
        public virtual FinalidadeProdutos IdFinalidadeProdutosNavigation { get; set; }
        /// <summary>
        /// Three references share the NaturezaOperacaoNfe type and are each tied to their own id,
        /// so one record can be pointed at by several of them at once.
        /// </summary>
        public virtual NaturezaOperacaoNfe IdNaturezaOpeDevolucaoNavigation { get; set; }
        public virtual NaturezaOperacaoNfe IdNaturezaOpeVendaNavigation { get; set; }
        public virtual NaturezaOperacaoNfe IdNaturezaOpeVendaEmpNavigation { get; set; }
        public virtual OrigemIcms IdOrigemIcmsNavigation { get; set; }
        public virtual ParametrizacaoPreco IdParametrizacaoPrecoNavigation { get; set; }
        public virtual TipoProduto IdTipoProdutoNavigation { get; set; }
        /// <summary>
        /// These strings follow the reference properties but are plain stored values like the
        /// others, and their place in the class has no effect.
        /// </summary>
        public string Certificado { get; set; }
        public string CodigoPainelInformativoSite { get; set; }
        public string E1 { get; set; }
        public string PosicaoCorpo { get; set; }
        public string RodapeTexto { get; set; }
        public string SsidontEf { get; set; }
        public string Url { get; set; }
    }
}
