/*
 * Id and description record referenced from Nfe and ParametrosGerais. The constructor starts both
 * back-reference collections as empty HashSets so children can be added right away.
 */
using QuateRel.Models;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class FinalidadeNotaNfe
    {
        public FinalidadeNotaNfe()
        {
            Nfe = new HashSet<Nfe>();
            ParametrosGerais = new HashSet<ParametrosGerais>();
        }

        public int IdFinalidadeNotaNfe { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<Nfe> Nfe { get; set; }
        public virtual ICollection<ParametrosGerais> ParametrosGerais { get; set; }
    }
}
