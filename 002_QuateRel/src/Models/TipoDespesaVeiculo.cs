/*
 * Holds one TipoDespesaVeiculo row with CorFonte and CorFundo strings and its DespesasVeiculos
 * set, started empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoDespesaVeiculo
    {
        public TipoDespesaVeiculo()
        {
            DespesasVeiculos = new HashSet<DespesasVeiculos>();
        }

        public int IdTipoDespesaVeiculo { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        /// <summary>
        /// Plain flag, false by default; nothing here derives it from the other fields.
        /// </summary>
        public bool Receita { get; set; }

        public virtual ICollection<DespesasVeiculos> DespesasVeiculos { get; set; }
    }
}
