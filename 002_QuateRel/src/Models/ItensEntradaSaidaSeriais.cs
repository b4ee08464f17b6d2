/*
 * Links one ItensEntradaSaida line to one ProdutosSeriais entry, with an optional product Id, and
 * exposes each related object through a navigation property.
 */
namespace QuateRel.Models
{
    public partial class ItensEntradaSaidaSeriais
    {
        public int IdItensEntradaSaidaSeriais { get; set; }
        public int IdItensEntradaSaida { get; set; }
        public int IdProdutosSeriais { get; set; }
        public int? IdProdutos { get; set; }

        public virtual ItensEntradaSaida IdItensEntradaSaidaNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual ProdutosSeriais IdProdutosSeriaisNavigation { get; set; }
    }
}
