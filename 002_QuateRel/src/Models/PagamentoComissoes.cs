/*
 * Holds one commission payment with ValorRef, ValorPago and PorcentagemComissao stored separately,
 * and nothing here computes one from the others. Both reference keys are plain ints, so each
 * record needs a person value and a situation value.
 */
using System;

namespace QuateRel.Models

{
    public class PagamentoComissoes
    {
        public int IdPagamentoComissoes { get; set; }
        public int IdFuncParc { get; set; }
        public decimal ValorRef { get; set; }
        public decimal ValorPago { get; set; }
        public decimal PorcentagemComissao { get; set; }
        public string Obs { get; set; }
        public DateTime Data { get; set; }
        public string Operador { get; set; }
        public int IdSituacoesItens { get; set; }

        public virtual Pessoa IdFuncParcNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
    }
}
