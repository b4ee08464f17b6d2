/*
 * Stores an image of a Pessoa in two byte arrays plus a path. Padrao is a bool?, so null is a
 * state separate from false.
 */
namespace QuateRel.Models
{
    public partial class PessoaImagens
    {
        public int IdPessoaImagens { get; set; }
        public byte[] Imagem { get; set; }
        public int IdPessoa { get; set; }
        public string Descricao { get; set; }
        public byte[] ImagemPeq { get; set; }
        public bool? Padrao { get; set; }
        public string PathFisico { get; set; }

        public virtual Pessoa IdPessoaNavigation { get; set; }
    }
}
