/*
 * Serves a filtered, paged list of Devolucoes over HTTP POST. The action takes a date period from
 * the posted filters, or defaults to the current month, and gets a base query from DevolucoesLib.
 * It narrows that query by each selected filter key, rebuilds the filter list from the narrowed
 * query and merges it with the posted one. It then sums totals over all matching rows before
 * ordering and paging. The DadosContext received in the constructor is passed to every library
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using QuateRel.Lib.Devolucao;
using QuateRel.Lib.Helpers;
using QuateRel.Models;
using DorsaTix.MyModels;
using DorsaTix.Helpers;
using Microsoft.EntityFrameworkCore;
using QuateRel.Lib.Nota;
using Microsoft.AspNetCore.HttpOverrides;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class DevolucoesController : Controller
    {
        private DadosContext db;
        public DevolucoesController(DadosContext _db)
        {
            db = _db;
        }
        [HttpPost("GetDevolucoesByBusca")]
        public ListaModelBase GetDevolucoesByBusca(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody]List<ChaveValorDado> listaFiltros, int take= 50)
        {
            IQueryable<Devolucoes> lista = null;
            DateTime data1 = UtilDatasCliServ.GetDataMinima();
            DateTime data2 = UtilDatasCliServ.GetDataMinima();

            // Only a Período entry marked sel supplies the range; an unselected one is ignored and
            // the month default applies.
            if (listaFiltros.Any(it=>it.sel && it.chave == "Período"))
            {
                var dt = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");
                data1 = dt.data1;
                data2 = dt.data2;
            }
            else
            {
                // The default range runs from the first day of the current month to today, each
                // passed through GetDataInicio.
                data1 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
                data2 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }
            // The result is an IQueryable, so each Where below adds to the same query and nothing
            // runs against the database until a Sum, Count or ToList.
            lista = DevolucoesLib.GetDevolucoesByBusca(data1, data2, tipoBusca, valor, idECF, db);

            // Narrowing runs only when at least one filter is selected, and each block below uses
            // only the selected entries of its key.
            if (listaFiltros.Any(it => it.sel))
            {
                if (listaFiltros.Any(it => it.sel && it.chave == "Vendedor"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Vendedor").Select(it => it.idInfo).Distinct().ToList();
                    // A selected id of 0 stands for returns with no seller. A null IdFuncionario
                    // is mapped to 0 before the Contains test, so in the else branch rows without
                    // a seller are dropped.
                    if (listaIds.Any(it => it == 0))
                    {
                        lista = lista.Where(it => listaIds.Contains(it.IdFuncionario ?? 0) || it.IdFuncionario == null);
                    }
                    else
                        lista = lista.Where(it => listaIds.Contains(it.IdFuncionario ?? 0));
                }
                if (listaFiltros.Any(it => it.sel && it.chave == "Cliente"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Cliente").Select(it => it.idInfo).Distinct().ToList();
                    // The same rule holds for clients: id 0 among the selected entries keeps
                    // returns whose IdCliente is null.
                    if (listaIds.Any(it => it == 0))
                    {
                        lista = lista.Where(it => listaIds.Contains(it.IdCliente??0) || it.IdCliente == null);
                    }
                    else
                        lista = lista.Where(it => listaIds.Contains(it.IdCliente ?? 0));
                }
                if (listaFiltros.Any(it => it.sel && it.chave == "Situação"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Situação").Select(it => it.idInfo).Distinct().ToList();
                    // Situação and Tipo ids are matched directly against non-optional columns,
                    // with no special meaning for 0.
                    lista = lista.Where(it => listaIds.Contains(it.IdSituacoesItens));
                }
                if (listaFiltros.Any(it => it.sel && it.chave == "Tipo"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Tipo").Select(it => it.idInfo).Distinct().ToList();
                    lista = lista.Where(it => listaIds.Contains(it.IdTipoDevolucoes));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Nota"))
                {
                    var pv = listaFiltros.Where(it => it.sel && it.chave == "Nota").Select(it => it.idInfo).Distinct().ToList();
                    // With both Nota options selected every row is kept.
                    if (pv.Any(it => it == 1) && !pv.Any(it => it == 2))
                        lista = lista.Where(it => !string.IsNullOrEmpty(it.ChaveNotaDevolucao) && it.ChaveNotaDevolucao != "0");
                    if (pv.Any(it => it == 2) && !pv.Any(it => it == 1))
                        lista = lista.Where(it => string.IsNullOrEmpty(it.ChaveNotaDevolucao) || it.ChaveNotaDevolucao == "0");
                }
            }

            // Filter options are computed from the already narrowed query and then merged with the
            // posted list, which keeps the client's selections alongside the fresh options.
            var listafiltros2 = DevolucoesLib.GetFiltrosDevolucoes(lista, true, db);
            listaFiltros = Util.UnificarFiltros(listafiltros2, listaFiltros);
            var filtroData = listaFiltros.FirstOrDefault(it => it.chave == "Período");
            // The Período entry is rewritten with the range actually used and marked selected, so
            // the client sees the default month range too.
            if (filtroData != null)
            {
                filtroData.data1 = data1;
                filtroData.data2 = data2;
                filtroData.valor = data1.ToString("dd/MM/yyyy") + " até " + data2.ToString("dd/MM/yyyy");
                filtroData.sel = true;
            }

            List<ChaveValorDado> totais = new List<ChaveValorDado>();
            // Totals count only rows with IdSituacoesItens 1 and run before paging, so they cover
            // every matching row, not only the returned page.
            decimal TotalVenda = lista.Where(it => it.IdSituacoesItens == 1).Sum(it => it.TotalLiquido);
            totais.Add(new ChaveValorDado() { chave = "Total", valor = TotalVenda.ToString("c2"), total = TotalVenda, totVisivel = true, corFonte = "Green" });
            decimal TotalCusto = lista.Where(it => it.IdSituacoesItens == 1).Sum(it => it.TotalCusto);
            totais.Add(new ChaveValorDado() { chave = "Custo", valor = TotalCusto.ToString("c2"), total = TotalCusto, corFonte = "Green" });
            int Numero = lista.Where(it => it.IdSituacoesItens == 1).Count();
            totais.Add(new ChaveValorDado() { chave = "Registros", valor = Numero.ToString("n0"), total = Numero, corFonte = "Black" });
            decimal ticketMedio = 0;
            // Guards the division: with TotalVenda 300 and Numero 4 the average is 75, and with no
            // rows it stays 0.
            if (Numero != 0)
            {
                ticketMedio = TotalVenda / Numero;
            }
            totais.Add(new ChaveValorDado() { chave = "Ticket Médio", valor = ticketMedio.ToString("c2") + " (" + Numero.ToString("n3") + ")", total = ticketMedio, corFonte = "Purple" });
            
            // skip is a page index, not a row count: skip 2 with take 50 passes over 100 rows. An
            // orderby outside 0 to 3 applies no ordering or paging, so every matching row is
            // loaded.
            if (orderby == 0)
            {
                lista = lista.OrderByDescending (it => it.Data).Skip(skip * take).Take(take);
            }
            else if (orderby == 1)
            {
                lista = lista.OrderBy(it => it.Data).Skip(skip * take).Take(take);
            }
            else if (orderby == 2)
            {
                lista = lista.OrderBy(it => it.TotalLiquido).Skip(skip * take).Take(take);
            }
            else if (orderby == 3)
            {
                lista = lista.OrderByDescending(it => it.TotalLiquido).Skip(skip * take).Take(take);
            }

            // ToList runs the query, and GetDevolucoes builds the response model from the loaded
            // rows. The merged filters and totals are attached afterwards.
            var dadosLista = DevolucoesLib.GetDevolucoes(lista.ToList(), db);
            dadosLista.filtrar = listaFiltros;
            dadosLista.totais = totais;
            return dadosLista;
        }
    }
}
