/*
 * A plain record linking one Pessoa to one Turmas with an inclusion date; NomePessoa is stored
 * here, separate from the linked Pessoa.
 */
using System;

namespace QuateRel.Models
{
    public  class PessoasTurmas
    {
        public int IdPessoasTurmas { get; set; }
        public DateTime DataInclusao { get; set; }
        public int IdPessoa { get; set; }
        public int IdTurmas { get; set; }
        public string NomePessoa { get; set; }

        public virtual Pessoa IdPessoaNavigation { get; set; }
        public virtual Turmas IdTurmasNavigation { get; set; }
    }
}
