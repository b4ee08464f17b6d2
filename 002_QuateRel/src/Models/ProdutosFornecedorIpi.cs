/*
 * Holds one product's supplier-side IPI settings: a tax-situation id, legal classification codes,
 * producer CNPJ, an optional rate and seal code, with navigations to the product and its
 * SituacaoTributariaIpi record.
 */
using System;

namespace QuateRel.Models
{
    public partial class ProdutosFornecedorIpi
    {
        public int IdProdutosFornecedorIpi { get; set; }
        public int IdSituacaoTributariaIpi { get; set; }
        public string CodigoEnquadramentoLegal { get; set; }
        public string ClasseEnquadramento { get; set; }
        public string CnpjProdutor { get; set; }
        public decimal? Aliquota { get; set; }
        public string CodigoSeloControle { get; set; }
        public DateTime? DataUltUpdate { get; set; }

        public virtual Produtos IdProdutosFornecedorIpiNavigation { get; set; }
        public virtual SituacaoTributariaIpi IdSituacaoTributariaIpiNavigation { get; set; }
    }
}
