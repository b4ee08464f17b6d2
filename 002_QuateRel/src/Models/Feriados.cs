/*
 * Dia and Mes are bytes, while Ano and Data are optional. Nothing checks ranges, so Dia 31 with
 * Mes 2 can be stored.
 */
using System;
namespace QuateRel.Models
{
    public class Feriados
    {
        public int IdFeriados { get; set; }
        public string Descricao { get; set; }
        public byte Dia { get; set; }
        public byte Mes { get; set; }
        public short? Ano { get; set; }
        public DateTime? Data { get; set; }
    }
}
