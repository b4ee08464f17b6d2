/*
 * Line entity tying one ServicosOs service to one OrdemServico. It carries a quantity, a unit
 * price, a stored total and an optional Devices link.
 */
namespace QuateRel.Models
{
    public class ServicosOrdemServico
    {
        public int IdServicosOrdemServico { get; set; }
        public int IdOrdemServico { get; set; }
        public string Descricao { get; set; }
        public decimal Quantidade { get; set; }
        public decimal ValorUnitario { get; set; }
        public string DescricaoOcorrencia { get; set; }
        /// <summary>
        /// ValorTotal is stored, not computed here from Quantidade and ValorUnitario. Whoever
        /// writes it must keep it in step, for example 2 × 15.00 = 30.00.
        /// </summary>
        public decimal ValorTotal { get; set; }
        public int IdServicosOs { get; set; }
        public int? IdDevices { get; set; }

        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual OrdemServico IdOrdemServicoNavigation { get; set; }
        public virtual ServicosOs IdServicosOsNavigation { get; set; }
    }
}
