/*
 * Records one change entry with a description, the changes text and a user name. IdPessoa and
 * DataMudanca are nullable, so an entry can lack either one.
 */
using System;

namespace QuateRel.Models
{
    public partial class PessoaHistMudanca
    {
        public int IdPessoaHistMudanca { get; set; }
        public int? IdPessoa { get; set; }
        public string Descricao { get; set; }
        public DateTime? DataMudanca { get; set; }
        public string Mudancas { get; set; }
        public string Usuario { get; set; }

        public virtual Pessoa IdPessoaNavigation { get; set; }
    }
}
