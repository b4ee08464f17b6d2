/*
 * Lookup record holding a key and a description, plus three collections of rows that point to it.
 * The constructor starts each collection empty, so a new instance can take related rows at once.
 */
using System.Collections.Generic;

namespace QuateRel.Models

{
    public class OrigemIcms
    {
        public OrigemIcms()
        {
            ItensNfe = new HashSet<ItensNfe>();
            ParametrosGerais = new HashSet<ParametrosGerais>();
            ProdutosIcms = new HashSet<ProdutosIcms>();
        }

        public int IdOrigemIcms { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public virtual ICollection<ParametrosGerais> ParametrosGerais { get; set; }
        public virtual ICollection<ProdutosIcms> ProdutosIcms { get; set; }
    }
}
