/*
 * Small record of id, Descricao and Modelo whose Nfe collection starts as an empty HashSet, so
 * linked Nfe entries can be added at once.
 */
using QuateRel.Models;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class FormaEmissaoNfe
    {
        public FormaEmissaoNfe()
        {
            Nfe = new HashSet<Nfe>();
        }

        public int IdFormaEmissaoNfe { get; set; }
        public string Descricao { get; set; }
        public string Modelo { get; set; }

        public virtual ICollection<Nfe> Nfe { get; set; }
    }
}
