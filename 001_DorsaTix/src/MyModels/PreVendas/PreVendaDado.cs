/*
 * Summary of one pre-venda: date, situation text with its colour, total, discount, surcharge,
 * client, seller, reference and notes. It keeps situacao as well as status and idStatus; this
 * class does not link them.
 */
using System;

namespace DorsaTix.MyModels.PreVendas
{
    public class PreVendaDado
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

        public string referencia { get; set; }

        public string obs { get; set; }

        public string status { get; set; }

        public int idStatus { get; set; }
    }
}
