/*
 * Named group with font and background colour strings. Its EspecificaProdutos collection starts
 * empty and gathers the rows whose nullable IdEspecificaGruposProd points here.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class EspecificaGruposProd
    {
        public EspecificaGruposProd()
        {
            EspecificaProdutos = new HashSet<EspecificaProdutos>();
        }

        public int IdEspecificaGruposProd { get; set; }
        public string Nome { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<EspecificaProdutos> EspecificaProdutos { get; set; }
    }
}
