/*
 * Holds one product's ICMS tax settings: situation code, origin, base-calculation modes and
 * reductions, normal and ST rates, exemption reason, state and regime, with navigations to each of
 * those lookup records and to the product.
 */
using System;

namespace QuateRel.Models
{
    public partial class ProdutosIcms
    {
        public int IdProdutosIcms { get; set; }
        /// <summary>
        /// The situation is keyed by a string code while origin uses an int id; only IdOrigemIcms
        /// is a required value type, and the other code references are nullable or may be null
        /// strings.
        /// </summary>
        public string CodigoSituacaoTributariaIcms { get; set; }
        public int IdOrigemIcms { get; set; }
        public decimal? CalculoCredito { get; set; }
        /// <summary>
        /// CodigoModalidadeBaseCalculoIcms and CodigoModalidadeBaseCalculoIcmsst both reference
        /// ModalidadeBaseCalculoIcms, one through each navigation, so the plain and ST fields can
        /// each point to a different mode.
        /// </summary>
        public int? CodigoModalidadeBaseCalculoIcms { get; set; }
        public decimal? ReducaoBaseCalculo { get; set; }
        public decimal? Aliquota { get; set; }
        public int? CodigoModalidadeBaseCalculoIcmsst { get; set; }
        public decimal? ReducaoBaseCalculoSt { get; set; }
        public decimal? MargemValorAdicIcmsst { get; set; }
        public decimal? AliquotaSt { get; set; }
        public decimal? AliquotaAplicadaCalcCred { get; set; }
        public int? CodigoMotivoDesoneracao { get; set; }
        public decimal? BaseCalculoOperacaoPropria { get; set; }
        public string CodigoUf { get; set; }
        public string Descricao { get; set; }
        public string Obs { get; set; }
        public int? CodigoRegimeTributarioProd { get; set; }
        public DateTime? DataUltUpdate { get; set; }
        public decimal? ValorUnitarioSt { get; set; }
        public decimal? AliuqotaNfentrada { get; set; }
        public decimal? DiferencialAliquota { get; set; }
        /// <summary>
        /// IncluirDiferencialIcms is a required bool, false on a new instance, while
        /// DiferencialAliquota itself is nullable.
        /// </summary>
        public bool IncluirDiferencialIcms { get; set; }

        public virtual ModalidadeBaseCalculoIcms CodigoModalidadeBaseCalculoIcmsNavigation { get; set; }
        public virtual ModalidadeBaseCalculoIcms CodigoModalidadeBaseCalculoIcmsstNavigation { get; set; }
        public virtual MotivoDesoneracaoIcms CodigoMotivoDesoneracaoNavigation { get; set; }
        public virtual RegimeTributarioProd CodigoRegimeTributarioProdNavigation { get; set; }
        public virtual SituacaoTributariaIcms CodigoSituacaoTributariaIcmsNavigation { get; set; }
        public virtual Uf CodigoUfNavigation { get; set; }
        public virtual OrigemIcms IdOrigemIcmsNavigation { get; set; }
        public virtual Produtos IdProdutosIcmsNavigation { get; set; }
    }
}
