/*
 * Plain record with no logic. dataPagamento is nullable and stays null until a date is set, while
 * dataVencimento always holds a value (DateTime.MinValue if never assigned); id is a long.
 */
using System;

namespace DorsaTix.MyModels.DuplicatasPagar
{
    public class DuplicatasPagarDado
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
        public string localPag { get; set; }
        public string obs { get; set; }
        public string numero { get; set; }
        public string forn { get; set; }
    }
}
