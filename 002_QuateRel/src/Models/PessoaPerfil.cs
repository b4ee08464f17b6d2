/*
 * Links one Pessoa to one Perfil by key, and nothing here stops the same pair from being stored
 * twice.
 */
namespace QuateRel.Models
{
    public partial class PessoaPerfil
    {
        public int IdPessoaPerfil { get; set; }
        public int IdPessoa { get; set; }
        public int IdPerfil { get; set; }

        public virtual Perfil IdPerfilNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
    }
}
