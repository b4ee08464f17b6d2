/*
 * Id and text record whose Contas collection the constructor creates empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class GrupoContas
    {
        public GrupoContas()
        {
            Contas = new HashSet<Contas>();
        }

        /// <summary>
        /// IdGrupoContas is a short, with a range of -32768 to 32767, narrower than the int ids
        /// elsewhere.
        /// </summary>
        public short IdGrupoContas { get; set; }
        public string Descricao { get; set; }
        public string CodFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<Contas> Contas { get; set; }
    }
}
