/*
 * One ExerciciosMusculares entry in a GruposMusculares group, with link strings and a font colour.
 * Its images and the ItensFichasTreino lines that use it hang off two collections.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class ExerciciosMusculares
    {
        public ExerciciosMusculares()
        {
            ExerciciosMuscularesImagens = new HashSet<ExerciciosMuscularesImagens>();
            ItensFichasTreino = new HashSet<ItensFichasTreino>();
        }

        public int IdExerciciosMusculares { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Ativo is a plain bool and FlagInativo a nullable bool. Nothing keeps them opposite, so
        /// both can be true, or FlagInativo can be null.
        /// </summary>
        public bool Ativo { get; set; }
        public string CorFonte { get; set; }
        public int IdGruposMusculares { get; set; }
        public string LinkYouTube { get; set; }
        public string LinkImagem { get; set; }

        public virtual ICollection<ExerciciosMuscularesImagens> ExerciciosMuscularesImagens { get; set; }
        public virtual ICollection<ItensFichasTreino> ItensFichasTreino { get; set; }
        public virtual GruposMusculares IdGruposMuscularesNavigation { get; set; }
        public bool? FlagInativo { get; set; }
    }
}
