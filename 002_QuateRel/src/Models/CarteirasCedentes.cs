using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// Pairs a Cedente text with a Carteira text and lists the Cedentes rows that refer to it;
    /// Idbanco is a plain number with no navigation.
    /// </summary>
    public class CarteirasCedentes
    {
        public CarteirasCedentes()
        {
            Cedentes = new HashSet<Cedentes>();
        }

        public int IdcarteiraCedente { get; set; }
        public int? Idbanco { get; set; }
        public string Cedente { get; set; }
        public string Carteira { get; set; }

        public virtual ICollection<Cedentes> Cedentes { get; set; }
    }
}
