using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A row that holds only its key, Idbalanco. The constructor starts empty the item and
    /// product-change collections that refer to it.
    /// </summary>
    public class Balancos
    {
        public Balancos()
        {
            ItensBalancos = new HashSet<ItensBalancos>();
            ProdutosHistMudanca = new HashSet<ProdutosHistMudanca>();
        }

        public int Idbalanco { get; set; }

        public virtual ICollection<ItensBalancos> ItensBalancos { get; set; }
        public virtual ICollection<ProdutosHistMudanca> ProdutosHistMudanca { get; set; }
    }
}
