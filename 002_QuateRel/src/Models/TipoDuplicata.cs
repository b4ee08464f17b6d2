/*
 * Holds one TipoDuplicata row with color strings, a Perfil string and three flags, plus the
 * DuplicatasNfe and DuplicatasRecebimento rows that refer to it, both started empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoDuplicata
    {
        public TipoDuplicata()
        {
            DuplicatasNfe = new HashSet<DuplicatasNfe>();
            DuplicatasRecebimento = new HashSet<DuplicatasRecebimento>();
        }

        public int IdTipoDuplicata { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public string Perfil { get; set; }
        /// <summary>
        /// SemClassificacao, Variavel and Fixa are independent bools, all false on a new instance,
        /// and this class does not tie them to one another.
        /// </summary>
        public bool SemClassificacao { get; set; }
        public bool Variavel { get; set; }
        public bool Fixa { get; set; }

        public virtual ICollection<DuplicatasNfe> DuplicatasNfe { get; set; }
        public virtual ICollection<DuplicatasRecebimento> DuplicatasRecebimento { get; set; }
    }
}
