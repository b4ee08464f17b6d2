/*
 * Stores a small and a full byte array for one ExerciciosMusculares row. It also has a Padrao flag
 * that nothing here limits to one image per exercise.
 */
namespace QuateRel.Models
{
    public class ExerciciosMuscularesImagens
    {
        public int IdExerciciosMuscularesImagens { get; set; }
        public int IdExerciciosMusculares { get; set; }
        public byte[] ImagemPeq { get; set; }
        public byte[] Imagem { get; set; }
        public bool Padrao { get; set; }
        public string Descricao { get; set; }

        public virtual ExerciciosMusculares IdExerciciosMuscularesNavigation { get; set; }
    }
}
