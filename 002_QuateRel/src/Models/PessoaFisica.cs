/*
 * Holds the individual-person details of a Pessoa, whose key IdPessoaFisica also leads back to
 * that Pessoa through IdPessoaFisicaNavigation.
 */
using System;

namespace QuateRel.Models
{
    public partial class PessoaFisica
    {
        public int IdPessoaFisica { get; set; }
        /// <summary>
        /// Cpf is a long, so a CPF that starts with 0 has fewer than 11 digits stored and must be
        /// left-padded for display.
        /// </summary>
        public long Cpf { get; set; }
        public long? Rg { get; set; }
        public string TipoRg { get; set; }
        public int? CodigoSexo { get; set; }
        public DateTime? DataNascimento { get; set; }
        public int? CodigoEstadoCivil { get; set; }
        public DateTime? DataUltUpdate { get; set; }
        /// <summary>
        /// This class does not derive DiaNascimento and MesNascimento from DataNascimento.
        /// </summary>
        public int? DiaNascimento { get; set; }
        public int? MesNascimento { get; set; }

        public virtual EstadoCivil CodigoEstadoCivilNavigation { get; set; }
        public virtual Sexo CodigoSexoNavigation { get; set; }
        public virtual Pessoa IdPessoaFisicaNavigation { get; set; }
    }
}
