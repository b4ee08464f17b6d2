/*
 * Holds one TipoNfe row with CorFonte and CorFundo strings and the Nfe rows that refer to it,
 * started as an empty set.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoNfe
    {
        public TipoNfe()
        {
            Nfe = new HashSet<Nfe>();
        }

        public int IdTipoNfe { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<Nfe> Nfe { get; set; }
    }
}
