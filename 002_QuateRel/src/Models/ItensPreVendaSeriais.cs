/*
 * Links one pre-sale line to one product serial, with an optional product key. Each of the three
 * keys has a matching reference property to its object.
 */
namespace QuateRel.Models
{
    public partial class ItensPreVendaSeriais
    {
        public int IdItensPreVendaSeriais { get; set; }
        public int IdItensPreVenda { get; set; }
        public int IdProdutosSeriais { get; set; }
        public int? IdProdutos { get; set; }

        public virtual ItensPreVenda IdItensPreVendaNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual ProdutosSeriais IdProdutosSeriaisNavigation { get; set; }
    }
}
