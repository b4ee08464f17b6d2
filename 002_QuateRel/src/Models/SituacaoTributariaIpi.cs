/*
 * Lookup entity with a description and info text, referenced by ItensNfe, ProdutosFornecedorIpi,
 * ProdutosIpi and Transportadoras.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class SituacaoTributariaIpi
    {
        public SituacaoTributariaIpi()
        {
            ItensNfe = new HashSet<ItensNfe>();
            ProdutosFornecedorIpi = new HashSet<ProdutosFornecedorIpi>();
            ProdutosIpi = new HashSet<ProdutosIpi>();
        }

        public int IdSituacaoTributariaIpi { get; set; }
        public string Descricao { get; set; }
        public string Info { get; set; }

        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public virtual ICollection<ProdutosFornecedorIpi> ProdutosFornecedorIpi { get; set; }
        public virtual ICollection<ProdutosIpi> ProdutosIpi { get; set; }
        /// <summary>
        /// Unlike the three sets above, this one is not created in the constructor. It stays null
        /// until assigned and must be set before anything is added to it.
        /// </summary>
        public virtual ICollection<Transportadoras> Transportadoras { get; set; }
    }
}
