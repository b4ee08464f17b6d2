using System;

namespace QuateRel.Models
{
    /// <summary>
    /// Customer row that shares its key with a person record through the navigation.
    /// </summary>
    public class Clientes
    {
        public int IdClientes { get; set; }
        public DateTime? DataUltUpdate { get; set; }

        public virtual Pessoa IdClientesNavigation { get; set; }
    }
}
