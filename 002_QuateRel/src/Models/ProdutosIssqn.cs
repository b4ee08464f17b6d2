/*
 * Holds a product's ISSQN settings: a string taxation code, an optional rate and service code, and
 * navigations to the TributacaoIssqn, ServicosIssqn and Produtos records.
 */
using System;

namespace QuateRel.Models
{
    public partial class ProdutosIssqn
    {
        public int IdProdutosIssqn { get; set; }
        public string CodigoTributacaoIssqn { get; set; }
        public decimal? Aliquota { get; set; }
        public int? CodigoServicosIssqn { get; set; }
        public DateTime? DataUltUpdate { get; set; }

        public virtual ServicosIssqn CodigoServicosIssqnNavigation { get; set; }
        public virtual TributacaoIssqn CodigoTributacaoIssqnNavigation { get; set; }
        public virtual Produtos IdProdutosIssqnNavigation { get; set; }
    }
}
