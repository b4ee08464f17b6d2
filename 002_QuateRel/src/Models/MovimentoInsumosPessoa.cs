/*
 * Records one movement of a person's supplies balance with a direction flag, a value, a separate
 * credit value, an operator and a note. It also holds string references to a service order and a
 * fiscal coupon.
 */
using System;

namespace QuateRel.Models
{
    public partial class MovimentoInsumosPessoa
    {
        public int IdMovimentoInsumosPessoa { get; set; }
        public int IdInsumosPessoa { get; set; }
        public bool Credito { get; set; }
        public DateTime DataMovimento { get; set; }
        public bool Manual { get; set; }
        public string Operador { get; set; }
        public string Observacao { get; set; }
        public decimal Valor { get; set; }
        public string IduOs { get; set; }
        /// <summary>
        /// ValorCredito is stored apart from Valor, and nothing here derives one from the other.
        /// </summary>
        public decimal ValorCredito { get; set; }
        public string IduCupomFiscal { get; set; }

        public virtual InsumosPessoa IdInsumosPessoaNavigation { get; set; }
    }
}
