using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A row with text Codigo and Nome; because Codigo is a string, a code such as "001" keeps its
    /// leading zeros. EspecieDocumentoCedentes and TipoInstrucoesCedentes rows refer to it in
    /// collections that start empty.
    /// </summary>
    public class Bancos
    {
        public Bancos()
        {
            EspecieDocumentoCedentes = new HashSet<EspecieDocumentoCedentes>();
            TipoInstrucoesCedentes = new HashSet<TipoInstrucoesCedentes>();
        }

        public int Idbanco { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }

        public virtual ICollection<EspecieDocumentoCedentes> EspecieDocumentoCedentes { get; set; }
        public virtual ICollection<TipoInstrucoesCedentes> TipoInstrucoesCedentes { get; set; }
    }
}
