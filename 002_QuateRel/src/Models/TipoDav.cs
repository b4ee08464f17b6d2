/*
 * Holds one TipoDav row and its Dav rows, started as an empty set; Ativo is false on a new
 * instance until set.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoDav
    {
        public TipoDav()
        {
            Dav = new HashSet<Dav>();
        }

        public int IdTipoDav { get; set; }
        public string Descricao { get; set; }
        public bool Ativo { get; set; }

        public virtual ICollection<Dav> Dav { get; set; }
    }
}
