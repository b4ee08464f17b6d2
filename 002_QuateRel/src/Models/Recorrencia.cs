/*
 * Describes a recurrence by days, months and years under a byte id (0 to 255), with the Contas
 * that use it; the constructor starts that set empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Recorrencia
    {
        public Recorrencia()
        {
            this.Contas = new HashSet<Contas>();
        }

        public byte IdRecorrencia { get; set; }
        public string Descricao { get; set; }
        public int Dias { get; set; }
        public int Meses { get; set; }
        public int Anos { get; set; }

        public virtual ICollection<Contas> Contas { get; set; }
    }
}
