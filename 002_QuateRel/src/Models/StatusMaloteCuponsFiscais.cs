/*
 * Status lookup with a description and font and background colours, holding the
 * MaloteCuponsFiscais rows that use it in a set that starts empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class StatusMaloteCuponsFiscais
    {
        public StatusMaloteCuponsFiscais()
        {
            MaloteCuponsFiscais = new HashSet<MaloteCuponsFiscais>();
        }

        public int IdStatusMaloteCuponsFiscais { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<MaloteCuponsFiscais> MaloteCuponsFiscais { get; set; }
    }
}
