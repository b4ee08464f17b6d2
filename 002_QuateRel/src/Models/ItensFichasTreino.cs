/*
 * Holds one exercise line of a FichasTreino with optional series, repetition and load counts, text
 * fields and an Ordem value. Nothing sorts lines by Ordem or checks that it is unique.
 */
namespace QuateRel.Models
{
    public partial class ItensFichasTreino
    {
        public int IdItensFichasTreino { get; set; }
        public int IdExerciciosMusculares { get; set; }
        /// <summary>
        /// These counts are nullable, so null (not given) stays distinct from 0.
        /// </summary>
        public int? Serie { get; set; }
        public int? Repeticao { get; set; }
        public int? Carga { get; set; }
        public string TreinoDiario { get; set; }
        public int IdFichasTreino { get; set; }
        public string DescricaoExercicio { get; set; }
        public string DescricaoGrupo { get; set; }
        public int Ordem { get; set; }

        public virtual ExerciciosMusculares IdExerciciosMuscularesNavigation { get; set; }
        public virtual FichasTreino IdFichasTreinoNavigation { get; set; }
    }
}
