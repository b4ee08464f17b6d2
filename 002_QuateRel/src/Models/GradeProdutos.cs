/*
 * Record with its items and three separate Produtos collections, one per navigation stem. The
 * constructor starts all of them as empty HashSets.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class GradeProdutos
    {
        public GradeProdutos()
        {
            ItensGradeProdutos = new HashSet<ItensGradeProdutos>();
            // A product can point at this grade through IdGradeProdutos, IdGradeProdutos2 or
            // IdGradeProdutos3, and each path fills its own collection. A product that points here
            // by two paths appears in two collections.
            ProdutosIdGradeProdutosNavigation = new HashSet<Produtos>();
            ProdutosIdGradeProdutos2Navigation = new HashSet<Produtos>();
            ProdutosIdGradeProdutos3Navigation = new HashSet<Produtos>();
        }

        public int IdGradeProdutos { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<ItensGradeProdutos> ItensGradeProdutos { get; set; }
        public virtual ICollection<Produtos> ProdutosIdGradeProdutosNavigation { get; set; }
        public virtual ICollection<Produtos> ProdutosIdGradeProdutos2Navigation { get; set; }
        public virtual ICollection<Produtos> ProdutosIdGradeProdutos3Navigation { get; set; }
        /// <summary>
        /// EstoqueMax and EstoqueMinimo are nullable decimals, so an unset limit is distinct from
        /// 0.
        /// </summary>
        public decimal? EstoqueMax { get; set; }
        public decimal? EstoqueMinimo { get; set; }
    }
}
