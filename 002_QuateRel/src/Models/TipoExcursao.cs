/*
 * Holds one TipoExcursao row with ComVeiculos and ComAereo flags, ComissaoVeiculos and
 * ComissaoAereo decimals, and the Excursao rows that refer to it, started empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoExcursao
    {
        public TipoExcursao()
        {
            Excursao = new HashSet<Excursao>();
        }

        public int IdTipoExcursao { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public bool ComVeiculos { get; set; }
        public bool ComAereo { get; set; }
        /// <summary>
        /// Each decimal is 0 on a new instance and is stored whatever the matching flag says,
        /// because nothing here ties them together.
        /// </summary>
        public decimal ComissaoVeiculos { get; set; }
        public decimal ComissaoAereo { get; set; }

        public virtual ICollection<Excursao> Excursao { get; set; }
    }
}
