/*
 * Defines one operation nature for fiscal documents. It holds CFOP codes, PIS and COFINS situation
 * codes, calculation types and rates in normal and ST forms, two free-text info fields, and links
 * to document type, destination, presence, DANFE type and account type. Sale coupons, NFes, sale
 * points and three roles of general parameters refer to it. Each role has its own collection, and
 * the constructor starts every collection empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class NaturezaOperacaoNfe
    {
        public NaturezaOperacaoNfe()
        {
            CupomFiscalVenda = new HashSet<CupomFiscalVenda>();
            Nfe = new HashSet<Nfe>();
            ParametrosGeraisIdNaturezaOpeDevolucaoNavigation = new HashSet<ParametrosGerais>();
            ParametrosGeraisIdNaturezaOpeVendaNavigation = new HashSet<ParametrosGerais>();
            ParametrosGeraisIdNaturezaOpeVendaEmpNavigation = new HashSet<ParametrosGerais>();
            PontoVenda = new HashSet<PontoVenda>();
        }

        public int IdNaturezaOperacaoNfe { get; set; }
        public string Descricao { get; set; }
        public string CodigoCfop { get; set; }
        public bool Importada { get; set; }
        /// <summary>
        /// Situation codes and calculation types are nullable ints, so a caller must handle null
        /// before using one as a code.
        /// </summary>
        public int? CodigoSituacaoTributariaPis { get; set; }
        public int? CodigoSituacaoTributariaCofins { get; set; }
        public int? TipoCalculoPis { get; set; }
        public int? TipoCalculoCofins { get; set; }
        public int? TipoCalculoPisst { get; set; }
        public int? TipoCalculoCofinsst { get; set; }
        /// <summary>
        /// The rates are nullable decimals with no range check. If they are stored as percentages,
        /// a base of 200.00 at 18 gives 36.00 once divided by 100.
        /// </summary>
        public decimal? AliquotaPis { get; set; }
        public decimal? AliquotaCofins { get; set; }
        public decimal? AliquotaPisst { get; set; }
        public decimal? AliquotaCofinsst { get; set; }
        public string InfoContribuinte { get; set; }
        public string InfoFisco { get; set; }
        /// <summary>
        /// AplicarValores and the other flags are only stored here, and the class applies nothing
        /// itself.
        /// </summary>
        public bool AplicarValores { get; set; }
        public string UsarCom { get; set; }
        public int? IdTipoDocumentoNfe { get; set; }
        /// <summary>
        /// IdTipoContaCliente is a non-nullable int, so a new instance holds 0 until set, unlike
        /// the other Id fields apart from the key, which are nullable.
        /// </summary>
        public int IdTipoContaCliente { get; set; }
        public bool InteragirEstoqueReservado { get; set; }
        public string Modelo { get; set; }
        public int? IdDestinoNfe { get; set; }
        public int? IdIdentificaPresencialNfe { get; set; }
        /// <summary>
        /// IndFinal is bool?, so null is a third state separate from false.
        /// </summary>
        public bool? IndFinal { get; set; }
        public int? IdTipoDanfe { get; set; }
        public string Nome { get; set; }
        public string CodigoCfopst { get; set; }

        public virtual ICollection<CupomFiscalVenda> CupomFiscalVenda { get; set; }
        public virtual ICollection<Nfe> Nfe { get; set; }
        public virtual ICollection<ParametrosGerais> ParametrosGeraisIdNaturezaOpeDevolucaoNavigation { get; set; }
        public virtual ICollection<ParametrosGerais> ParametrosGeraisIdNaturezaOpeVendaNavigation { get; set; }
        public virtual ICollection<ParametrosGerais> ParametrosGeraisIdNaturezaOpeVendaEmpNavigation { get; set; }
        public virtual ICollection<PontoVenda> PontoVenda { get; set; }
        /// <summary>
        /// The two Cfop references sit beside CodigoCfop and CodigoCfopst, and each pair is set
        /// independently.
        /// </summary>
        public virtual Cfop CodigoCfopNavigation { get; set; }
        public virtual Cfop CodigoCfopstNavigation { get; set; }
        public virtual SituacaoTributariaPis CodigoSituacaoTributariaCofinsNavigation { get; set; }
        public virtual SituacaoTributariaCofins CodigoSituacaoTributariaPisNavigation { get; set; }
        public virtual DestinoNfe IdDestinoNfeNavigation { get; set; }
        public virtual IdentificaPresencialNfe IdIdentificaPresencialNfeNavigation { get; set; }
        public virtual TipoContaCliente IdTipoContaClienteNavigation { get; set; }
        public virtual TipoDanfe IdTipoDanfeNavigation { get; set; }
        public virtual TipoDocumentoNfe IdTipoDocumentoNfeNavigation { get; set; }
        /// <summary>
        /// IcmsMg, IdtipoPagImp and NaturezaOperacaoNfe1 have no reference properties beside them.
        /// </summary>
        public decimal? IcmsMg { get; set; }
        public int? IdtipoPagImp { get; set; }
        public string NaturezaOperacaoNfe1 { get; set; }
    }
}
