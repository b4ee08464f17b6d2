/*
 * Stores one error or alert entry: its type, time, message, details, URI, stack trace, host names,
 * origin and a handled flag, with an optional Pessoa.
 */
using System;

namespace QuateRel.Models
{
    public partial class LogErrosAlertas
    {
        public int IdLogErrosAlertas { get; set; }
        public int? IdPessoa { get; set; }
        public DateTime Data { get; set; }
        public int IdTipoErroAlerta { get; set; }
        public string Erro { get; set; }
        public string Detalhes { get; set; }
        public string Uri { get; set; }
        public string StackTrace { get; set; }
        public string RequestHost { get; set; }
        public string HostName { get; set; }
        public bool Tratado { get; set; }
        /// <summary>
        /// Here Id1 and Id2 are plain nullable ints with no reference properties, unlike in
        /// LogAtividades.
        /// </summary>
        public int? Id1 { get; set; }
        public int? Id2 { get; set; }

        public virtual Pessoa IdPessoaNavigation { get; set; }
        public virtual TipoErroAlerta IdTipoErroAlertaNavigation { get; set; }
        public string Origem { get; set; }
    }
}
