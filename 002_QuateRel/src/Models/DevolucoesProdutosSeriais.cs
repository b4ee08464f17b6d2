/*
 * Links a DevolucoesProdutos line to one ProdutosSeriais row, with an optional Produtos. The
 * naming rules pair IdDevolucoesProdutosNavigation with
 * DevolucoesProdutos.DevolucoesProdutosSeriais because fk is exactly IdDevolucoesProdutos.
 */
namespace QuateRel.Models
{
    public partial class DevolucoesProdutosSeriais
    {
        public DevolucoesProdutosSeriais()
        {
        }

        public int IdDevolucoesProdutosSeriais { get; set; }
        public int IdDevolucoesProdutos { get; set; }
        public int IdProdutosSeriais { get; set; }
        public int? IdProdutos { get; set; }

        public virtual DevolucoesProdutos IdDevolucoesProdutosNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual ProdutosSeriais IdProdutosSeriaisNavigation { get; set; }
    }
}
