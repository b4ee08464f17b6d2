/*
 * Plain record with no logic; finalizada and importada are separate flags, and total, desconto,
 * outrasDesp and frete are stored apart, so nothing here adds them up. serie and numero are ints
 * while id is a long.
 */
using System;

namespace DorsaTix.MyModels.Nota
{
    public class NotaDado
    {
        public long id { get; set; }
        public DateTime dataEmissao { get; set; }
        public string status { get; set; }
        public string corStatus { get; set; }
        public decimal total { get; set; }
        public decimal desconto { get; set; }
        public decimal outrasDesp { get; set; }
        public decimal frete { get; set; }
        public string destinatario { get; set; }
        public string emitente { get; set; }
        public bool finalizada { get; set; }
        public string chave { get; set; }
        public string natureza { get; set; }
        public string modelo { get; set; }
        public int serie { get; set; }
        public int numero { get; set; }
        public bool importada { get; set; }
    }
}
