/*
 * Record with text, a colour string and flags, whose ExerciciosMusculares collection the
 * constructor starts as an empty HashSet.
 */
using QuateRel.Models;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class GruposMusculares
    {
        public GruposMusculares()
        {
            ExerciciosMusculares = new HashSet<ExerciciosMusculares>();
        }

        public int IdGruposMusculares { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Ativo is a plain bool and StInativo is a separate bool?, alongside both Descricao and
        /// Nome. The class keeps them as independent values with no rule linking them.
        /// </summary>
        public bool Ativo { get; set; }
        public string CorFonte { get; set; }

        public virtual ICollection<ExerciciosMusculares> ExerciciosMusculares { get; set; }
        public string Nome { get; set; }
        public bool? StInativo { get; set; }
    }
}
