using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A row with a description that FormaPagamento and PagamentosNfce rows refer to. The
    /// constructor starts both collections empty so new rows can be added directly.
    /// </summary>
    public class BandeiraNfce
    {
        public BandeiraNfce()
        {
            FormaPagamento = new HashSet<FormaPagamento>();
            PagamentosNfce = new HashSet<PagamentosNfce>();
        }

        public int Idbandeira { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<FormaPagamento> FormaPagamento { get; set; }
        public virtual ICollection<PagamentosNfce> PagamentosNfce { get; set; }
    }
}
