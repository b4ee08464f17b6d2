/*
 * Links a person to a generic service order, with notes, two boolean flags, an optional percentage
 * and references to both related objects.
 */
namespace QuateRel.Models
{
    public class PessoasOrdemServicoGenerica
    {
        public int IdPessoasOrdemServicoGenerica { get; set; }
        public int IdPessoa { get; set; }
        public string Obs { get; set; }
        public int IdOrdemServicoGenerica { get; set; }
        public bool NaoParticipou { get; set; }
        public string Nome { get; set; }
        public string Setor { get; set; }
        public string Usuario { get; set; }
        /// <summary>
        /// Nullable, so a row can hold no percentage at all.
        /// </summary>
        public decimal? Percentual { get; set; }
        public bool Auto { get; set; }

        /// <summary>
        /// Virtual, so a subclass can override these references.
        /// </summary>
        public virtual OrdemServicoGenerica IdOrdemServicoGenericaNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
    }
}
