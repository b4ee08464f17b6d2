/*
 * Lookup entity keyed by a text code with description and info texts. It is referenced by
 * ItensNfe, ParametrosGerais and ProdutosIcms through sets that start empty, and it points to one
 * RegimeTributarioProd.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class SituacaoTributariaIcms
    {
        public SituacaoTributariaIcms()
        {
            ItensNfe = new HashSet<ItensNfe>();
            ParametrosGerais = new HashSet<ParametrosGerais>();
            ProdutosIcms = new HashSet<ProdutosIcms>();
        }

        public string CodigoSituacaoTributariaIcms { get; set; }
        public string Descricao { get; set; }
        public string Info { get; set; }
        /// <summary>
        /// This non-nullable int is paired with CodigoRegimeTributarioProdNavigation, so every
        /// entry names a regime, 0 if unset. DescricaoRegime is a separate text kept beside it.
        /// </summary>
        public int CodigoRegimeTributarioProd { get; set; }
        public string DescricaoRegime { get; set; }

        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public virtual ICollection<ParametrosGerais> ParametrosGerais { get; set; }
        public virtual ICollection<ProdutosIcms> ProdutosIcms { get; set; }
        public virtual RegimeTributarioProd CodigoRegimeTributarioProdNavigation { get; set; }
        public int Idsitribicms { get; set; }
    }
}
