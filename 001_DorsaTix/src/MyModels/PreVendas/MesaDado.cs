/*
 * Groups a pre-venda's id, reference name, net total, idVend and nomeVend with its items; lista
 * has no initializer and stays null until assigned.
 */
using System.Collections.Generic;

namespace DorsaTix.MyModels.PreVendas
{
    public class MesaDado
    {
        public long idPreVenda { get; set; }
        public string nomeReferencia { get; set; }
        public decimal ValorTotalLiquido { get; set; }

        public int idVend { get; set; }
        public string nomeVend { get; set; }

        public List<ItemMesaDado> lista { get; set; }
    }
}
