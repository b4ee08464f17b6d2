/*
 * Names a tax regime by code, name and description, with sets of Nfe and Pessoa records that
 * reference it, both started empty; Idregtri is a separate int beside CodigoRegimeTributario.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class RegimeTributario
    {
        public RegimeTributario()
        {
            this.Nfe = new HashSet<Nfe>();
            this.Pessoa = new HashSet<Pessoa>();
        }

        public int CodigoRegimeTributario { get; set; }
        public string Nome { get; set; }

        public virtual ICollection<Nfe> Nfe { get; set; }
        public virtual ICollection<Pessoa> Pessoa { get; set; }
        public int Idregtri { get; set; }
        public string Descricao { get; set; }
    }
}
