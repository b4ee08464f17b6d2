/*
 * Catalog entry with a code, a description and a decimal value, holding the OrdemServicoGenerica
 * rows linked to it. The constructor starts that set empty so rows can be added directly.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class ObjetosProd
    {
        public ObjetosProd()
        {
            OrdemServicoGenerica = new HashSet<OrdemServicoGenerica>();
        }

        public int IdObjetosProd { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal Valor { get; set; }

        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenerica { get; set; }
    }
}
