/*
 * Lookup entity with a name and the PessoaFisica rows that point to it. It has two int
 * identifiers, CodigoSexo and Idsexo, both 0 until set.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Sexo
    {
        public Sexo()
        {
            PessoaFisica = new HashSet<PessoaFisica>();
        }

        public int CodigoSexo { get; set; }
        public string Nome { get; set; }

        public virtual ICollection<PessoaFisica> PessoaFisica { get; set; }
        public int Idsexo { get; set; }
    }
}
