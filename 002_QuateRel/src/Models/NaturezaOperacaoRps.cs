/*
 * Defines an operation nature for Rps rows, with a description, a non-nullable Valor that defaults
 * to 0 and a required account type Id. The Rps rows that use it start as an empty set.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class NaturezaOperacaoRps
    {
        public NaturezaOperacaoRps()
        {
            Rps = new HashSet<Rps>();
        }

        public int IdNaturezaOperacaoRps { get; set; }
        public string Descricao { get; set; }
        public decimal Valor { get; set; }
        public int IdTipoContaCliente { get; set; }

        public virtual ICollection<Rps> Rps { get; set; }
        public virtual TipoContaCliente IdTipoContaClienteNavigation { get; set; }
    }
}
