/*
 * Lookup entity shaped like SituacaoTributariaCofins. It holds a code, description and info text,
 * the ItensNfe and NaturezaOperacaoNfe that reference it in sets that start empty, and a second
 * int identifier, Idsittribpis.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class SituacaoTributariaPis
    {
        public SituacaoTributariaPis()
        {
            ItensNfe = new HashSet<ItensNfe>();
            NaturezaOperacaoNfe = new HashSet<NaturezaOperacaoNfe>();
        }

        public int CodigoSituacaoTributariaPis { get; set; }
        public string Descricao { get; set; }
        public string Info { get; set; }

        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public virtual ICollection<NaturezaOperacaoNfe> NaturezaOperacaoNfe { get; set; }
        public int Idsittribpis { get; set; }
    }
}
