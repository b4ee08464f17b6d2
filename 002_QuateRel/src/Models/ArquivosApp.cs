using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A file row with an id, two text fields and a nullable sync flag.
    /// </summary>
    public class ArquivosApp
    {
        public int Idarquivo { get; set; }
        public string Flag { get; set; }
        public string Sincronizado { get; set; }
        public bool? Stsincronizado { get; set; }
    }
}
