/*
 * One dated entry with TreinoDiario text for a FichasTreino. IdFichasTreino is a required int
 * matched by IdFichasTreinoNavigation.
 */
using System;

namespace QuateRel.Models
{
    public partial class FrequenciaFichaTreino
    {
        public int IdFrequenciaFichaTreino { get; set; }
        public DateTime DataFrequencia { get; set; }
        public string TreinoDiario { get; set; }
        public int IdFichasTreino { get; set; }
        public virtual FichasTreino IdFichasTreinoNavigation { get; set; }
    }
}
