/*
 * Records one value entered for a payment form on an Ecf, tied to a status item and optionally to
 * a fiscal coupon batch. The Id fields and the reference properties beside them are set
 * independently.
 */
namespace QuateRel.Models
{
    public partial class MaloteValoresInformados
    {
        public int IdMaloteValoresInformados { get; set; }
        public int IdFormaPagamento { get; set; }
        public decimal Valor { get; set; }
        public int IdSituacoesItens { get; set; }
        public int? IdMaloteCuponsFiscais { get; set; }
        public int IdEcf { get; set; }
        /// <summary>
        /// Dinheiro is nullable, so an unset value reads as null rather than false.
        /// </summary>
        public bool? Dinheiro { get; set; }

        public virtual Ecf IdEcfNavigation { get; set; }
        public virtual FormaPagamento IdFormaPagamentoNavigation { get; set; }
        public virtual MaloteCuponsFiscais IdMaloteCuponsFiscaisNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
    }
}
