/*
 * Holds a product's IPI tax settings, namely situation id, legal classification, producer CNPJ,
 * optional rate and seal code, and links to the product and its SituacaoTributariaIpi; its fields
 * match ProdutosFornecedorIpi one to one.
 */
using System;

namespace QuateRel.Models
{
    public partial class ProdutosIpi
    {
        public int IdProdutosIpi { get; set; }
        public int IdSituacaoTributariaIpi { get; set; }
        public string CodigoEnquadramentoLegal { get; set; }
        public string ClasseEnquadramento { get; set; }
        public string CnpjProdutor { get; set; }
        public decimal? Aliquota { get; set; }
        public string CodigoSeloControle { get; set; }
        public DateTime? DataUltUpdate { get; set; }

        public virtual Produtos IdProdutosIpiNavigation { get; set; }
        public virtual SituacaoTributariaIpi IdSituacaoTributariaIpiNavigation { get; set; }
    }
}
