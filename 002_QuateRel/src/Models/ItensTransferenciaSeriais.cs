/*
 * Ties one transfer line to one product serial. The product key is optional, and each key has a
 * matching reference property to the related object.
 */
namespace QuateRel.Models
{
    public partial class ItensTransferenciaSeriais
    {
        public int IdItensTransferenciaSeriais { get; set; }
        public int IdItensTransferencia { get; set; }
        public int IdProdutosSeriais { get; set; }
        public int? IdProdutos { get; set; }

        public virtual ItensTransferencia IdItensTransferenciaNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual ProdutosSeriais IdProdutosSeriaisNavigation { get; set; }
    }
}
