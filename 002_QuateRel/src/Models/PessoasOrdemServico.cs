/*
 * Ties a Pessoa to an OrdemServico, adding a note, name, sector and user text, a nullable
 * Percentual and several bool flags.
 */
namespace QuateRel.Models
{
    public partial class PessoasOrdemServico
    {
        public int IdPessoasOrdemServico { get; set; }
        public int IdPessoa { get; set; }
        public string Obs { get; set; }
        public int IdOrdemServico { get; set; }
        public bool NaoParticipou { get; set; }
        public string Nome { get; set; }
        public string Setor { get; set; }
        public string Usuario { get; set; }
        /// <summary>
        /// Because Percentual is nullable, a share that was never given is distinct from a share of
        /// 0.
        /// </summary>
        public decimal? Percentual { get; set; }
        public bool Auto { get; set; }
        public bool SendSms { get; set; }
        public bool SendEmail { get; set; }

        public virtual OrdemServico IdOrdemServicoNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
    }
}
