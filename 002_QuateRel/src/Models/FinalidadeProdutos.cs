/*
 * Id and description record linked from ParametrosGerais and Produtos. The constructor seeds both
 * collections with empty HashSets.
 */
using QuateRel.Models;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class FinalidadeProdutos
    {
        public FinalidadeProdutos()
        {
            ParametrosGerais = new HashSet<ParametrosGerais>();
            Produtos = new HashSet<Produtos>();
        }

        public int IdFinalidadeProdutos { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<ParametrosGerais> ParametrosGerais { get; set; }
        public virtual ICollection<Produtos> Produtos { get; set; }
        /// <summary>
        /// Finalidade is a second string separate from Descricao, and nothing in this class relates
        /// the two.
        /// </summary>
        public string Finalidade { get; set; }
    }
}
