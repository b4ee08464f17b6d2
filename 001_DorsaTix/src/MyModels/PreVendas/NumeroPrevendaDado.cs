/*
 * Pairs a string id with a pre-venda number and a colour text.
 */
namespace DorsaTix.MyModels.PreVendas
{
    public class NumeroPrevendaDado
    {
        public string id { get; set; }
        public long idPreVenda { get; set; }
        public string cor { get; set; }
    }
}
