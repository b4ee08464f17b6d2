/*
 * Groups a multi-transfer with its item lines and note item lines, both started as empty sets. It
 * also records generation, print, approval and Baixa dates.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class MultiTransf
    {
        public MultiTransf()
        {
            ItensMultiTransf = new HashSet<ItensMultiTransf>();
            ItensNotaMultiTransf = new HashSet<ItensNotaMultiTransf>();
        }

        public int IdMultiTransf { get; set; }
        public DateTime? DataGeracao { get; set; }
        public DateTime? DataImpresso { get; set; }
        public string UsuarioImprimiu { get; set; }
        /// <summary>
        /// NaoAlterarPrecoDestino is only stored here, and this class applies it to nothing.
        /// </summary>
        public bool NaoAlterarPrecoDestino { get; set; }

        public virtual ICollection<ItensMultiTransf> ItensMultiTransf { get; set; }
        public virtual ICollection<ItensNotaMultiTransf> ItensNotaMultiTransf { get; set; }
        /// <summary>
        /// Aprovacao and DataBaixa are nullable, so null means no date has been recorded for that
        /// step, while Baixa is a separate string.
        /// </summary>
        public DateTime? Aprovacao { get; set; }
        public string Baixa { get; set; }
        public DateTime? DataBaixa { get; set; }
    }
}
