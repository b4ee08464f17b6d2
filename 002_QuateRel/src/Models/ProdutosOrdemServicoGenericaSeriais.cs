/*
 * Links one generic service order product line to one ProdutosSeriais record through two required
 * ids; IdProdutos is nullable and has its own navigation to the product.
 */
namespace QuateRel.Models
{
    public partial class ProdutosOrdemServicoGenericaSeriais
    {
        public int IdProdutosOrdemServicoGenericaSeriais { get; set; }
        public int IdProdutosOrdemServicoGenerica { get; set; }
        public int IdProdutosSeriais { get; set; }
        public int? IdProdutos { get; set; }

        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual ProdutosOrdemServicoGenerica IdProdutosOrdemServicoGenericaNavigation { get; set; }
        public virtual ProdutosSeriais IdProdutosSeriaisNavigation { get; set; }
    }
}
