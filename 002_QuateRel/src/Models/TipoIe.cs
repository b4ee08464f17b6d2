/*
 * Holds one TipoIe row and the Pessoa rows that refer to it, with that set started empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoIe
    {
        public TipoIe()
        {
            Pessoa = new HashSet<Pessoa>();
        }

        public int IdTipoIe { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<Pessoa> Pessoa { get; set; }
    }
}
