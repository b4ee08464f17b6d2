/*
 * Record with two description strings, a TempoDias length and an Inativa flag. Produtos links to
 * it through a collection the constructor creates empty.
 */
using QuateRel.Models;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class GarantiasProd
    {
        public GarantiasProd()
        {
            Produtos = new HashSet<Produtos>();
        }

        public int IdGarantiasProd { get; set; }
        public string Descricao1 { get; set; }
        public string Descricao2 { get; set; }
        /// <summary>
        /// TempoDias is a decimal, so fractional values such as 0.5 fit.
        /// </summary>
        public decimal TempoDias { get; set; }
        public bool Inativa { get; set; }

        public virtual ICollection<Produtos> Produtos { get; set; }
    }
}
