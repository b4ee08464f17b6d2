/*
 * Entry record for a Pessoa. DataEntrada is required, while DataSaida and UsuarioSaida can stay
 * empty.
 */
using System;

namespace QuateRel.Models
{
    public partial class FrequenciaPessoa
    {
        public int IdFrequenciaPessoa { get; set; }
        public int IdPessoa { get; set; }
        public string UsuarioEntrada { get; set; }
        public string UsuarioSaida { get; set; }
        public DateTime DataEntrada { get; set; }
        public DateTime? DataSaida { get; set; }
        public string Restricao { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// EntradaManual and SaidaManual are bool? with three states. Validada, ParaTreinar, Func
        /// and Forcado are plain bools that start as false.
        /// </summary>
        public bool? EntradaManual { get; set; }
        public bool? SaidaManual { get; set; }
        public bool Validada { get; set; }
        public bool ParaTreinar { get; set; }
        public bool Func { get; set; }
        public bool Forcado { get; set; }

        public virtual Pessoa IdPessoaNavigation { get; set; }
    }
}
