/*
 * Holds one order entry in an external audit transmission: its code, total, type, invoice model,
 * order date stored both as DateTime and int, transmission time and parent transmission. Nothing
 * here keeps the two date forms in agreement.
 */
using System;

namespace QuateRel.Models
{
    public class PedidosAuditoriaExterna
    {
        public int IdPedidosAuditoriaExterna { get; set; }
        public int IdTransmiteAuditoriaExterna { get; set; }
        public string PedidoCode { get; set; }
        public decimal ValorTotal { get; set; }
        public DateTime DataPedido { get; set; }
        public int DataPedidoInt { get; set; }
        public DateTime DataTransmissao { get; set; }
        public string Tipo { get; set; }

        public virtual TransmiteAuditoriaExterna IdTransmiteAuditoriaExternaNavigation { get; set; }
        public string ModeloFatura { get; set; }
        public string PedidoB { get; set; }
    }
}
