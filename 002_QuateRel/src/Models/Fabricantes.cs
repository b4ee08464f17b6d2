/*
 * Fabricantes lookup with Descricao and a separate Nome string, colour strings, and an image key
 * string. It collects the Produtos rows that refer to it.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Fabricantes
    {
        public Fabricantes()
        {
            Produtos = new HashSet<Produtos>();
        }

        public int IdFabricantes { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public string IduImg { get; set; }

        public virtual ICollection<Produtos> Produtos { get; set; }
        public string Nome { get; set; }
    }
}
