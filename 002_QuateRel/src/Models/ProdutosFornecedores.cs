/*
 * Maps a supplier's own code, description and EAN for a product to a Fornecedores record;
 * IdProdutos is nullable, so an entry can exist before it is tied to a Produtos row.
 */
namespace QuateRel.Models
{
    public partial class ProdutosFornecedores
    {
        public int IdProdutosFornecedores { get; set; }
        public int IdFornecedores { get; set; }
        public string CodigoProdutoFonecedor { get; set; }
        public string DescricaoProdutoFornecedor { get; set; }
        public int? IdProdutos { get; set; }
        public string CodigoEan { get; set; }

        public virtual Fornecedores IdFornecedoresNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
    }
}
