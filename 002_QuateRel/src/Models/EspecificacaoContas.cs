/*
 * Describes a kind of Contas with a short key, so ids must stay within -32768 to 32767. Creation
 * and due dates are nullable, and FormasPagamento is free text.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class EspecificacaoContas
    {
        public EspecificacaoContas()
        {
            Contas = new HashSet<Contas>();
        }

        public short IdEspecificacaoContas { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<Contas> Contas { get; set; }
        public DateTime? Criacao { get; set; }
        public DateTime? DataVencimento { get; set; }
        public string FormasPagamento { get; set; }
    }
}
