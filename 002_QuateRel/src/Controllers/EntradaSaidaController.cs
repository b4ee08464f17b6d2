/*
 * Serves one filtered, sorted page of entry and exit records, together with summary totals and the
 * filter options the client shows. The request's filter list picks the date range, or a default
 * range from UtilDatasCliServ is used, and EntradaSaidaLib turns that range into a base query.
 * Each selected filter group then narrows that query. The filter options and totals are built from
 * the narrowed but unpaged query, so they describe the whole result rather than the returned page.
 * Only after that is the query sorted, paged and shaped by EntradaSaidaLib.GetEntradaSaida.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using DorsaTix.Helpers;
using DorsaTix.MyModels;
using QuateRel.Lib.EntrSaida;
using QuateRel.Lib.Helpers;
using QuateRel.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class EntradaSaidaController : Controller 
    {
        /// <summary>
        /// Injected context that this controller passes to every EntradaSaidaLib call, so they all
        /// work against the same context.
        /// </summary>
        DadosContext db;

        public EntradaSaidaController(DadosContext _db)
        {
            db = _db;
        }

        /// <summary>
        /// skip is a page index, not a row count: skip 2 with take 50 passes over 100 rows and
        /// returns rows 101 to 150.
        /// </summary>
        [HttpPost("GetEntradaSaidaByBusca")]
        public ListaModelBase GetEntradaSaidaByBusca(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody] List<ChaveValorDado> listaFiltros, int take=50)
        {
            IQueryable<EntradaSaida> listaEntradaSaida = null;
            DateTime dataInicio = UtilDatasCliServ.GetDataMinima();
            DateTime dataFim = UtilDatasCliServ.GetDataMinima();
            // When several "Período" entries are selected, only the first one supplies data1 and
            // data2.
            if (listaFiltros.Any(it => it.sel == true && it.chave == "Período"))
            {
                ChaveValorDado chaveData = listaFiltros.FirstOrDefault(it => it.sel == true && it.chave == "Período");
                dataInicio = chaveData.data1;
                dataFim = chaveData.data2;
            }
            else
            {
                dataInicio = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
                dataFim = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }
            // The result stays an IQueryable, so the Where clauses below are combined into it
            // before anything runs against the database.
            listaEntradaSaida = EntradaSaidaLib.GetEntradaSaidaByBusca(dataInicio, dataFim, tipoBusca, valor, idECF, db);
            // Each filter group only narrows the query once some filter is selected. Inside a
            // group, only the selected entries of the key count.
            if (listaFiltros.Any(it => it.sel == true))
            {
                if (listaFiltros.Any(it => it.sel && it.chave == "Vendedor"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Vendedor").Select(it => it.idInfo).Distinct().ToList();
                    // Because of the ?? 0 mapping, a null IdFuncionario compares as 0. Selecting
                    // id 0 therefore keeps rows with no seller. For example, ids {0, 5} keep
                    // seller 5 plus the unassigned rows.
                    if (listaIds.Any(it => it == 0))
                    {
                        listaEntradaSaida = listaEntradaSaida.Where(it => listaIds.Contains(it.IdFuncionario ?? 0) || it.IdFuncionario == null);
                    }
                    else
                    {
                        // Without a selected 0, rows whose IdFuncionario is null map to 0, which
                        // is not in the list, so they are dropped.
                        listaEntradaSaida = listaEntradaSaida.Where(it => listaIds.Contains(it.IdFuncionario ?? 0));
                    }
                }
                if (listaFiltros.Any(it => it.sel && it.chave == "Cliente"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Cliente").Select(it => it.idInfo).Distinct().ToList();
                    // Uses the same 0-means-null rule as the seller group, applied to IdEntidade.
                    if (listaIds.Any(it => it == 0))
                    {
                        listaEntradaSaida = listaEntradaSaida.Where(it => listaIds.Contains(it.IdEntidade ?? 0) || it.IdEntidade == null);
                    }
                    else
                    {
                        listaEntradaSaida = listaEntradaSaida.Where(it => listaIds.Contains(it.IdEntidade ?? 0));
                    }
                }
                if (listaFiltros.Any(it => it.sel && it.chave == "Nota"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Nota").Select(it => it.idInfo).Distinct().ToList();
                    // Id 1 keeps rows that have an invoice key and id 2 keeps rows without one,
                    // where a null or empty key and "0" all count as none. When both are selected
                    // every row is kept.
                    if (listaIds.Any(it => it == 1) && !listaIds.Any(it => it == 2))
                    {
                        listaEntradaSaida = listaEntradaSaida.Where(it => !string.IsNullOrEmpty(it.ChaveNotaEntradaSaida) && it.ChaveNotaEntradaSaida != "0");
                    }
                    if (listaIds.Any(it => it == 2) && !listaIds.Any(it => it == 1))
                    {
                        listaEntradaSaida = listaEntradaSaida.Where(it => string.IsNullOrEmpty(it.ChaveNotaEntradaSaida) || it.ChaveNotaEntradaSaida == "0");
                    }
                }
                if (listaFiltros.Any(it => it.sel && it.chave == "Tipo"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Tipo").Select(it => it.idInfo).Distinct().ToList();
                    // Id 1 keeps entries and id 2 keeps exits. When both are selected every row is
                    // kept.
                    if (listaIds.Any(it => it == 1) && !listaIds.Any(it => it == 2))
                    {
                        listaEntradaSaida = listaEntradaSaida.Where(it => it.Entrada == true);
                    }
                    if (listaIds.Any(it => it == 2) && !listaIds.Any(it => it == 1))
                    {
                        listaEntradaSaida = listaEntradaSaida.Where(it => it.Entrada == false);
                    }
                }
                if (listaFiltros.Any(it => it.sel && it.chave == "Situação"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Situação").Select(it => it.idInfo).Distinct().ToList();
                    // Matches IdSituacoesItens directly against the selected ids, with no special
                    // meaning for 0.
                    listaEntradaSaida = listaEntradaSaida.Where(it => listaIds.Contains(it.IdSituacoesItens));
                }
            }
            // Rebuilds the available filter options from the narrowed query, then combines them
            // with the request's list through Util.UnificarFiltros.
            List<ChaveValorDado> listaTotFiltros = EntradaSaidaLib.GetFiltrosEntradaSaida(listaEntradaSaida, true, db);
            listaFiltros = Util.UnificarFiltros(listaTotFiltros, listaFiltros);
            // Writes the range that was actually applied back into the "Período" entry and marks
            // it selected. This way the client also sees the default range when none was chosen.
            ChaveValorDado chaveData2 = listaFiltros.FirstOrDefault(it => it.chave == "Período");
            if (chaveData2 != null)
            {
                chaveData2.data1 = dataInicio;
                chaveData2.data2 = dataFim;
                chaveData2.valor = dataInicio.ToString("dd/MM/yyyy") + " até " + dataFim.ToString("dd/MM/yyyy");
                chaveData2.sel = true;
            }

            List<ChaveValorDado> listaTotEntrSaida = new List<ChaveValorDado>();
            // Every total counts only rows with IdSituacoesItens 1, even when the Situação filter
            // selected other values. Each Sum and Count below runs as its own query over the
            // unpaged set.
            decimal totVendas = listaEntradaSaida.Where(it => it.IdSituacoesItens == 1).Sum(it => it.TotalLiquidoVenda);
            listaTotEntrSaida.Add(new ChaveValorDado() { chave = "Total", valor = totVendas.ToString("c2"), total = totVendas, totVisivel = true, corFonte = "Green" });
            decimal totCusto = listaEntradaSaida.Where(it => it.IdSituacoesItens == 1).Sum(it => it.TotalLiquidoCusto);
            listaTotEntrSaida.Add(new ChaveValorDado() { chave = "Custo", valor = totCusto.ToString("c2"), total = totCusto, corFonte = "Green" });
            int qtdReg = listaEntradaSaida.Where(it => it.IdSituacoesItens == 1).Count();
            listaTotEntrSaida.Add(new ChaveValorDado() { chave = "Registros", valor = qtdReg.ToString("n0"), total = qtdReg, corFonte = "Black" });
            // Stays 0 when no rows qualify, so the division is skipped. For example, totVendas 300
            // with qtdReg 4 gives 75.
            decimal ticketMedio = 0;
            if (qtdReg != 0)
            {
                ticketMedio = totVendas / qtdReg;
            }
            // The count in parentheses uses the "n3" format, so 4 is shown with three decimal
            // places in the current culture's format.
            listaTotEntrSaida.Add(new ChaveValorDado() { chave = "Ticket Médio", valor = ticketMedio.ToString("c2") + " (" + qtdReg.ToString("n3") + ")", total = ticketMedio, corFonte = "Purple" });

            // orderby 0 is newest DataAbertura first, 1 is oldest first, 2 is smallest
            // TotalLiquidoVenda first and 3 is largest. Any other value leaves the query unsorted
            // and unpaged, so every matching row is returned.
            if (orderby == 0)
            {
                listaEntradaSaida = listaEntradaSaida.OrderByDescending(it => it.DataAbertura).Skip(skip * take).Take(take);
            }
            else if (orderby == 1)
            {
                listaEntradaSaida = listaEntradaSaida.OrderBy(it => it.DataAbertura).Skip(skip * take).Take(take);
            }
            else if (orderby == 2)
            {
                listaEntradaSaida = listaEntradaSaida.OrderBy(it => it.TotalLiquidoVenda).Skip(skip * take).Take(take);
            }
            else if (orderby == 3)
            {
                listaEntradaSaida = listaEntradaSaida.OrderByDescending(it => it.TotalLiquidoVenda).Skip(skip * take).Take(take);
            }
            // ToList runs the composed query here, and only the rows of the requested page are
            // loaded.
            ListaModelBase listaRetorno = EntradaSaidaLib.GetEntradaSaida(listaEntradaSaida.ToList(),db);
            listaRetorno.filtrar = listaFiltros;
            listaRetorno.totais = listaTotEntrSaida;
            return listaRetorno;
        }
    }


}
