/*
 * Lookup entity with a description and font and background colours, holding the Produtos that
 * reference it in a set that starts empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class SituacoesProdutos
    {
        public SituacoesProdutos()
        {
            Produtos = new HashSet<Produtos>();
        }

        public int IdSituacoesProdutos { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<Produtos> Produtos { get; set; }
    }
}
