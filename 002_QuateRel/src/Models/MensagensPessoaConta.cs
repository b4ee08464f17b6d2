/*
 * Stores one dated message with colors and an operator for a PessoaConta. Data is not nullable, so
 * an unset instance carries DateTime.MinValue. IdPessoaConta is a required int, while its
 * reference property may still be null.
 */
using System;

namespace QuateRel.Models
{
    public partial class MensagensPessoaConta
    {
        public int IdMensagensPessoaConta { get; set; }
        public int IdPessoaConta { get; set; }
        public DateTime Data { get; set; }
        public string Mensagem { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public string Operador { get; set; }

        public virtual PessoaConta IdPessoaContaNavigation { get; set; }
    }
}
