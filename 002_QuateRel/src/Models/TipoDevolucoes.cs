/*
 * Holds one TipoDevolucoes row with Descricao, Obs, CorFonte and CorFundo strings, and the
 * Devolucoes rows that refer to it, started as an empty set.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoDevolucoes
    {
        public TipoDevolucoes()
        {
            Devolucoes = new HashSet<Devolucoes>();
        }

        public int IdTipoDevolucoes { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public string Obs { get; set; }

        public virtual ICollection<Devolucoes> Devolucoes { get; set; }
    }
}
