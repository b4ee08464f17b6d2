/*
 * Holds one TipoOs row with Exibir, Sigla and Descricao strings, Ativo and Garantia flags, an int
 * Prazo, and OrdemServico and OrdemServicoGenerica sets started empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoOs
    {
        public TipoOs()
        {
            OrdemServico = new HashSet<OrdemServico>();
            OrdemServicoGenerica = new HashSet<OrdemServicoGenerica>();
        }

        public int IdTipoOs { get; set; }
        public string Descricao { get; set; }
        public string Exibir { get; set; }
        public bool Ativo { get; set; }
        public bool Garantia { get; set; }
        /// <summary>
        /// Non-nullable int, so a new instance reads 0 until set.
        /// </summary>
        public int Prazo { get; set; }

        public virtual ICollection<OrdemServico> OrdemServico { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenerica { get; set; }
        public string Sigla { get; set; }
    }
}
