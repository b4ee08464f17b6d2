/*
 * Account for one Pessoa, with totals and balances on two tracks (debits and credits, and the
 * Credito figures), plus a MovimentoInsumosPessoa collection that starts as an empty HashSet.
 */
using QuateRel.Models;
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class InsumosPessoa
    {
        public InsumosPessoa()
        {
            MovimentoInsumosPessoa = new HashSet<MovimentoInsumosPessoa>();
        }

        public int IdInsumosPessoa { get; set; }
        public int IdPessoa { get; set; }
        public DateTime DataAbertura { get; set; }
        public decimal TotalDebitos { get; set; }
        public decimal TotalCreditos { get; set; }
        /// <summary>
        /// Saldo and SaldoCredito are stored auto-properties and are not computed from the totals.
        /// Code that changes the totals must update the matching balance itself.
        /// </summary>
        public decimal Saldo { get; set; }
        public decimal TotalCredCredito { get; set; }
        public decimal TotalDebCredito { get; set; }
        public decimal SaldoCredito { get; set; }

        public virtual ICollection<MovimentoInsumosPessoa> MovimentoInsumosPessoa { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
    }
}
