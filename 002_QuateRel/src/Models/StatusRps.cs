/*
 * Status lookup for Rps with a description and colours, holding the Rps rows that reference it
 * through IdStatusRps in a set that starts empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class StatusRps
    {
        public StatusRps()
        {
            Rps = new HashSet<Rps>();
        }

        public int IdStatusRps { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<Rps> Rps { get; set; }
    }
}
