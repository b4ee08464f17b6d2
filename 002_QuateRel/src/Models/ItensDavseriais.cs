/*
 * Links one ItensDav line to one ProdutosSeriais entry, with an optional product Id, and exposes
 * each related object through a navigation property.
 */
namespace QuateRel.Models
{
    public partial class ItensDavseriais
    {
        public int IdItensDavseriais { get; set; }
        public int IdItensDav { get; set; }
        public int IdProdutosSeriais { get; set; }
        public int? IdProdutos { get; set; }

        public virtual ItensDav IdItensDavNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual ProdutosSeriais IdProdutosSeriaisNavigation { get; set; }
    }
}
