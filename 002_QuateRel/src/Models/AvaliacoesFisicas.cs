using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A dated entry that refers to three Pessoa rows at once, through Idpessoa, IdCordenador and
    /// IdProfessor; each link is optional and has its own navigation.
    /// </summary>
    public class AvaliacoesFisicas
    {
        public int Idavaliacao { get; set; }
        public DateTime? Data { get; set; }
        public int? Idpessoa { get; set; }
        public int? IdCordenador { get; set; }
        public int? IdProfessor { get; set; }

        public virtual Pessoa IdpessoaNavigation { get; set; }
        public virtual Pessoa IdCordenadorNavigation { get; set; }
        public virtual Pessoa IdProfessorNavigation { get; set; }
    }
}
