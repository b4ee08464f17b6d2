using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// Holds XML texts and a byte array, with optional links to a TransmiteNfe row and an Nfe row;
    /// IdxmlmonitorLayout is a plain number with no navigation.
    /// </summary>
    public class ArquivosXml
    {
        public int Idxml { get; set; }
        public int? IdxmlmonitorLayout { get; set; }
        public byte[] Mdfes { get; set; }
        public string XmlPermissao { get; set; }
        public string XmlWpLicencas { get; set; }
        public int? IdTransmiteNfe { get; set; }
        public int? IdNfe { get; set; }

        public virtual TransmiteNfe IdTransmiteNfeNavigation { get; set; }
        public virtual Nfe IdNfeNavigation { get; set; }
    }
}
