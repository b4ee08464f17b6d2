/*
 * Adds Crc, an optional CnpjEmpresa held as a long and an update date to a Pessoa; because it is a
 * number, any leading zeros are dropped.
 */
using System;

namespace QuateRel.Models
{
    public class Contador
    {
        public int IdContador { get; set; }
        public string Crc { get; set; }
        public long? CnpjEmpresa { get; set; }
        public DateTime? DataUltUpdate { get; set; }

        public virtual Pessoa IdContadorNavigation { get; set; }
    }
}
