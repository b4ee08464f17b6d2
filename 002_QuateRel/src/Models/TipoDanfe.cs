/*
 * Holds one TipoDanfe row with Descricao, Modelo and Tipo strings, and three sets of dependent
 * CupomFiscalVenda, NaturezaOperacaoNfe and Nfe rows.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoDanfe
    {
        /// <summary>
        /// Setting each set here lets callers add dependent rows straight after construction.
        /// </summary>
        public TipoDanfe()
        {
            CupomFiscalVenda = new HashSet<CupomFiscalVenda>();
            NaturezaOperacaoNfe = new HashSet<NaturezaOperacaoNfe>();
            Nfe = new HashSet<Nfe>();
        }

        public int IdTipoDanfe { get; set; }
        public string Descricao { get; set; }
        public string Modelo { get; set; }

        public virtual ICollection<CupomFiscalVenda> CupomFiscalVenda { get; set; }
        public virtual ICollection<NaturezaOperacaoNfe> NaturezaOperacaoNfe { get; set; }
        public virtual ICollection<Nfe> Nfe { get; set; }
        public string Tipo { get; set; }
    }
}
