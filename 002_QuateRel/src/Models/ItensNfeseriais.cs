/*
 * Links an invoice item to a product serial. IdItensNfe is kept as a plain integer, while the
 * product and the serial also have object references.
 */
namespace QuateRel.Models
{
    public partial class ItensNfeseriais
    {
        public int IdItensNfeseriais { get; set; }
        public int IdItensNfe { get; set; }
        public int IdProdutosSeriais { get; set; }
        public int? IdProdutos { get; set; }

        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual ProdutosSeriais IdProdutosSeriaisNavigation { get; set; }
    }
}
