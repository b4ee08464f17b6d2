/*
 * Keeps a decimal Credito balance for one Pessoa with last-credit and creation dates; Debitos is a
 * string, so no debit total is computed here.
 */
using System;

namespace QuateRel.Models
{
    public class CreditosPessoa
    {
        public int IdCreditosPessoa { get; set; }
        public int IdPessoa { get; set; }
        public decimal Credito { get; set; }
        public DateTime? DataUltCredito { get; set; }

        public virtual Pessoa IdPessoaNavigation { get; set; }
        public DateTime? Criacao { get; set; }
        public string Debitos { get; set; }
    }
}
