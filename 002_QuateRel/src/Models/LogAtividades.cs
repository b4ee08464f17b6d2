/*
 * Records one activity log entry: its required type and date, description, success flag, related
 * sale and pre-sale identifiers, user, and up to three Pessoa references.
 */
using System;

namespace QuateRel.Models
{
    public partial class LogAtividades
    {
        public int IdLogAtividades { get; set; }
        /// <summary>
        /// IdTipoAtividade and Data are both non-nullable, so every entry has a type key and a
        /// date. Data holds DateTime.MinValue if it is never set.
        /// </summary>
        public int IdTipoAtividade { get; set; }
        public DateTime Data { get; set; }
        public int? IdPessoa { get; set; }
        public string Descricao { get; set; }
        public bool Sucesso { get; set; }
        public string Obs { get; set; }
        public string Nome { get; set; }
        public string IduVenda { get; set; }
        public string IduPreVenda { get; set; }
        public string Usuario { get; set; }
        /// <summary>
        /// Like IdPessoa, Id1 and Id2 each have their own Pessoa reference below, so one entry can
        /// point at three different people.
        /// </summary>
        public int? Id1 { get; set; }
        public int? Id2 { get; set; }

        public virtual Pessoa Id1Navigation { get; set; }
        public virtual Pessoa Id2Navigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
        public virtual TipoAtividade IdTipoAtividadeNavigation { get; set; }
        public string Ativ { get; set; }
        public string Cancelado { get; set; }
        public DateTime? Criacao { get; set; }
        public int? Numroper { get; set; }
        public decimal? Valorfin { get; set; }
        public decimal? Valorlido { get; set; }
        public decimal? Valornota { get; set; }
    }
}
