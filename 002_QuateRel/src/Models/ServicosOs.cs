/*
 * Catalogue entity for a service with a description and a required Valor. It keeps two sets,
 * started empty, of the ServicosOrdemServico and ServicosOrdemServicoGenerica lines that use it.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class ServicosOs
    {
        public ServicosOs()
        {
            ServicosOrdemServico = new HashSet<ServicosOrdemServico>();
            ServicosOrdemServicoGenerica = new HashSet<ServicosOrdemServicoGenerica>();
        }

        public int IdServicosOs { get; set; }
        public string Descricao { get; set; }
        public decimal Valor { get; set; }

        public virtual ICollection<ServicosOrdemServico> ServicosOrdemServico { get; set; }
        public virtual ICollection<ServicosOrdemServicoGenerica> ServicosOrdemServicoGenerica { get; set; }
    }
}
