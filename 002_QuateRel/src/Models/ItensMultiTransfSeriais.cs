/*
 * Links one ItensMultiTransf line to one ProdutosSeriais entry, with an optional product Id, and
 * exposes each related object through a navigation property.
 */
namespace QuateRel.Models
{
    public partial class ItensMultiTransfSeriais
    {
        public int IdItensMultiTransfSeriais { get; set; }
        public int IdItensMultiTransf { get; set; }
        public int IdProdutosSeriais { get; set; }
        public int? IdProdutos { get; set; }

        public virtual ItensMultiTransf IdItensMultiTransfNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual ProdutosSeriais IdProdutosSeriaisNavigation { get; set; }
    }
}
