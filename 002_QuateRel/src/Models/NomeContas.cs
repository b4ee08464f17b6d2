/*
 * Names a kind of account by a short key and a description, and holds the Contas rows linked to it
 * in a set that starts empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class NomeContas
    {
        public NomeContas()
        {
            Contas = new HashSet<Contas>();
        }

        public short IdNomeContas { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<Contas> Contas { get; set; }
    }
}
