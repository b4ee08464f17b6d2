/*
 * Pairs a product list, null until assigned, with the ListaModelBase paging and totals.
 */
using System.Collections.Generic;

namespace DorsaTix.MyModels.CadProd
{
    public class ListaCadProdDado : ListaModelBase
    {
        public List<CadProdDado> listaProdutos { get; set; }
    }
}
