/*
 * Data for removing an item from a pre-venda. UtilPreVenda.ValidarRemoveItemMesa requires positive
 * idPreVenda and idItensPreVenda.
 */
namespace DorsaTix.MyModels.PreVendas
{
    public class DeleteMesa
    {
        public long idPreVenda { get; set; }
        public int idItensPreVenda { get; set; }
        public string motivo { get; set; }
        public string usuario { get; set; }
        public decimal quant { get; set; }
    }
}
