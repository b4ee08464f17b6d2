/*
 * Holds one account per record for a Pessoa, keyed by IdPessoa, with totals and the messages and
 * movements attached to it. The constructor starts both collections empty.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class PessoaConta
    {
        public PessoaConta()
        {
            MensagensPessoaConta = new HashSet<MensagensPessoaConta>();
            MovimentoContaPessoa = new HashSet<MovimentoContaPessoa>();
        }

        public int IdPessoaConta { get; set; }
        public int IdPessoa { get; set; }
        public DateTime DataAbertura { get; set; }
        public DateTime? DataFechamento { get; set; }
        /// <summary>
        /// Saldo is stored next to TotalDebitos and TotalCreditos, and nothing in this class
        /// recomputes it when either total changes.
        /// </summary>
        public decimal TotalDebitos { get; set; }
        public decimal TotalCreditos { get; set; }
        public decimal Saldo { get; set; }

        public virtual ICollection<MensagensPessoaConta> MensagensPessoaConta { get; set; }
        public virtual ICollection<MovimentoContaPessoa> MovimentoContaPessoa { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
    }
}
