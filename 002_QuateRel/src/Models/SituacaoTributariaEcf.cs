/*
 * Lookup entity keyed by a text code with a description, linked from ParametrosGerais and Produtos
 * through sets that start empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class SituacaoTributariaEcf
    {
        public SituacaoTributariaEcf()
        {
            ParametrosGerais = new HashSet<ParametrosGerais>();
            Produtos = new HashSet<Produtos>();
        }

        /// <summary>
        /// The code is text, not int, so it keeps leading zeros and any letters. Idsittribecf is a
        /// separate int.
        /// </summary>
        public string CodigoSituacaoTributariaEcf { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<ParametrosGerais> ParametrosGerais { get; set; }
        public virtual ICollection<Produtos> Produtos { get; set; }
        public int Idsittribecf { get; set; }
    }
}
