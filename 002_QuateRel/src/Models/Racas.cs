/*
 * Defines a breed name with font and background colours and the set of Animais that use it,
 * started empty by the constructor.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Racas
    {
        public Racas()
        {
            this.Animais = new HashSet<Animais>();
        }

        public int IdRacas { get; set; }
        public string Nome { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<Animais> Animais { get; set; }
    }
}
