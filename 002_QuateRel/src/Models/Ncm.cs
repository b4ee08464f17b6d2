/*
 * Describes one product classification code keyed by a string, with a description, an update date,
 * two tax estimates and a Cest value. It also lists the NFe items and base products that use it,
 * both started as empty sets.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Ncm
    {
        public Ncm()
        {
            ItensNfe = new HashSet<ItensNfe>();
            ProdutosBase = new HashSet<ProdutosBase>();
        }

        /// <summary>
        /// CodigoNcm is text, so leading zeros survive, and Idncm is a separate int that nothing
        /// here ties to it.
        /// </summary>
        public string CodigoNcm { get; set; }
        public string Descricao { get; set; }
        public DateTime? DataUltUpdate { get; set; }
        /// <summary>
        /// ImpostoIbpt and ImpostoIbpt2 are nullable, so null means no estimate is stored, which is
        /// not the same as 0.
        /// </summary>
        public decimal? ImpostoIbpt { get; set; }
        public decimal? ImpostoIbpt2 { get; set; }
        public string Cest { get; set; }

        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public virtual ICollection<ProdutosBase> ProdutosBase { get; set; }
        public int Idncm { get; set; }
    }
}
