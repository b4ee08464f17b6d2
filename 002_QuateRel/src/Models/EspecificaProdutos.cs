/*
 * Ties three free-text fields and an Ativo flag to one Produtos row through the required
 * IdProdutos. Membership in an EspecificaGruposProd is optional because that key is nullable.
 */
namespace QuateRel.Models
{
    public class EspecificaProdutos
    {
        public int IdEspecificaProdutos { get; set; }
        public int IdProdutos { get; set; }
        public bool Ativo { get; set; }
        public string Info1 { get; set; }
        public string Info2 { get; set; }
        public string Info3 { get; set; }
        public int? IdEspecificaGruposProd { get; set; }

        public virtual EspecificaGruposProd IdEspecificaGruposProdNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
    }
}
