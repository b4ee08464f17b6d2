/*
 * Grouping record with Descricao and two colour strings. Its FormaPagamento collection starts
 * empty and holds the entries that point back through IdGrupoFormaPagamento.
 */
using QuateRel.Models;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class GrupoFormaPagamento
    {
        public GrupoFormaPagamento()
        {
            FormaPagamento = new HashSet<FormaPagamento>();
        }

        public int IdGrupoFormaPagamento { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<FormaPagamento> FormaPagamento { get; set; }
    }
}
