/*
 * Holds one category with display colours, an IduImg string and nullable day, percentage and
 * minimum-value fields. It links to parameter and product records, and to other Categorias
 * instances through the nullable Categoria value and its two self-typed navigation members.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Categorias
    {
        /// <summary>
        /// Starts three of the four collections as empty HashSets so callers can add to them
        /// without a null check; InverseCategoriaNavigation is not set here and stays null until
        /// assigned.
        /// </summary>
        public Categorias()
        {
            ParametrosGerais = new HashSet<ParametrosGerais>();
            Produtos = new HashSet<Produtos>();
            ProdutosInfo = new HashSet<ProdutosInfo>();
        }

        public int IdCategorias { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public string IduImg { get; set; }

        public virtual ICollection<ParametrosGerais> ParametrosGerais { get; set; }
        public virtual ICollection<Produtos> Produtos { get; set; }
        public virtual ICollection<ProdutosInfo> ProdutosInfo { get; set; }
        public int? Categoria { get; set; }
        public DateTime? Criacao { get; set; }
        public int? DiasCategoria { get; set; }
        public decimal? PercentualCategoria { get; set; }
        public decimal? ValorMinimo { get; set; }
        public virtual Categorias CategoriaNavigation { get; set; }
        public virtual ICollection<Categorias> InverseCategoriaNavigation { get; set; }
    }
}
