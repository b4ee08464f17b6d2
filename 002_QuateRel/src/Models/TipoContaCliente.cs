/*
 * Holds one TipoContaCliente row, its CorFonte and CorFundo strings and five collections of
 * dependent rows, each started empty in the constructor. The constants give the three ids so
 * callers can compare IdTipoContaCliente without literal numbers.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoContaCliente
    {
        /// <summary>
        /// Rows of TIPO_CONTA_CLIENTE: 0 leaves the person's account unchanged, 1 credits it, 2
        /// debits it.
        /// </summary>
        public const int SEM_INTERAÇÃO = 0;
        public const int CREDITADA = 1;
        public const int DEBITADA = 2;

        /// <summary>
        /// Each collection gets its own empty HashSet, so adding to FormaPagamento never touches
        /// TipoMovimento and no caller has to check for null.
        /// </summary>
        public TipoContaCliente()
        {
            FormaPagamento = new HashSet<FormaPagamento>();
            FormasPagamentoOrdemServico = new HashSet<FormasPagamentoOrdemServico>();
            NaturezaOperacaoNfe = new HashSet<NaturezaOperacaoNfe>();
            NaturezaOperacaoRps = new HashSet<NaturezaOperacaoRps>();
            TipoMovimento = new HashSet<TipoMovimento>();
        }

        /// <summary>
        /// Compare this id with the constants above; for example, a TipoMovimento whose
        /// IdTipoContaCliente is 2 matches DEBITADA.
        /// </summary>
        public int IdTipoContaCliente { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<FormaPagamento> FormaPagamento { get; set; }
        public virtual ICollection<FormasPagamentoOrdemServico> FormasPagamentoOrdemServico { get; set; }
        public virtual ICollection<NaturezaOperacaoNfe> NaturezaOperacaoNfe { get; set; }
        public virtual ICollection<NaturezaOperacaoRps> NaturezaOperacaoRps { get; set; }
        public virtual ICollection<TipoMovimento> TipoMovimento { get; set; }
    }
}
