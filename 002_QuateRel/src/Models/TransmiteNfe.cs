/*
 * Holds one TransmiteNfe row tied to an Nfe by IdNfe. It carries reception and processing results
 * (dates, status codes and texts, Recibo, Protocolo, CodigoSefaz and MensagemSefaz), optional
 * event fields and timing counts, with ArquivosXml and Dfe sets started empty.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TransmiteNfe
    {
        public TransmiteNfe()
        {
            ArquivosXml = new HashSet<ArquivosXml>();
            Dfe = new HashSet<Dfe>();
        }

        /// <summary>
        /// Every field other than IdTransmiteNfe and IdNfe is nullable or a string, so on a new
        /// instance unset values read null while those two read 0.
        /// </summary>
        public string VersaoAppServidor { get; set; }
        public DateTime? DataRecebimento { get; set; }
        /// <summary>
        /// StatusRecebimento and StatusProcessamento are nullable ints, so null (no status stored)
        /// is distinct from a status of 0.
        /// </summary>
        public int? StatusRecebimento { get; set; }
        public string DescricaoStatusRecebimento { get; set; }
        public string UfAtendeu { get; set; }
        public string Recibo { get; set; }
        public int? TempoMedio { get; set; }
        public DateTime? DataProcessamento { get; set; }
        public int? StatusProcessamento { get; set; }
        public string DescricaoStatusProcessamento { get; set; }
        public string Protocolo { get; set; }
        public int? CodigoSefaz { get; set; }
        public string MensagemSefaz { get; set; }
        public int IdTransmiteNfe { get; set; }
        public int IdNfe { get; set; }
        /// <summary>
        /// The event fields from IdEvento to XmlEvento are independent of the reception and
        /// processing fields, and this class requires neither group to be filled.
        /// </summary>
        public string IdEvento { get; set; }
        public string OrgaoEvento { get; set; }
        public string DocAutorEvento { get; set; }
        public int? NSeqEvento { get; set; }
        public string VersaoEvento { get; set; }
        public string DescricaoEvento { get; set; }
        public string DescricaoPedido { get; set; }
        public DateTime? DhEvento { get; set; }
        public string IdLote { get; set; }
        public string EmailDestinatarioEvento { get; set; }
        public string TipoEvento { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public string XmlEvento { get; set; }
        public string Descricao { get; set; }
        public int? TempoTransmissao { get; set; }
        public int? TempoConsulta { get; set; }

        public virtual ICollection<ArquivosXml> ArquivosXml { get; set; }
        public virtual ICollection<Dfe> Dfe { get; set; }
        public virtual Nfe IdNfeNavigation { get; set; }
    }
}
