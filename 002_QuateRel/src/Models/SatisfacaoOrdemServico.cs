/*
 * Lookup entity with a description and font and background colours. It is linked to OrdemServico
 * and OrdemServicoGenerica through sets that start empty, and to one optional OrdemServico through
 * IdordemServico.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class SatisfacaoOrdemServico
    {
        public SatisfacaoOrdemServico()
        {
            OrdemServico = new HashSet<OrdemServico>();
            OrdemServicoGenerica = new HashSet<OrdemServicoGenerica>();
        }

        public int IdSatisfacaoOrdemServico { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<OrdemServico> OrdemServico { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenerica { get; set; }
        /// <summary>
        /// This is separate from the OrdemServico collection above. It is a single optional
        /// reference, null when IdordemServico is unset.
        /// </summary>
        public int? IdordemServico { get; set; }
        public virtual OrdemServico IdordemServicoNavigation { get; set; }
    }
}
