/*
 * Status lookup shared by DuplicatasNfe and DuplicatasRecebimento, with a description, colours and
 * two flags, NaoContabilizar and AcaoPagar.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class StatusDuplicata
    {
        public StatusDuplicata()
        {
            DuplicatasNfe = new HashSet<DuplicatasNfe>();
            DuplicatasRecebimento = new HashSet<DuplicatasRecebimento>();
        }

        /// <summary>
        /// The key is a byte, so only 256 ids fit, from 0 to 255. A value such as 300 cannot be
        /// stored in this type.
        /// </summary>
        public byte IdStatusDuplicata { get; set; }
        public string Descricao { get; set; }
        public string CodFonte { get; set; }
        public string CorFundo { get; set; }
        public bool NaoContabilizar { get; set; }
        public bool AcaoPagar { get; set; }

        public virtual ICollection<DuplicatasNfe> DuplicatasNfe { get; set; }
        public virtual ICollection<DuplicatasRecebimento> DuplicatasRecebimento { get; set; }
    }
}
