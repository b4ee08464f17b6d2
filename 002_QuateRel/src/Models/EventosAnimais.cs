/*
 * One event for an Animais row, required through IdAnimais. Removido is only a flag, so a removed
 * event stays a stored row. DataEvento and Data are two separate nullable dates.
 */
using System;

namespace QuateRel.Models
{
    public class EventosAnimais
    {
        public int IdEventosAnimais { get; set; }
        public DateTime? DataEvento { get; set; }
        public int? IdTipoEventosAnimais { get; set; }
        public string Descricao { get; set; }
        public string Obs { get; set; }
        public bool Avisar { get; set; }
        public bool Concluido { get; set; }
        public string Usuario { get; set; }
        public int IdAnimais { get; set; }
        public bool Removido { get; set; }

        public virtual Animais IdAnimaisNavigation { get; set; }
        public DateTime? Data { get; set; }
    }
}
