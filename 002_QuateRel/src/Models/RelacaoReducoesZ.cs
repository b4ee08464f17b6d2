using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// One row per daily closing of a fiscal printer; its detail lines hang off DetalhesReducaoZ
    /// and the printer is reached through IdEcfNavigation.
    /// </summary>
    public class RelacaoReducoesZ
    {
        public RelacaoReducoesZ()
        {
            // Starting with an empty set lets callers add detail rows at once without a null
            // check.
            DetalhesReducaoZ = new HashSet<DetalhesReducaoZ>();
        }

        public int IdRelacaoReducoesZ { get; set; }
        public int? IdEcf { get; set; }
        public int? NumeroUsuario { get; set; }
        /// <summary>
        /// Crz is the only required counter here; the other printer counters and dates may be null.
        /// </summary>
        public int Crz { get; set; }
        public int? Coo { get; set; }
        public int? Cro { get; set; }
        public DateTime? DataMovimento { get; set; }
        public DateTime? DataEmissao { get; set; }
        public decimal? VendaBrutaDiaria { get; set; }
        public string ParametroDescontoIssqn { get; set; }

        public virtual ICollection<DetalhesReducaoZ> DetalhesReducaoZ { get; set; }
        public virtual Ecf IdEcfNavigation { get; set; }
    }
}
