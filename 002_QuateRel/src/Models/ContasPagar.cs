/*
 * Represents one payable item that belongs to a Contas entry through IdContas, with a due date, an
 * amount, an optional payment date, a short status, an optional barcode, an optional Funcionarios
 * and attached ArquivoContasPagar records.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class ContasPagar
    {
        public ContasPagar()
        {
            ArquivoContasPagar = new HashSet<ArquivoContasPagar>();
        }

        public int IdContasPagar { get; set; }
        public DateTime Vencimento { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// DataPagamento and IdStatusContasPagar are independent properties; setting one does not
        /// change the other.
        /// </summary>
        public DateTime? DataPagamento { get; set; }
        public string Observacao { get; set; }
        public short IdStatusContasPagar { get; set; }
        public int? IdFuncionarios { get; set; }
        public string CodBarras { get; set; }
        public int IdContas { get; set; }
        /// <summary>
        /// GeracaoAutomatica is a nullable bool, so it has three states: true, false and null.
        /// </summary>
        public bool? GeracaoAutomatica { get; set; }

        public virtual ICollection<ArquivoContasPagar> ArquivoContasPagar { get; set; }
        public virtual Contas IdContasNavigation { get; set; }
        public virtual Funcionarios IdFuncionariosNavigation { get; set; }
        public virtual StatusContasPagar IdStatusContasPagarNavigation { get; set; }
        public DateTime? Criacao { get; set; }
        public DateTime? Emissao { get; set; }
        public string NumAuxiliar { get; set; }
        public string Obs { get; set; }
    }
}
