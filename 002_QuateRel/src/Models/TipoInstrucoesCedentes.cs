/*
 * Holds one TipoInstrucoesCedentes row linked to a Bancos row by IdBancos, with int Codigo and
 * ValDias.
 */
using System.Collections.Generic;
namespace QuateRel.Models
{
    public partial class TipoInstrucoesCedentes
    {
        public int IdTipoInstrucoesCedentes { get; set; }
        public int IdBancos { get; set; }
        public int Codigo { get; set; }
        public string Descricao { get; set; }
        public int ValDias { get; set; }

        public virtual Bancos IdBancosNavigation { get; set; }
        /// <summary>
        /// No constructor sets this collection, so it is null on a new instance until a caller
        /// assigns one.
        /// </summary>
        public virtual ICollection<CedentesInstrucoes> CedentesInstrucoes { get; set; }
    }
}
