/*
 * Holds one TransmiteRps row for an Rps: the XmlLote text, an optional DataRecebimento, a
 * Protocolo, and a string Id kept apart from the int key.
 */
using System;

namespace QuateRel.Models
{
    public partial class TransmiteRps
    {
        public int IdTransmiteRps { get; set; }
        public string Id { get; set; }
        public string XmlLote { get; set; }
        public DateTime? DataRecebimento { get; set; }
        public string Protocolo { get; set; }
        public int IdRps { get; set; }

        public virtual Rps IdRpsNavigation { get; set; }
    }
}
