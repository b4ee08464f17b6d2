/*
 * Status lookup for ContasPagar with a description, colours and a NaoContabilizar flag, holding
 * the ContasPagar rows that use it.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class StatusContasPagar
    {
        public StatusContasPagar()
        {
            ContasPagar = new HashSet<ContasPagar>();
        }

        /// <summary>
        /// The key is a short, so ids range from -32768 to 32767.
        /// </summary>
        public short IdStatusContasPagar { get; set; }
        public string Descricao { get; set; }
        public string CodFonte { get; set; }
        public string CorFundo { get; set; }
        public bool NaoContabilizar { get; set; }

        public virtual ICollection<ContasPagar> ContasPagar { get; set; }
    }
}
