using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Bairros
    {
        public int Idbairro { get; set; }
    }
}
