/*
 * Holds one Transacao row: a string key, Descricao and an optional UltimoEvento time.
 */
using System;
namespace QuateRel.Models
{
    public partial class Transacao
    {
        public string IdTransacao { get; set; }
        public string Descricao { get; set; }
        public DateTime? UltimoEvento { get; set; }
    }
}
