/*
 * Holds one TipoAtividade row keyed by IdTipoAtividade, and its constructor starts LogAtividades
 * as an empty set so entries can be added at once.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoAtividade
    {
        public TipoAtividade()
        {
            LogAtividades = new HashSet<LogAtividades>();
        }

        public int IdTipoAtividade { get; set; }

        public virtual ICollection<LogAtividades> LogAtividades { get; set; }
    }
}
