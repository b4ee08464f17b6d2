/*
 * Holds one TipoMovimento row: Suprimento, PermiteDesconto, GerarDespesasVeiculos and
 * InteragirDuplicataRecebimento flags, an ApenasRole string, a link to TipoContaCliente, and the
 * MaloteMovimentos rows started empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoMovimento
    {
        public TipoMovimento()
        {
            MaloteMovimentos = new HashSet<MaloteMovimentos>();
        }

        public int IdTipoMovimento { get; set; }
        public string Descricao { get; set; }
        public bool Suprimento { get; set; }
        /// <summary>
        /// Non-nullable int; compare it with the TipoContaCliente constants, where for example 1 is
        /// CREDITADA.
        /// </summary>
        public int IdTipoContaCliente { get; set; }
        public bool PermiteDesconto { get; set; }
        public bool GerarDespesasVeiculos { get; set; }
        public bool InteragirDuplicataRecebimento { get; set; }
        public string ApenasRole { get; set; }

        public virtual ICollection<MaloteMovimentos> MaloteMovimentos { get; set; }
        public virtual TipoContaCliente IdTipoContaClienteNavigation { get; set; }
    }
}
