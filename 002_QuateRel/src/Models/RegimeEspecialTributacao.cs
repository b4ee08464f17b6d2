/*
 * Names a special taxation regime and keeps the set of Nfe records that use it, created empty by
 * the constructor.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class RegimeEspecialTributacao
    {
        public RegimeEspecialTributacao()
        {
            this.Nfe = new HashSet<Nfe>();
        }

        public int IdRegimeEspecialTributacao { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<Nfe> Nfe { get; set; }
    }
}
