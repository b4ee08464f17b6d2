/*
 * Holds one TipoPagamentoNfe row and the EntradaSaida and Nfe rows that refer to it, and the
 * constructor starts both sets empty so either can be filled at once.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoPagamentoNfe
    {
        public TipoPagamentoNfe()
        {
            EntradaSaida = new HashSet<EntradaSaida>();
            Nfe = new HashSet<Nfe>();
        }

        public int IdTipoPagamentoNfe { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<EntradaSaida> EntradaSaida { get; set; }
        public virtual ICollection<Nfe> Nfe { get; set; }
    }
}
