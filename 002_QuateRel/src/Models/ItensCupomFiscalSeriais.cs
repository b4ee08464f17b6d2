/*
 * Links one ItensCupomFiscal line to one ProdutosSeriais entry by their Ids, with an optional
 * product Id, and exposes each related object through a virtual navigation property.
 */
namespace QuateRel.Models
{
    public partial class ItensCupomFiscalSeriais
    {
        public int IdItensCupomFiscalSeriais { get; set; }
        public int IdItensCupomFiscal { get; set; }
        public int IdProdutosSeriais { get; set; }
        public int? IdProdutos { get; set; }

        public virtual ItensCupomFiscal IdItensCupomFiscalNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual ProdutosSeriais IdProdutosSeriaisNavigation { get; set; }
    }
}
