/*
 * Holds one TipoDespesasFuncionarios row, a decimal Valor and color strings, with the
 * ItensDespesasFuncionarios rows that refer to it started as an empty set.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoDespesasFuncionarios
    {
        public TipoDespesasFuncionarios()
        {
            ItensDespesasFuncionarios = new HashSet<ItensDespesasFuncionarios>();
        }

        public int IdTipoDespesasFuncionarios { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Non-nullable, so a new instance reads 0 rather than null until assigned.
        /// </summary>
        public decimal Valor { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<ItensDespesasFuncionarios> ItensDespesasFuncionarios { get; set; }
    }
}
