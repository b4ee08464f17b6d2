/*
 * Holds one TipoErroAlerta row with Descricao, Nome and Tamanho strings and the LogErrosAlertas
 * rows that refer to it, started as an empty set.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoErroAlerta
    {
        public TipoErroAlerta()
        {
            LogErrosAlertas = new HashSet<LogErrosAlertas>();
        }

        public int IdTipoErroAlerta { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<LogErrosAlertas> LogErrosAlertas { get; set; }
        public string Nome { get; set; }
        public string Tamanho { get; set; }
    }
}
