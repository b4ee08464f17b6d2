/*
 * Lookup row with Descricao and Destino, plus the CupomFiscalVenda, NaturezaOperacaoNfe and Nfe
 * rows that point at it. Each collection starts empty, and the class has no foreign keys of its
 * own.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class DestinoNfe
    {
        public DestinoNfe()
        {
            CupomFiscalVenda = new HashSet<CupomFiscalVenda>();
            NaturezaOperacaoNfe = new HashSet<NaturezaOperacaoNfe>();
            Nfe = new HashSet<Nfe>();
        }

        public int IdDestinoNfe { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<CupomFiscalVenda> CupomFiscalVenda { get; set; }
        public virtual ICollection<NaturezaOperacaoNfe> NaturezaOperacaoNfe { get; set; }
        public virtual ICollection<Nfe> Nfe { get; set; }
        public string Destino { get; set; }
    }
}
