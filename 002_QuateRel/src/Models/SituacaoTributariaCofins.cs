/*
 * Lookup entity with a code, description and info text, referenced by ItensNfe and
 * NaturezaOperacaoNfe through sets that start empty. It carries two int identifiers,
 * CodigoSituacaoTributariaCofins and Idsittribcofins.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class SituacaoTributariaCofins
    {
        public SituacaoTributariaCofins()
        {
            ItensNfe = new HashSet<ItensNfe>();
            NaturezaOperacaoNfe = new HashSet<NaturezaOperacaoNfe>();
        }

        public int CodigoSituacaoTributariaCofins { get; set; }
        public string Descricao { get; set; }
        public string Info { get; set; }

        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public virtual ICollection<NaturezaOperacaoNfe> NaturezaOperacaoNfe { get; set; }
        public int Idsittribcofins { get; set; }
    }
}
