/*
 * Holds one Transportadoras row whose IdTransportadorasNavigation points to a Pessoa, with an
 * optional Ipi link to SituacaoTributariaIpi.
 */
using System;

namespace QuateRel.Models
{
    public partial class Transportadoras
    {
        public int IdTransportadoras { get; set; }
        public DateTime? DataUltUpdate { get; set; }

        public virtual Pessoa IdTransportadorasNavigation { get; set; }
        public int? Ipi { get; set; }
        public virtual SituacaoTributariaIpi IpiNavigation { get; set; }
    }
}
