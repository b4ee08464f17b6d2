/*
 * Describes a catalog entry with display colors, an image reference, a creation date and the
 * products that point to it. The constructor starts Produtos as an empty set.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Marcas
    {
        public Marcas()
        {
            Produtos = new HashSet<Produtos>();
        }

        public int IdMarcas { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public string IduImg { get; set; }

        public virtual ICollection<Produtos> Produtos { get; set; }
        public DateTime? Criacao { get; set; }
        /// <summary>
        /// Marca is a separate string from Descricao, and nothing here keeps the two equal.
        /// </summary>
        public string Marca { get; set; }
    }
}
