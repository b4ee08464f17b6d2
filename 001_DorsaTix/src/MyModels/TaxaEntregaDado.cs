namespace DorsaTix.MyModels
{
    /// <summary>
    /// For one idEntregador it holds a fee, three decimal totals, the day count ultPagamDias with a
    /// colour string for it, and name, address and phone strings, with no logic.
    /// </summary>
    public class TaxaEntregaDado
    {
        public int idEntregador { get; set; }
        public decimal taxaEntrega { get; set; }
        public decimal totalDevido { get; set; }
        public decimal totAguardado { get; set; }
        public decimal totPago { get; set; }
        public int ultPagamDias { get; set; }
        public string corUltPagamDias { get; set; }
        public string nomeEntregador { get; set; }
        public string enderecoEntregador { get; set; }
        public string foneEntregador { get; set; }
    }
}
