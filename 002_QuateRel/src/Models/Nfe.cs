/*
 * Represents one fiscal note as a flat set of properties: header fields such as model, series,
 * number and access key; a long run of decimal totals; stored XML text; and many foreign-key ids.
 * Each Id* or Codigo* key is paired with a virtual *Navigation reference to the related entity.
 * The constructor fills the child collections with empty sets, so related rows can be added at
 * once. The class itself computes and checks nothing.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Nfe
    {
        /// <summary>
        /// Starts each listed one-to-many collection as an empty HashSet, so callers can add or
        /// enumerate without null checks. A HashSet keeps a single copy if the same object is added
        /// twice. Rps, declared at the end, is not set here.
        /// </summary>
        public Nfe()
        {
            ArquivosNfe = new HashSet<ArquivosNfe>();
            ArquivosXml = new HashSet<ArquivosXml>();
            Dfe = new HashSet<Dfe>();
            DuplicatasNfe = new HashSet<DuplicatasNfe>();
            ItensNfe = new HashSet<ItensNfe>();
            MovimentoContaPessoa = new HashSet<MovimentoContaPessoa>();
            Nfeimportadas = new HashSet<Nfeimportadas>();
            PagamentosNfce = new HashSet<PagamentosNfce>();
            TransmiteNfe = new HashSet<TransmiteNfe>();
            VolumesNfe = new HashSet<VolumesNfe>();
        }

        /// <summary>
        /// Key of the note; as a plain int it reads 0 until a value is assigned.
        /// </summary>
        public int IdNfe { get; set; }
        /// <summary>
        /// Modelo, Serie and Numero together describe the note's numbering; nothing in this class
        /// enforces that any combination is unique.
        /// </summary>
        public string Modelo { get; set; }
        public int Serie { get; set; }
        public int Numero { get; set; }
        /// <summary>
        /// Non-nullable, so an unset emission date holds DateTime.MinValue rather than null;
        /// DataHora and the later Emissao are separate nullable values.
        /// </summary>
        public DateTime DataEmissao { get; set; }
        /// <summary>
        /// Nullable ids such as this mark optional links: null means no related row, and the
        /// matching *Navigation property below then has nothing to point at.
        /// </summary>
        public int? IdNaturezaOperacao { get; set; }
        public DateTime? DataHora { get; set; }
        /// <summary>
        /// Stored as a string rather than a number, so the digits are kept exactly as given,
        /// leading zeros included.
        /// </summary>
        public string ChaveAcesso { get; set; }
        public string VersaoXml { get; set; }
        public string InformacoesFisco { get; set; }
        public string InformacoesContribuinte { get; set; }
        public int? IdFinalidadeNotaNfe { get; set; }
        public int? IdTipoDanfe { get; set; }
        public int? IdTipoDocumentoNfe { get; set; }
        public int? IdFormaEmissaoNfe { get; set; }
        public int? IdTipoPagamentoNfe { get; set; }
        /// <summary>
        /// DataCancelamento and MotivoCancelamento are independent fields; nothing here requires
        /// one to be set when the other is.
        /// </summary>
        public DateTime? DataCancelamento { get; set; }
        public string MotivoCancelamento { get; set; }
        /// <summary>
        /// Required status id: unlike the optional Id* links it is a plain int, so every note
        /// carries a value, 0 when unset.
        /// </summary>
        public int IdStatusNfe { get; set; }
        /// <summary>
        /// Emitter, recipient and carrier all point at Pessoa, each through its own navigation
        /// property further down, so one person may fill several roles on the same note.
        /// </summary>
        public int? IdPessoaEmitente { get; set; }
        public int? IdPessoaDestinatario { get; set; }
        public int? IdPessoaTransportadora { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// Lote is a long? while the other numeric ids are int?, so it accepts values beyond int
        /// range.
        /// </summary>
        public long? Lote { get; set; }
        public int? CodigoNumerico { get; set; }
        public int? Digito { get; set; }
        public int? CodigoModalidadeFrete { get; set; }
        public string CobrancaNumero { get; set; }
        /// <summary>
        /// The totals from here are non-nullable decimals, so an absent amount reads as 0. Nothing
        /// in the class sums items into TotalNota or makes CobrancaValorOriginal minus
        /// CobrancaValorDesconto equal CobrancaValorLiquido.
        /// </summary>
        public decimal CobrancaValorOriginal { get; set; }
        public decimal CobrancaValorDesconto { get; set; }
        public decimal CobrancaValorLiquido { get; set; }
        public decimal TotalBaseCalculo { get; set; }
        public decimal TotalBaseCalculoSt { get; set; }
        public decimal TotalIcms { get; set; }
        public decimal TotalIcmsst { get; set; }
        public decimal TotalProdutosServicos { get; set; }
        public decimal TotalFrete { get; set; }
        public decimal TotalSeguro { get; set; }
        public decimal TotalDesconto { get; set; }
        public decimal TotalIi { get; set; }
        public decimal TotalIpi { get; set; }
        public decimal TotalPis { get; set; }
        public decimal TotalCofins { get; set; }
        public decimal TotalOutrasDespesas { get; set; }
        public decimal TotalNota { get; set; }
        public decimal TotalIssqn { get; set; }
        public decimal TotalBaseCalculoIssqn { get; set; }
        public decimal TotalPisissqn { get; set; }
        public decimal TotalCofinsissqn { get; set; }
        public decimal TotalRetidoPis { get; set; }
        public decimal TotalRetidoCofins { get; set; }
        public decimal TotalBaseCalculoIrrf { get; set; }
        public decimal TotalRetidoIrrf { get; set; }
        public decimal BaseCaculoRetidoPrevidencia { get; set; }
        public decimal TotalRetidoPrevidencia { get; set; }
        public decimal TotalRetidoCsll { get; set; }
        public decimal TotalIssqnnaoIcms { get; set; }
        public decimal TotalBaeCalculoPrevidencia { get; set; }
        public string CodigoUf { get; set; }
        public string CodigoMunicipio { get; set; }
        public decimal TotalBaseCalculoPrevidencia { get; set; }
        public int TipoAmbiente { get; set; }
        /// <summary>
        /// TotalManual is only a stored flag; the class recalculates nothing whatever its value.
        /// </summary>
        public bool TotalManual { get; set; }
        public string Idu { get; set; }
        public bool DanfeImpresso { get; set; }
        /// <summary>
        /// Full XML of the note and of its cancellation is kept as plain strings; the class does
        /// not parse or validate them.
        /// </summary>
        public string XmlNota { get; set; }
        public string XmlCancelamento { get; set; }
        public bool Importada { get; set; }
        public bool Finalizada { get; set; }
        public DateTime? DataFinalizada { get; set; }
        public int? Coo { get; set; }
        public int? IdOperador { get; set; }
        public bool Duplicada { get; set; }
        public bool NaoFinalizar { get; set; }
        public string DescricaoNatureza { get; set; }
        public bool InterageEstoqueReservado { get; set; }
        public bool ExibeMultiTransf { get; set; }
        public string Operador { get; set; }
        public bool Fiscal { get; set; }
        public int? IdTipoNfe { get; set; }
        public string NfRef { get; set; }
        public int? CodigoRegimeTributario { get; set; }
        public string PlacaVeiculo { get; set; }
        public string UfVeiculo { get; set; }
        public int? IdDestinoNfe { get; set; }
        public int? IdIdentificaPresencialNfe { get; set; }
        /// <summary>
        /// Nullable bools have three states: true, false, and null for not given.
        /// </summary>
        public bool? IndFinal { get; set; }
        public bool? IndIedest { get; set; }
        public string IdEstrangeiro { get; set; }
        public string AutXml { get; set; }
        public decimal TotalIcmsdesonerado { get; set; }
        public DateTime? DataPrestacaoServ { get; set; }
        /// <summary>
        /// These ISSQN amounts are decimal?, unlike the earlier totals, so null (not stated) stays
        /// distinct from 0.
        /// </summary>
        public decimal? TotalDeducaoIssqn { get; set; }
        public decimal? TotalOutroIssqn { get; set; }
        public decimal? TotalDescIncondIssqn { get; set; }
        public decimal? TotalDescCondIssqn { get; set; }
        public decimal? TotalRetencaoIssqn { get; set; }
        public int? IdRegimeEspecialTributacao { get; set; }
        public bool CustosValores { get; set; }
        /// <summary>
        /// Both local ids point at Enderecos, through IdLocalRetiradaEmitenteNavigation and
        /// IdLocalEntregaDestinatarioNavigation.
        /// </summary>
        public int? IdLocalRetiradaEmitente { get; set; }
        public int? IdLocalEntregaDestinatario { get; set; }
        public decimal? VTotTrib { get; set; }
        public string DocEntrega { get; set; }
        public string DocRetirada { get; set; }
        public string Iest { get; set; }
        public string DocConsumidor { get; set; }
        public string IduOperacao { get; set; }
        public decimal? TotalNotaInteira { get; set; }
        public bool NaoContabilizar { get; set; }
        public string MsgContingencia { get; set; }
        public DateTime? DataHoraContingencia { get; set; }
        public bool SemIest { get; set; }
        public string QrCode { get; set; }
        public string ChaveRefSis { get; set; }
        public decimal? Troco { get; set; }
        public decimal? TotFcpufdest { get; set; }
        public decimal? TotIcmsufdest { get; set; }
        public decimal? TotIcmsufremet { get; set; }
        /// <summary>
        /// Carrier details are also stored on the note as plain text fields, alongside the
        /// IdPessoaTransportadora link.
        /// </summary>
        public string CodigoRntc { get; set; }
        public string TransportadoraDoc { get; set; }
        public string TransportadoraInscEst { get; set; }
        public string TransportadoraRazaoSocial { get; set; }
        public string TransportadoraLogradouro { get; set; }
        /// <summary>
        /// TransportadoraUf is the key for TransportadoraUfNavigation, a second link to Uf besides
        /// CodigoUf.
        /// </summary>
        public string TransportadoraUf { get; set; }
        public string TransportadoraMunicipio { get; set; }
        public int? IdDevices { get; set; }
        public decimal? VFcp { get; set; }
        public decimal? VFcpst { get; set; }
        public decimal? VFcpstret { get; set; }
        public decimal? VIpidevol { get; set; }
        public decimal? PRedBcefet { get; set; }
        public decimal? VBcefet { get; set; }
        public decimal? PIcmsefet { get; set; }
        public decimal? VIcmsefet { get; set; }
        public bool? ComPag { get; set; }
        public bool? APrazo { get; set; }

        /// <summary>
        /// Child collections; the constructor initialises each of these.
        /// </summary>
        public virtual ICollection<ArquivosNfe> ArquivosNfe { get; set; }
        public virtual ICollection<ArquivosXml> ArquivosXml { get; set; }
        public virtual ICollection<Dfe> Dfe { get; set; }
        public virtual ICollection<DuplicatasNfe> DuplicatasNfe { get; set; }
        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public virtual ICollection<MovimentoContaPessoa> MovimentoContaPessoa { get; set; }
        public virtual ICollection<Nfeimportadas> Nfeimportadas { get; set; }
        public virtual ICollection<PagamentosNfce> PagamentosNfce { get; set; }
        public virtual ICollection<TransmiteNfe> TransmiteNfe { get; set; }
        public virtual ICollection<VolumesNfe> VolumesNfe { get; set; }
        /// <summary>
        /// Reference navigations, each tied to the id or code property named in its prefix. Several
        /// share a target type (Pessoa four times, Enderecos and Uf twice), which is why each is
        /// named after its key.
        /// </summary>
        public virtual ModalidadeFrete CodigoModalidadeFreteNavigation { get; set; }
        public virtual Municipios CodigoMunicipioNavigation { get; set; }
        public virtual RegimeTributario CodigoRegimeTributarioNavigation { get; set; }
        public virtual Uf CodigoUfNavigation { get; set; }
        public virtual DestinoNfe IdDestinoNfeNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual FinalidadeNotaNfe IdFinalidadeNotaNfeNavigation { get; set; }
        public virtual FormaEmissaoNfe IdFormaEmissaoNfeNavigation { get; set; }
        public virtual IdentificaPresencialNfe IdIdentificaPresencialNfeNavigation { get; set; }
        public virtual Enderecos IdLocalEntregaDestinatarioNavigation { get; set; }
        public virtual Enderecos IdLocalRetiradaEmitenteNavigation { get; set; }
        public virtual NaturezaOperacaoNfe IdNaturezaOperacaoNavigation { get; set; }
        public virtual Pessoa IdOperadorNavigation { get; set; }
        public virtual Pessoa IdPessoaDestinatarioNavigation { get; set; }
        public virtual Pessoa IdPessoaEmitenteNavigation { get; set; }
        public virtual Pessoa IdPessoaTransportadoraNavigation { get; set; }
        public virtual RegimeEspecialTributacao IdRegimeEspecialTributacaoNavigation { get; set; }
        public virtual StatusNfe IdStatusNfeNavigation { get; set; }
        public virtual TipoDanfe IdTipoDanfeNavigation { get; set; }
        public virtual TipoDocumentoNfe IdTipoDocumentoNfeNavigation { get; set; }
        public virtual TipoNfe IdTipoNfeNavigation { get; set; }
        public virtual TipoPagamentoNfe IdTipoPagamentoNfeNavigation { get; set; }
        public virtual Uf TransportadoraUfNavigation { get; set; }
        /// <summary>
        /// Emissao, Nfeid and TipoPrestador sit after the navigations but are ordinary scalar
        /// properties like those above.
        /// </summary>
        public DateTime? Emissao { get; set; }
        public string Nfeid { get; set; }
        public string TipoPrestador { get; set; }
        /// <summary>
        /// Single related service order. Nfe holds no key for it, while OrdemServico carries Idnota
        /// and IdnotaNavigation pointing back to Nfe.
        /// </summary>
        public virtual OrdemServico OrdemServico { get; set; }
        /// <summary>
        /// The constructor does not create this collection, so it is null on a new instance until
        /// assigned.
        /// </summary>
        public virtual ICollection<Rps> Rps { get; set; }
    }
}
