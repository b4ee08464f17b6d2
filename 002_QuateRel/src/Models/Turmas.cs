/*
 * Holds one Turmas row with its PessoasTurmas entries started empty, an optional IdProfessor link
 * to a Pessoa, and a separate Professor string.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Turmas
    {
        public Turmas()
        {
            PessoasTurmas = new HashSet<PessoasTurmas>();
        }

        public int IdTurmas { get; set; }
        public DateTime DataCriacao { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public string Sala { get; set; }
        public int? IdProfessor { get; set; }
        /// <summary>
        /// Stored only, because this class does not compare it with the size of PessoasTurmas.
        /// </summary>
        public int QtdMaximaAlunos { get; set; }
        public string DiaHorario { get; set; }
        public bool Ativa { get; set; }
        public string Usuario { get; set; }

        public virtual ICollection<PessoasTurmas> PessoasTurmas { get; set; }
        public virtual Pessoa IdProfessorNavigation { get; set; }
        /// <summary>
        /// Kept apart from IdProfessorNavigation, and setting one here does not fill the other.
        /// </summary>
        public string Professor { get; set; }
    }
}
