/*
 * Holds one TransmiteAuditoriaExterna row for an AuditoriaExterna: when it was sent, by which
 * Usuario, an Ok flag with Resultado and CorResultado strings, and the PedidosAuditoriaExterna
 * rows started empty.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TransmiteAuditoriaExterna
    {
        public TransmiteAuditoriaExterna()
        {
            PedidosAuditoriaExterna = new HashSet<PedidosAuditoriaExterna>();
        }

        public int IdTransmiteAuditoriaExterna { get; set; }
        public int IdAuditoriaExterna { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so a new instance holds DateTime.MinValue until set.
        /// </summary>
        public DateTime DataTransmissao { get; set; }
        public string Usuario { get; set; }
        public bool Ok { get; set; }
        public string Resultado { get; set; }
        public string CorResultado { get; set; }

        public virtual ICollection<PedidosAuditoriaExterna> PedidosAuditoriaExterna { get; set; }
        public virtual AuditoriaExterna IdAuditoriaExternaNavigation { get; set; }
    }
}
