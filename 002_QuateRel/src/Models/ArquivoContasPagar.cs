using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// Links a stored file text to an optional ContasPagar row through IdContasPagar and its
    /// navigation.
    /// </summary>
    public class ArquivoContasPagar
    {
        public int IdarquivoContasPagar { get; set; }
        public string ArquivoEcontasPagar { get; set; }
        public int? IdContasPagar { get; set; }

        public virtual ContasPagar IdContasPagarNavigation { get; set; }
    }
}
