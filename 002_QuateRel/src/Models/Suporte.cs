using System;

namespace QuateRel.Models
{
    /// <summary>
    /// A support record with optional start and end dates; Pessoa is plain text, not a link.
    /// </summary>
    public class Suporte
    {
        public int IdSuporte { get; set; }
        public DateTime? DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
        public string Forma { get; set; }
        public string Descricao { get; set; }
        public string Pessoa { get; set; }
        public bool Ativo { get; set; }
    }
}
