/*
 * Records one bonus movement for a person, with date, value, operator and note, and optional links
 * to a bonus account, a synchronized company and a sale coupon.
 */
using System;

namespace QuateRel.Models
{
    public partial class MovimentoBonusPessoa
    {
        public int IdMovimentoBonusPessoa { get; set; }
        public DateTime DataMovimento { get; set; }
        public decimal Valor { get; set; }
        public int? IdEmpresaSinc { get; set; }
        public string IduCupomFiscalVenda { get; set; }
        /// <summary>
        /// The Credito flag carries the direction apart from Valor. If values are stored positive,
        /// a credit of 50 and a non-credit of 20 net to 30.
        /// </summary>
        public bool Credito { get; set; }
        public bool Manual { get; set; }
        public string Operador { get; set; }
        public string Obsservacao { get; set; }
        public int? IdBonusPessoa { get; set; }
        public decimal? ValorCupomFiscalVenda { get; set; }

        public virtual BonusPessoa IdBonusPessoaNavigation { get; set; }
        public virtual EmpresaSinc IdEmpresaSincNavigation { get; set; }
        /// <summary>
        /// Debitado is a string, not a bool like Credito.
        /// </summary>
        public string Debitado { get; set; }
    }
}
