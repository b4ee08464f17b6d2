/*
 * Status lookup for Nfe rows with a description, colours and a separate Status text, plus an Nfe
 * set that starts empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class StatusNfe
    {
        public StatusNfe()
        {
            Nfe = new HashSet<Nfe>();
        }

        public int IdStatusNfe { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<Nfe> Nfe { get; set; }
        public string Status { get; set; }
    }
}
