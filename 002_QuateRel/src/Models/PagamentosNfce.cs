/*
 * Holds one payment line of an Nfe, with required keys to the Nfe and to a FormaPagamentoNfce and
 * an optional IdBandeiraNfce. CodigoFormaPagamentoSat is a nullable int while CodigoBandeiraSat is
 * a string, so the two codes cannot be compared or formatted the same way. CnpjCredenciadora and
 * Cnpj are separate strings.
 */
namespace QuateRel.Models

{
    public class PagamentosNfce
    {
        public int IdPagamentosNfce { get; set; }
        public int IdFormaPagamentoNfce { get; set; }
        public int? IdBandeiraNfce { get; set; }
        public int IdNfe { get; set; }
        public decimal ValorPago { get; set; }
        public string CnpjCredenciadora { get; set; }
        public string Autorizacao { get; set; }
        public int? TpIntegracao { get; set; }
        public int? CodigoFormaPagamentoSat { get; set; }
        public string CodigoBandeiraSat { get; set; }
        public bool APrazo { get; set; }

        public virtual BandeiraNfce IdBandeiraNfceNavigation { get; set; }
        public virtual FormaPagamentoNfce IdFormaPagamentoNfceNavigation { get; set; }
        public virtual Nfe IdNfeNavigation { get; set; }
        public string Cnpj { get; set; }
    }
}
