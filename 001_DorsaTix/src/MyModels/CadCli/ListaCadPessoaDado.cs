/*
 * Pairs a person list, null until assigned, with the ListaModelBase paging and totals.
 */
using System.Collections.Generic;

namespace DorsaTix.MyModels.CadCli
{
    public class ListaCadPessoaDado : ListaModelBase
    {
        public List<CadPessoaDado> listaPessoas { get; set; }
    }
}
