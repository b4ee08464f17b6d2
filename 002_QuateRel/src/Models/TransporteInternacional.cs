/*
 * Holds one TransporteInternacional row with Descricao and Tipo strings and the ItensNfe rows that
 * refer to it, started as an empty set.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TransporteInternacional
    {
        public TransporteInternacional()
        {
            ItensNfe = new HashSet<ItensNfe>();
        }

        public int IdTransporteInternacional { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public string Tipo { get; set; }
    }
}
