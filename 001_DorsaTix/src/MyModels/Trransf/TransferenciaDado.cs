/*
 * Summary of one transfer from an origem to a destino: opening date, a nullable closing date,
 * situation text and colour, total, cost, a finalizada flag and notes.
 */
using System;

namespace DorsaTix.MyModels.Trransf
{
    public class TransferenciaDado
    {
        public long id { get; set; }

        public DateTime dataAbertura { get; set; }

        public DateTime? dataFechamento { get; set; }

        public string situacao { get; set; }

        public string corSituacao { get; set; }

        public decimal total { get; set; }

        public decimal custo { get; set; }

        public bool finalizada { get; set; }

        public string origem { get; set; }

        public string destino { get; set; }

        public string obs { get; set; }
    }
}
