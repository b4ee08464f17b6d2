/*
 * Builds the view model for the quick-summaries sales page. The rows in query are copied into a
 * new list, and the model gets four fixed sort options and an empty filter list.
 */
using QuateRel.Models;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using DorsaTix.MyModels;
using DorsaTix.MyModels.ListaDado;

namespace QuateRel.Lib.Relatorios
{
    public partial class ResumosRapidosLib
    {
        /// <summary>
        /// Gera modelo para a página relatórios/resumosrapidos/Vendas.
        /// </summary>
        public static ListaModelBase GetResumosRapidos(List<ListaDado> query, DadosContext db)
        {
            /* Agrupa os dados dentro do modelo */
            ListaModelBase model = new ListaModelBase();
            model.organizar = new List<ChaveValorDado>();
            model.filtrar = new List<ChaveValorDado>();
            List<ListaDado> tmp = new List<ListaDado>();
            // Copying into tmp means the model does not share the caller's list, and an empty
            // query yields an empty listaItens.
            if (query.Any())
            {
                foreach (ListaDado x in query)
                {
                    tmp.Add(x);
                }
            }
            // Sort option ids 0–3 pair with ascending and descending orders, first by description
            // and then by value.
            model.organizar.Add(new ChaveValorDado { id = 0, valor = "Descrição crescente" });
            model.organizar.Add(new ChaveValorDado { id = 1, valor = "Descrição decrescente" });
            model.organizar.Add(new ChaveValorDado { id = 2, valor = "Valor crescente" });
            model.organizar.Add(new ChaveValorDado { id = 3, valor = "Valor decrescente" });
            model.listaItens = tmp;
            return model;
        }
    }
}
