using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A file row with an id, three text fields and a nullable bool, Stsincronizado, beside the
    /// text Sincronizado.
    /// </summary>
    public class ArquivosAppFiles
    {
        public int IdarquivosAppFiles { get; set; }
        public string Flag { get; set; }
        public string Recebido { get; set; }
        public string Sincronizado { get; set; }
        public bool? Stsincronizado { get; set; }
    }
}
