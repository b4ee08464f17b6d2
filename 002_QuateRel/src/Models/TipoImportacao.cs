/*
 * Holds one TipoImportacao row and the ItensNfe rows that refer to it, with that set started empty
 * in the constructor.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoImportacao
    {
        public TipoImportacao()
        {
            ItensNfe = new HashSet<ItensNfe>();
        }

        public int IdTipoImportacao { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
    }
}
