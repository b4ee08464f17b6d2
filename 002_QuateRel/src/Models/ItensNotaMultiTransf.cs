/*
 * Records one product line of a transfer. It keeps copies of the product's code, description, unit
 * and supplier code, along with the quantity moved, a required key for the transfer, an optional
 * note key and the origin company id.
 */
namespace QuateRel.Models
{
    public partial class ItensNotaMultiTransf
    {
        public int IdItensNotaMultiTransf { get; set; }
        public int? IdProdutos { get; set; }
        public string CodigoProduto { get; set; }
        public string DescricaoProduto { get; set; }
        public string UnidadeProduto { get; set; }
        public string CodigoFornecedor { get; set; }
        public int IdEmpresaSincOrigem { get; set; }
        public decimal Quantidade { get; set; }
        public int IdMultiTransf { get; set; }
        public int? IdNota { get; set; }

        public virtual MultiTransf IdMultiTransfNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
    }
}
