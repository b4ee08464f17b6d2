/*
 * Same shape as ServicosOrdemServico but attached to OrdemServicoGenerica, with an extra Usuario
 * text. It links one ServicosOs to one order and optionally to Devices.
 */
namespace QuateRel.Models
{
    public class ServicosOrdemServicoGenerica
    {
        public int IdServicosOrdemServicoGenerica { get; set; }
        public int IdOrdemServicoGenerica { get; set; }
        public string Descricao { get; set; }
        public decimal Quantidade { get; set; }
        public decimal ValorUnitario { get; set; }
        public string DescricaoOcorrencia { get; set; }
        /// <summary>
        /// This is a stored value: nothing in the class derives it from Quantidade and
        /// ValorUnitario.
        /// </summary>
        public decimal ValorTotal { get; set; }
        public int IdServicosOs { get; set; }
        public string Usuario { get; set; }
        public int? IdDevices { get; set; }

        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual OrdemServicoGenerica IdOrdemServicoGenericaNavigation { get; set; }
        public virtual ServicosOs IdServicosOsNavigation { get; set; }
    }
}
