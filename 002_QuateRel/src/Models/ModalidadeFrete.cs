/*
 * A lookup entry for a freight mode code with its description, listing the EntradaSaida and Nfe
 * rows that refer to it. Idmodfrete is a separate int from CodigoModalidadeFrete, and nothing here
 * keeps the two equal.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class ModalidadeFrete
    {
        public ModalidadeFrete()
        {
            EntradaSaida = new HashSet<EntradaSaida>();
            Nfe = new HashSet<Nfe>();
        }

        public int CodigoModalidadeFrete { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<EntradaSaida> EntradaSaida { get; set; }
        public virtual ICollection<Nfe> Nfe { get; set; }
        public int Idmodfrete { get; set; }
    }
}
