/*
 * A catalog entry with a description, display colors, an image reference and a nullable creation
 * date. It also lists the products that point to it, which start as an empty set.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Modelos
    {
        public Modelos()
        {
            Produtos = new HashSet<Produtos>();
        }

        public int IdModelos { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public string IduImg { get; set; }

        public virtual ICollection<Produtos> Produtos { get; set; }
        public DateTime? Criacao { get; set; }
    }
}
