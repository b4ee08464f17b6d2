/*
 * Answers a search for payable duplicates with one page of rows, the filter options to show, and
 * four summary totals. A date range comes from a selected "Período" filter or defaults to the
 * current month up to today. DuplicatasPagarLib builds the base query, and selected "Status"
 * filters narrow it. Filter options and totals are computed from the whole filtered query before
 * sorting and paging cut it down to one page.
 */
using Microsoft.AspNetCore.Mvc;
using DorsaTix.Helpers;
using DorsaTix.MyModels;
using QuateRel.Lib.DupPagar;
using QuateRel.Lib.Helpers;
using QuateRel.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class DuplicatasPagarController : Controller
    {
        QuateRel.Models.DadosContext db;

        public DuplicatasPagarController(DadosContext _db)
        {
            db = _db;
        }

        [HttpPost("GetDuplicatasByBusca")]
        public ListaModelBase GetDuplicatasByBusca(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody] List<ChaveValorDado> listaFiltros, int take = 50)
        {
            IQueryable<DuplicatasNfe> query = null;

            // Both values are overwritten in every path below.
            DateTime data1 = UtilDatasCliServ.GetDataMinima();
            DateTime data2 = UtilDatasCliServ.GetDataMinima();

            // A selected "Período" filter sets the range. Without one, the range runs from the
            // first day of the month to today, both passed through GetDataInicio.
            if (listaFiltros.Any(it => it.sel && it.chave == "Período"))
            {
                ChaveValorDado vfiltro = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");
                data1 = vfiltro.data1;
                data2 = vfiltro.data2;
            }
            else
            {
                data1 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
                data2 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }

            query = DuplicatasPagarLib.GetDuplicatasNfeByBusca(data1, data2, tipoBusca, valor, idECF, db);

            if (listaFiltros.Any(it => it.sel))
            {
                if (listaFiltros.Any(it => it.sel && it.chave == "Status"))
                {
                    // Several selected statuses combine as an OR. A duplicate with a null status
                    // counts as 0, so it matches only when id 0 is selected.
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Status").Select(it => it.idInfo).Distinct().ToList();

                    query = query.Where(it => listaIds.Contains(it.IdStatusDuplicata ?? 0));
                }
            }

            // Options come from the status-filtered query and are then merged with the client's
            // list by Util.UnificarFiltros.
            List<ChaveValorDado> filtros = DuplicatasPagarLib.GetFiltrosDuplicatasNfe(query,true,db);
            listaFiltros = Util.UnificarFiltros(filtros, listaFiltros);

            // The period filter is sent back holding the range actually used, shown as dd/MM/yyyy,
            // and marked selected.
            ChaveValorDado vfiltroData = listaFiltros.FirstOrDefault(it => it.chave == "Período");
            if (vfiltroData != null)
            {
                vfiltroData.data1 = data1;
                vfiltroData.data2 = data2;
                vfiltroData.valor = data1.ToString("dd/MM/yyyy") + " até " + data2.ToString("dd/MM/yyyy");
                vfiltroData.sel = true;
            }
            
            var totais = new List<ChaveValorDado>();

            // All four totals run on the unpaged query, so they cover every match and not just the
            // returned page. Statuses flagged NaoContabilizar are left out of every total.
            var totBruto = query.Where(it => !it.IdStatusDuplicataNavigation.NaoContabilizar).Sum(it => it.Valor);

            totais.Add(new ChaveValorDado
            {
                chave = "Total",
                valor = totBruto.ToString("c2"),
                total = totBruto,
                corFonte = "Blue"
            });

            // "Em aberto" and "Pago" split the counted rows by AcaoPagar. For example, three open
            // duplicates of 100 and one paid of 50 give Total 350, Em aberto 300 and Pago 50.
            var totPendente = query.Where(it => !it.IdStatusDuplicataNavigation.NaoContabilizar && !it.IdStatusDuplicataNavigation.AcaoPagar).Sum(it => it.Valor);

            totais.Add(new ChaveValorDado
            {
                chave = "Em aberto",
                valor = totPendente.ToString("c2"),
                total = totPendente,
                totVisivel = true,
                corFonte = "Purple"
            });

            var totPago = query.Where(it => !it.IdStatusDuplicataNavigation.NaoContabilizar && it.IdStatusDuplicataNavigation.AcaoPagar).Sum(it => it.Valor);

            totais.Add(new ChaveValorDado
            {
                chave = "Pago",
                valor = totPago.ToString("c2"),
                total = totPago,
                corFonte = "Green"
            });

            // This uses the same condition as "Em aberto" but counts rows, which gives 3 in the
            // example above.
            var totConta = query.Where(it => !it.IdStatusDuplicataNavigation.NaoContabilizar && !it.IdStatusDuplicataNavigation.AcaoPagar).Count();

            totais.Add(new ChaveValorDado
            {
                chave = "Boletos pendentes",
                valor = totConta.ToString("n0"),
                total = totConta,
                corFonte = "Black"
            });

            // 0 sorts by due date newest first, 1 by due date oldest first, 2 by value ascending
            // and 3 by value descending. Any other value leaves the query unsorted and unpaged, so
            // every match is returned.
            if (orderby == 0)
            {
                query = query.OrderByDescending(it => it.DataVencimento).Skip(skip * take).Take(take);
            }
            else if (orderby == 1)
            {
                query = query.OrderBy(it => it.DataVencimento).Skip(skip * take).Take(take);
            }
            else if (orderby == 2)
            {
                query = query.OrderBy(it => it.Valor).Skip(skip * take).Take(take);
            }
            else if (orderby == 3)
            {
                query = query.OrderByDescending(it => it.Valor).Skip(skip * take).Take(take);
            }

            // The page is read from the database here and converted. Filters and totals are then
            // attached to the result.
            var retorno = DuplicatasPagarLib.GetDuplicatasNfe(query.ToList(), db);

            retorno.filtrar = listaFiltros;
            retorno.totais = totais;

            return retorno;
        }
    }
}
