/*
 * Contract for asynchronously fetching a ListaModelBase by query, verb and value, with optional
 * filters, paging and ordering.
 */
using DorsaTix.MyModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DorsaTix.Interfaces
{
    public interface IServico
    {
        Task<ListaModelBase> GetItens(string queryApi, string verbo, string valor = "", List<ChaveValorDado> listaFiltros = null, int skip = 0, int take = 0, int orderBy = 0);
    }
}
