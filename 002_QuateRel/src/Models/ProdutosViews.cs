/*
 * Counts views and likes of a product for a given DataView, as 64-bit totals linked to one
 * Produtos record.
 */
using System;

namespace QuateRel.Models
{
    public partial class ProdutosViews
    {
        public int IdProdutosViews { get; set; }
        public int IdProdutos { get; set; }
        public long Views { get; set; }
        public long Likes { get; set; }
        public DateTime DataView { get; set; }

        public virtual Produtos IdProdutosNavigation { get; set; }
    }
}
