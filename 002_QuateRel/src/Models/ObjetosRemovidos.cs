/*
 * Records a removed object as serialized text spread over up to four string fields. It also stores
 * its type name, the user, an int id and a string id for the removed object, and the removal date
 * and time as separate nullable values. It has no navigation properties.
 */
using System;

namespace QuateRel.Models
{
    public class ObjetosRemovidos
    {
        public int IdObjetosRemovidos { get; set; }
        public string Tipo { get; set; }
        public string ObjSerializado { get; set; }
        public DateTime? DataRemocao { get; set; }
        public string Usuario { get; set; }
        public int? IdObj { get; set; }
        public string IduObj { get; set; }
        public string ObjSerializado2 { get; set; }
        public string ObjSerializado3 { get; set; }
        public string ObjSerializado4 { get; set; }
        public TimeSpan? HoraRemocao { get; set; }
    }
}
