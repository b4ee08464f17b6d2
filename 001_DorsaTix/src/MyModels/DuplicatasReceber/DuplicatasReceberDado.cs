/*
 * Plain record with no logic; dataPagamento is nullable while dataVencimento is not. total, juros
 * and pago are stored separately, so nothing here derives one from the others.
 */
using System;

namespace DorsaTix.MyModels.DuplicatasReceber
{
    public class DuplicatasReceberDado
    {
        public long id { get; set; }
        public DateTime dataVencimento { get; set; }
        public DateTime? dataPagamento { get; set; }
        public string status { get; set; }
        public string corStatus { get; set; }
        public bool naoContabilizar { get; set; }
        public bool acaoPagar { get; set; }
        public decimal total { get; set; }
        public string referencia { get; set; }
        public string numero { get; set; }
        public string obs { get; set; }
        public string cliente { get; set; }
        public decimal juros { get; set; }
        public decimal pago { get; set; }
    }
}
