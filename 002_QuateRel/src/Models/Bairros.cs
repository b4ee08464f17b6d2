using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A row of an id, a name and a required decimal Taxa1.
    /// </summary>
    public class Bairros
    {
        public int Idbairro { get; set; }
        public string Nome { get; set; }
        public decimal Taxa1 { get; set; }
    }
}
