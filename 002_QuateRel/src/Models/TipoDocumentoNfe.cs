/*
 * Holds one TipoDocumentoNfe row: Descricao plus Codigo, GrupoTipoDocumento, Modelo, TipoDocumento
 * and TipoOperacao strings, with NaturezaOperacaoNfe and Nfe sets started empty in the
 * constructor.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoDocumentoNfe
    {
        public TipoDocumentoNfe()
        {
            NaturezaOperacaoNfe = new HashSet<NaturezaOperacaoNfe>();
            Nfe = new HashSet<Nfe>();
        }

        public int IdTipoDocumentoNfe { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<NaturezaOperacaoNfe> NaturezaOperacaoNfe { get; set; }
        public virtual ICollection<Nfe> Nfe { get; set; }
        /// <summary>
        /// These string fields are null on a new instance, because the constructor sets only the
        /// two collections.
        /// </summary>
        public string Codigo { get; set; }
        public string GrupoTipoDocumento { get; set; }
        public string Modelo { get; set; }
        public string TipoDocumento { get; set; }
        public string TipoOperacao { get; set; }
    }
}
