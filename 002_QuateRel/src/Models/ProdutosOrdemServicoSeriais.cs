/*
 * Joins one service order product line to one serial record by two required ids, with an optional
 * IdProdutos and navigations to all three records.
 */
namespace QuateRel.Models
{
    public partial class ProdutosOrdemServicoSeriais
    {
        public int IdProdutosOrdemServicoSeriais { get; set; }
        public int IdProdutosOrdemServico { get; set; }
        public int IdProdutosSeriais { get; set; }
        public int? IdProdutos { get; set; }

        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual ProdutosOrdemServico IdProdutosOrdemServicoNavigation { get; set; }
        public virtual ProdutosSeriais IdProdutosSeriaisNavigation { get; set; }
    }
}
