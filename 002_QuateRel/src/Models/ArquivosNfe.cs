using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// Keeps two file texts and two byte arrays, the second of each for a cancellation, plus a key
    /// text and an optional link to an Nfe row through Idnota.
    /// </summary>
    public class ArquivosNfe
    {
        public int Idarquivo { get; set; }
        public string Arquivo { get; set; }
        public string Arquivocancelamento { get; set; }
        public string Chave { get; set; }
        public byte[] Files { get; set; }
        public byte[] FilesCanc { get; set; }
        public int? Idnota { get; set; }

        public virtual Nfe IdnotaNavigation { get; set; }
    }
}
