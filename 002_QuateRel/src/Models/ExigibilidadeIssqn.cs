/*
 * Description lookup referred to by ItensNfe rows. The constructor only gives that collection an
 * empty set.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class ExigibilidadeIssqn
    {
        public ExigibilidadeIssqn()
        {
            ItensNfe = new HashSet<ItensNfe>();
        }

        public int IdExigibilidadeIssqn { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
    }
}
