/*
 * Plain record with no logic; id is a long, and total, desconto and acrescimo are stored apart, so
 * nothing here derives total from the others.
 */
using System;

namespace DorsaTix.MyModels.Orcamentos
{
    public class OrcamentoDado
    {
        public long id { get; set; }
        public DateTime data { get; set; }
        public string situacao { get; set; }
        public string corSituacao { get; set; }
        public decimal total { get; set; }
        public decimal desconto { get; set; }
        public decimal acrescimo { get; set; }
        public string cliente { get; set; }
        public string vendedor { get; set; }
        public string tipo { get; set; }
        public string obs { get; set; }
    }
}
