/*
 * Lookup row with a Codigo and a Descricao. It belongs to one Bancos entry through the required
 * int IdBancos and is referred to by a collection of Cedentes.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class EspecieDocumentoCedentes
    {
        public EspecieDocumentoCedentes()
        {
            Cedentes = new HashSet<Cedentes>();
        }

        public int IdEspecieDocumentoCedentes { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public int IdBancos { get; set; }

        public virtual ICollection<Cedentes> Cedentes { get; set; }
        public virtual Bancos IdBancosNavigation { get; set; }
    }
}
