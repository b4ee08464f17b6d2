/*
 * Name lookup for PessoaFisica rows. It carries two separate int fields, CodigoEstadoCivil and
 * Idcivil, and nothing here keeps them equal.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class EstadoCivil
    {
        public EstadoCivil()
        {
            PessoaFisica = new HashSet<PessoaFisica>();
        }

        public int CodigoEstadoCivil { get; set; }
        public string Nome { get; set; }

        public virtual ICollection<PessoaFisica> PessoaFisica { get; set; }
        public int Idcivil { get; set; }
    }
}
