/*
 * Country record with a string CodigoPais and an int Idpais, plus collections of Pessoa and Uf
 * rows that the constructor starts empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models

{
    public class Paises
    {
        public Paises()
        {
            Pessoa = new HashSet<Pessoa>();
            Uf = new HashSet<Uf>();
        }

        public string CodigoPais { get; set; }
        public string Nome { get; set; }

        public virtual ICollection<Pessoa> Pessoa { get; set; }
        public virtual ICollection<Uf> Uf { get; set; }
        public int Idpais { get; set; }
    }
}
