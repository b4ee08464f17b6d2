/*
 * Holds one TipoRegistroImportacao row and the RegistroImportacao rows that refer to it, with that
 * set started empty so entries can be added right away.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoRegistroImportacao
    {
        public TipoRegistroImportacao()
        {
            RegistroImportacao = new HashSet<RegistroImportacao>();
        }

        public int IdTipoRegistroImportacao { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<RegistroImportacao> RegistroImportacao { get; set; }
    }
}
