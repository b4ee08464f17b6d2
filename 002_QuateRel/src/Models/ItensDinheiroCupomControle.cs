/*
 * Holds one money entry of a DinheiroCupomControle: its date, its value, four flags and optional
 * string keys to a coupon, an NFe and a return. The flags are independent bools, so nothing here
 * stops several of them, or none, from being true at once.
 */
using System;

namespace QuateRel.Models
{
    public partial class ItensDinheiroCupomControle
    {
        public int IdItensDinheiroCupomControle { get; set; }
        public DateTime DataMovimento { get; set; }
        public bool CupomDinheiro { get; set; }
        public bool CupomCartao { get; set; }
        public bool SemCupomDinheiro { get; set; }
        public bool SemCupomCartao { get; set; }
        public decimal Valor { get; set; }
        public int IdDinheiroCupomControle { get; set; }
        /// <summary>
        /// These three keys are strings with no navigation properties, so matching them against
        /// other records is up to the calling code.
        /// </summary>
        public string IduCupom { get; set; }
        public string IduNfe { get; set; }
        public string IduDevolucao { get; set; }

        public virtual DinheiroCupomControle IdDinheiroCupomControleNavigation { get; set; }
    }
}
