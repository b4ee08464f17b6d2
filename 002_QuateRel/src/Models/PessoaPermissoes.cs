/*
 * Links one Pessoa to one Permissoes row by key, with its own IdPessoaPermissoes key. Duplicate
 * pairs are not prevented here.
 */
namespace QuateRel.Models
{
    public partial class PessoaPermissoes
    {
        public int IdPessoaPermissoes { get; set; }
        public int IdPessoa { get; set; }
        public int IdPermissoes { get; set; }

        public virtual Permissoes IdPermissoesNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
    }
}
