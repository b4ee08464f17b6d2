/*
 * Document row recorded for an Ecf, with its Coo, Gnf, Grg, Cdc and optional Ccf counters and
 * dates. IdEcf is a non-nullable int, so the link to Ecf is required.
 */
using System;

namespace QuateRel.Models
{
    public partial class DocumentosEmitidosEcf
    {
        public DocumentosEmitidosEcf()
        {
        }

        public int IdDocumentosEmitidosEcf { get; set; }
        public int IdEcf { get; set; }
        public int Coo { get; set; }
        public int Gnf { get; set; }
        public int Grg { get; set; }
        public int Cdc { get; set; }
        public string Denominacao { get; set; }
        public DateTime DataFinalEmissao { get; set; }
        public string Idu { get; set; }
        public int? Ccf { get; set; }

        public virtual Ecf IdEcfNavigation { get; set; }
        public DateTime? DataMovimento { get; set; }
    }
}
