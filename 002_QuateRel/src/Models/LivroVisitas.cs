/*
 * Stores one visit-book entry: the visitor's name and contact details, a visited flag with its
 * result, and an optional link to a Pessoa.
 */
using System;

namespace QuateRel.Models
{
    public partial class LivroVisitas
    {
        public int IdLivroVisitas { get; set; }
        public DateTime? DataVisita { get; set; }
        public string Nome { get; set; }
        public string Telefone { get; set; }
        public string Endereco { get; set; }
        public bool Visitado { get; set; }
        public int? IdPessoa { get; set; }
        public string Resultado { get; set; }
        public DateTime? HoraVisita { get; set; }
        public string Email { get; set; }

        public virtual Pessoa IdPessoaNavigation { get; set; }
        /// <summary>
        /// Date and time appear twice: HoraVisita is a DateTime? while HoraVisitante is a
        /// TimeSpan?, so the two time fields are not interchangeable.
        /// </summary>
        public DateTime? DataVisitante { get; set; }
        public string Destino { get; set; }
        public TimeSpan? HoraVisitante { get; set; }
    }
}
