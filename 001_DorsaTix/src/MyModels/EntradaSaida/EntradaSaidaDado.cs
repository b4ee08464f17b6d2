/*
 * Plain record with no logic; dataFinalizada is nullable and stays null until set, and situacao
 * and tipo each sit beside a color string that is assigned on its own.
 */
using System;

namespace DorsaTix.MyModels.EntradaSaida
{
    public class EntradaSaidaDado
    {
        public int id { get; set; }
        public DateTime data { get; set; }
        public DateTime? dataFinalizada { get; set; }
        public string situacao { get; set; }
        public string corSituacao { get; set; }
        public decimal total { get; set; }
        public decimal custo { get; set; }
        public string cliente { get; set; }
        public string vendedor { get; set; }
        public string chaveNota { get; set; }
        public string tipo { get; set; }
        public string corTipo { get; set; }
        public string obs { get; set; }
    }
}
