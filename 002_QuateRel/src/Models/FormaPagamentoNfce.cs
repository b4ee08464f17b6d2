/*
 * Record with id, Descricao, CodigoFormaPagamentoSat and the APrazo flag. FormaPagamento and
 * PagamentosNfce reference it through collections the constructor creates empty.
 */
using QuateRel.Models;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class FormaPagamentoNfce
    {
        public FormaPagamentoNfce()
        {
            FormaPagamento = new HashSet<FormaPagamento>();
            PagamentosNfce = new HashSet<PagamentosNfce>();
        }

        public int IdFormaPagamentoNfce { get; set; }
        public string Descricao { get; set; }
        public string CodigoFormaPagamentoSat { get; set; }
        /// <summary>
        /// APrazo is a non-nullable bool, so a new instance starts as false.
        /// </summary>
        public bool APrazo { get; set; }

        public virtual ICollection<FormaPagamento> FormaPagamento { get; set; }
        public virtual ICollection<PagamentosNfce> PagamentosNfce { get; set; }
    }
}
