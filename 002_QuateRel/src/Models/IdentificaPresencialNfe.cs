/*
 * Id and description record referenced from both NaturezaOperacaoNfe and Nfe. The constructor
 * starts both collections as empty HashSets.
 */
using QuateRel.Models;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class IdentificaPresencialNfe
    {
        public IdentificaPresencialNfe()
        {
            NaturezaOperacaoNfe = new HashSet<NaturezaOperacaoNfe>();
            Nfe = new HashSet<Nfe>();
        }

        public int IdIdentificaPresencialNfe { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<NaturezaOperacaoNfe> NaturezaOperacaoNfe { get; set; }
        public virtual ICollection<Nfe> Nfe { get; set; }
    }
}
