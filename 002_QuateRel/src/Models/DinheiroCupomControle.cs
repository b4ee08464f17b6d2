/*
 * DinheiroCupomControle row of Saldo balances and the LimiteDiario, LimiteMensal and LimiteAnual
 * values, stored per Mes, Ano and the two Turno fields. Its ItensDinheiroCupomControle lines start
 * as an empty set.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class DinheiroCupomControle
    {
        public DinheiroCupomControle()
        {
            ItensDinheiroCupomControle = new HashSet<ItensDinheiroCupomControle>();
        }

        public int IdDinheiroCupomControle { get; set; }
        public decimal SaldoDinheiroCupom { get; set; }
        public decimal SaldoCartaoCupom { get; set; }
        public decimal SaldoSemCupomDinheiro { get; set; }
        public decimal SaldoSemCupomCartao { get; set; }
        public decimal Saldo { get; set; }
        public decimal LimiteDiario { get; set; }
        public decimal LimiteMensal { get; set; }
        public decimal LimiteAnual { get; set; }
        public decimal SaldoCartaoAno { get; set; }
        public decimal SaldoDinheiroAno { get; set; }
        public decimal SaldoSemCupomAno { get; set; }
        public int Mes { get; set; }
        public int Ano { get; set; }
        public int Turno1 { get; set; }
        public int Turno2 { get; set; }

        public virtual ICollection<ItensDinheiroCupomControle> ItensDinheiroCupomControle { get; set; }
        /// <summary>
        /// Idvenda has no IdvendaNavigation beside it, so the naming rules map no relationship for
        /// it and it stays a plain int column.
        /// </summary>
        public int Idvenda { get; set; }
        public string Sequencial { get; set; }
        public string Controle { get; set; }
    }
}
