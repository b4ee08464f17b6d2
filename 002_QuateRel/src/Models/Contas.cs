/*
 * Defines one recurring Contas entry: a Recorrencia kind, a reference value, seven weekday flags,
 * start and optional end dates, group, specification and name links, a Cancelado flag, an optional
 * Pessoa and Funcionarios, and the ContasPagar rows that point to it, followed by client,
 * supplier, tax and login fields.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Contas
    {
        public Contas()
        {
            ContasPagar = new HashSet<ContasPagar>();
        }

        /// <summary>
        /// IdRecorrencia is a byte, so it holds only 0 to 255. IdGrupoContas, IdEspecificacaoContas
        /// and IdNomeContas are shorts limited to -32768 to 32767; for example, an unchecked
        /// (short)40000 becomes -25536.
        /// </summary>
        public byte IdRecorrencia { get; set; }
        public decimal ValorReferencia { get; set; }
        /// <summary>
        /// Each weekday has its own bool; nothing in this class checks that at least one is set or
        /// that DataFim comes after DataInicio.
        /// </summary>
        public bool Domingo { get; set; }
        public bool Segunda { get; set; }
        public bool Terca { get; set; }
        public bool Quarta { get; set; }
        public bool Quinta { get; set; }
        public bool Sexta { get; set; }
        public bool Sabado { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
        public string Observacao { get; set; }
        public int? IdFuncionarios { get; set; }
        public int IdContas { get; set; }
        public DateTime DataCadastro { get; set; }
        public short IdGrupoContas { get; set; }
        public short IdEspecificacaoContas { get; set; }
        public short IdNomeContas { get; set; }
        public bool Cancelado { get; set; }
        public int? IdPessoa { get; set; }

        public virtual ICollection<ContasPagar> ContasPagar { get; set; }
        public virtual EspecificacaoContas IdEspecificacaoContasNavigation { get; set; }
        public virtual Funcionarios IdFuncionariosNavigation { get; set; }
        public virtual GrupoContas IdGrupoContasNavigation { get; set; }
        public virtual NomeContas IdNomeContasNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
        public virtual Recorrencia IdRecorrenciaNavigation { get; set; }
        public int? CodigoCliente { get; set; }
        public int? CodigoFornecedor { get; set; }
        public decimal? AliquotaIss { get; set; }
        public string EspecieDocumento { get; set; }
        public string InscrMunicipal { get; set; }
        public string InscrSubstTributario { get; set; }
        public string LoginNfe { get; set; }
        public string LoginNfse { get; set; }
        public string Ncm { get; set; }
        public string SenhaNfe { get; set; }
        public string SenhaNfse { get; set; }
        public string Tel { get; set; }
    }
}
