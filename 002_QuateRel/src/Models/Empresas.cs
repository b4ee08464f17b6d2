/*
 * Holds one company's settings as a single wide row. It covers fiscal series and environment
 * numbers, certificate bytes with related strings and dates, printing and product-search options,
 * day counts and limits, and many boolean switches. The Dfe and Funcionarios collections hold
 * records that refer to it. Two single references reach its Pessoa and ParametrosGerais rows. The
 * class has no logic, so every rule on these values is kept by the code that reads them.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Empresas
    {
        /// <summary>
        /// Only the two collection navigations get empty sets. The single references
        /// IdEmpresaNavigation and IdParametrosGeraisNavigation start as null until they are loaded
        /// or assigned.
        /// </summary>
        public Empresas()
        {
            Dfe = new HashSet<Dfe>();
            Funcionarios = new HashSet<Funcionarios>();
        }

        public int IdEmpresa { get; set; }
        public bool InsentivadoraCultural { get; set; }
        public int SerieNfe { get; set; }
        public int SerieNfse { get; set; }
        /// <summary>
        /// Day counts and limits such as DiasVencimentoDav, PrazoOs and MaxOsdia are plain ints.
        /// They default to 0 on a new instance, and nothing here rejects a negative value.
        /// </summary>
        public int DiasVencimentoDav { get; set; }
        /// <summary>
        /// Certificate content is kept as a raw byte array beside its description, password string
        /// and validity date. The class neither parses nor checks these bytes.
        /// </summary>
        public byte[] CertificadoDigital { get; set; }
        public string VersaoXmlnfe { get; set; }
        public int SerieNotaManual { get; set; }
        public int CodigoNumericoNfe { get; set; }
        public int TipoAmbienteNfe { get; set; }
        public string StringConexaoLocal { get; set; }
        public bool ImportacaoDadosDiaria { get; set; }
        public DateTime? HorarioImportacao { get; set; }
        /// <summary>
        /// Paired with IdParametrosGeraisNavigation. When it is null, the company has no
        /// ParametrosGerais key to follow.
        /// </summary>
        public int? IdParametrosGerais { get; set; }
        public DateTime? ValidadeCertificadoDigital { get; set; }
        public string DescricaoCertificadoDigital { get; set; }
        public DateTime? UltimaImportacaoDados { get; set; }
        public int AtualizacaoDicionarios { get; set; }
        public string SenhaCertificado { get; set; }
        public bool PedirSenhaCertificado { get; set; }
        public int PrazoOs { get; set; }
        public int MaxOsdia { get; set; }
        public string TituloOs1 { get; set; }
        public string TituloOs2 { get; set; }
        public string ObsRecibo { get; set; }
        public DateTime? DataUltUpdate { get; set; }
        public string TituloDemo { get; set; }
        public string TituloAvisoCliente { get; set; }
        public string TituloAvisoEmp { get; set; }
        public string AvisoCliente { get; set; }
        public string AvisoEmp { get; set; }
        public string ComentarioPadraoCupom { get; set; }
        public bool UsaEcf { get; set; }
        public bool NaoExibeEstoque { get; set; }
        public bool ExibeTodasPessoas { get; set; }
        public bool AsyncAdiciona { get; set; }
        public bool AsyncCarrega { get; set; }
        public bool AvisaSemEstoqueInicial { get; set; }
        public bool PrintProdForn { get; set; }
        public bool NaoCancelaItemVenda { get; set; }
        public int TipoDevolucaoPadrao { get; set; }
        public bool NaoImprimeLogo { get; set; }
        public bool NaoImprimeGrade { get; set; }
        public string TabelaProdutosPadrao { get; set; }
        public string TabelaProdutosEtiquetas { get; set; }
        public int BuscaProdPadrao { get; set; }
        public bool UsarBalancaEan { get; set; }
        /// <summary>
        /// AcreDescAutomatico is a decimal amount, and TipoAcreDesc is a single boolean that can
        /// tell only two kinds apart. How the amount is applied is decided by the code that reads
        /// both.
        /// </summary>
        public decimal AcreDescAutomatico { get; set; }
        public bool TipoAcreDesc { get; set; }
        public bool PermiteLancaAcreSangria { get; set; }
        public bool BarRestaurante { get; set; }
        public bool AbrirReferenciaNovaVenda { get; set; }
        public bool BlockTipoBuscaProd { get; set; }
        public int BuscaProdPadraoAdm { get; set; }
        public bool BuscaAllFornNfe { get; set; }
        public bool AlertarAchaVariosProd { get; set; }
        public bool NaoImprmirInfoEmpNaoFiscal { get; set; }
        public bool BuscaProdEnter { get; set; }
        public bool NaoAtualizarProdBusca { get; set; }
        public bool NaoImprmirDocCliEmpNaoFiscal { get; set; }
        public bool ImprimirViaCozinha { get; set; }
        public bool NaoUsaEannfe { get; set; }
        public bool PosicaoTotEsquerdaPdv { get; set; }
        public bool NaoAtualizaProdIni { get; set; }
        public int BuscaProdAdm { get; set; }
        public int BuscaProdPdv { get; set; }
        public bool PrintInteligenteCupom { get; set; }
        public int SerieNfce { get; set; }
        /// <summary>
        /// NsuDfe is a nullable long, so it can hold values above the int limit of 2,147,483,647,
        /// and null stays distinct from 0.
        /// </summary>
        public long? NsuDfe { get; set; }
        public string Csc { get; set; }
        public int? IdCsc { get; set; }
        public bool Nfce { get; set; }
        public bool Nfcetodas { get; set; }
        public int CupomXvendas { get; set; }
        public string ObsDav { get; set; }
        public string MsgContingenciaNfepadrao { get; set; }
        public string MsgContingenciaNfe65 { get; set; }
        public bool UsarContingenciaNfe65 { get; set; }
        public int ViasContingenciaNfe65 { get; set; }
        public bool ContingenciaNfceFalhaCom { get; set; }
        public bool OutroReciboBoleto { get; set; }
        public bool NovaNfeemitenteNoDestino { get; set; }
        public bool ExbiriFornBuscaProd { get; set; }
        public bool AbrirBuscaProdSempre { get; set; }
        public bool NaoPrintDesconto { get; set; }
        public bool NaoPrintAcrescimo { get; set; }
        public bool NaoFazerNotaDevolucao { get; set; }
        public string ComentarioPreVenda { get; set; }
        public string ComentarioDav { get; set; }
        public string AvisoCobranca { get; set; }
        public bool PedirAtendenteMesa { get; set; }
        public int CobrancasFolha { get; set; }
        public string TituloCobranca { get; set; }
        public byte[] CertificadoDigitalFake { get; set; }
        public string SenhaCertificadoFake { get; set; }
        public int DiasNfoffline { get; set; }
        public bool AtuProdMesa { get; set; }
        public string InstrucoesBoleto { get; set; }
        public string ComentarioOs { get; set; }
        public string ComentarioOsgenerica { get; set; }

        public virtual ICollection<Dfe> Dfe { get; set; }
        public virtual ICollection<Funcionarios> Funcionarios { get; set; }
        /// <summary>
        /// Typed Pessoa and matched to IdEmpresa by the Navigation suffix, like the other Id and
        /// Navigation pairs in these models.
        /// </summary>
        public virtual Pessoa IdEmpresaNavigation { get; set; }
        public virtual ParametrosGerais IdParametrosGeraisNavigation { get; set; }
        /// <summary>
        /// Ativo and AliquotaIss are nullable, so a row may hold no value. Treating null as false
        /// or zero is a choice left to the reading code.
        /// </summary>
        public bool? Ativo { get; set; }
        public decimal? AliquotaIss { get; set; }
        public string InscrMunicipal { get; set; }
        public string InscrSubstTributario { get; set; }
        public string LoginNfe { get; set; }
        public string LoginNfse { get; set; }
        public string Ncm { get; set; }
        public string SenhaNfe { get; set; }
        public string SenhaNfse { get; set; }
    }
}
