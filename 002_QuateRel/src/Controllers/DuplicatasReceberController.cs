/*
 * Returns one page of receivable duplicates for a search, plus the filter options and money totals
 * the client shows beside it. The base query comes from DuplicatasReceberLib for a date range,
 * then selected Status and Cliente filters narrow it. The narrowed query is used three times: to
 * build filter options, to compute totals over every matching row, and, after sorting and paging,
 * to fetch the rows returned. The filter list sent by the client is merged with the computed
 * options, and the result carries both filters and totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using DorsaTix.MyModels;
using QuateRel.Lib.DupReceber;
using QuateRel.Lib.Helpers;
using QuateRel.Lib.Nota;
using QuateRel.Models;
using DorsaTix.Helpers;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class DuplicatasReceberController : Controller
    {
        DadosContext db;
        public DuplicatasReceberController(DadosContext _db)
        {
            db = _db;
        }


        /// <summary>
        /// Each ChaveValorDado in listaFiltros is a filter entry keyed by chave. Only entries with
        /// sel set take effect.
        /// </summary>
        [HttpPost("GetDuplicatasByBusca")]
        public ListaModelBase GetDuplicatasByBusca(int tipoBusca,string valor, int idECF, int orderby, int skip, [FromBody] List<ChaveValorDado> listaFiltros, int take = 50)
        {
            IQueryable<DuplicatasRecebimento> ldup = null;

            DateTime data1 = UtilDatasCliServ.GetDataMinima();
            DateTime data2 = UtilDatasCliServ.GetDataMinima();
            // A selected "Período" entry supplies the range. Without one, the range falls back to
            // start-of-day dates built from the helper's month-start and current-day values.
            if (listaFiltros.Any(it => it.sel && it.chave == "Período"))
            {
                var period = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");
                data1 = period.data1;
                data2 = period.data2;
            }
            else
            {
                data1 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
                data2 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }

            ldup = DuplicatasReceberLib.GetDuplicatasRecebimentoByBusca(data1,data2,tipoBusca,valor,idECF,db);

            // Within one key the selected ids are alternatives, and across keys they combine. For
            // example, Status ids 1 and 3 with Cliente 7 keeps rows whose status is 1 or 3 and
            // whose person is 7.
            if(listaFiltros.Any(it=>it.sel))
            {
                if(listaFiltros.Any(it => it.sel && it.chave == "Status"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Status").Select(it => it.idInfo).Distinct().ToList();
                    ldup = ldup.Where(it => listaIds.Contains(it.IdStatusDuplicata));
                }
                if(listaFiltros.Any(it => it.sel && it.chave == "Cliente"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Cliente").Select(it => it.idInfo).Distinct().ToList();
                    ldup = ldup.Where(it => listaIds.Contains(it.IdPessoa));
                }
            }

            // Filter options are built from the narrowed query before paging, so they describe
            // every match, not just the page.
            var listaFiltrosEst = DuplicatasReceberLib.GetFiltrosDuplicatasRecebimento(ldup, true, db);
            listaFiltros = QuateRel.Lib.Helpers.Util.UnificarFiltros(listaFiltrosEst, listaFiltros);

            // The period entry is overwritten with the range actually used, including the computed
            // default. It is marked selected so the client displays it.
            var p = listaFiltros.FirstOrDefault(it => it.chave == "Período");
            if (p!=null)
            {
                p.data1 = data1;
                p.data2 = data2;
                p.valor = data1.ToString("dd/MM/yyyy")+" até "+ data2.ToString("dd/MM/yyyy");
                p.sel = true;
            }

            // The totals run over the whole filtered query, before paging. Rows whose status has
            // NaoContabilizar set are left out. Among the rest, AcaoPagar splits paid from open.
            List<ChaveValorDado> listaTotais = new List<ChaveValorDado>();
            var dt = ldup.Where(it => it.IdStatusDuplicataNavigation.NaoContabilizar == false).Sum(it => it.Valor);
            listaTotais.Add(new ChaveValorDado() {chave ="Total",valor = dt.ToString("c2"),total = dt,corFonte = "Blue"});

            dt = ldup.Where(it => it.IdStatusDuplicataNavigation.NaoContabilizar == false && it.IdStatusDuplicataNavigation.AcaoPagar == false).Sum(it => it.Valor);
            listaTotais.Add(new ChaveValorDado() { chave = "Em aberto", valor = dt.ToString("c2"), total = dt,totVisivel=true,corFonte = "Purple" });

            dt = ldup.Where(it => it.IdStatusDuplicataNavigation.NaoContabilizar == false && it.IdStatusDuplicataNavigation.AcaoPagar == true).Sum(it => it.Valor);
            listaTotais.Add(new ChaveValorDado() { chave = "Pago", valor = dt.ToString("c2"), total = dt ,corFonte = "Green"});

            var cnt = ldup.Where(it => it.IdStatusDuplicataNavigation.NaoContabilizar == false && it.IdStatusDuplicataNavigation.AcaoPagar == false).Count();
            listaTotais.Add(new ChaveValorDado() { chave = "Boletos pendentes", valor = cnt.ToString("n0"), total = cnt ,corFonte = "Black"});


            // skip is a page index, not a row count. With skip 2 and take 50, rows 101 to 150 are
            // returned.
            if (orderby == 0) ldup = ldup.OrderByDescending(it => it.DataVencimento).Skip(skip * take).Take(take);
            else if (orderby == 1) ldup = ldup.OrderBy(it => it.DataVencimento).Skip(skip * take).Take(take);
            else if (orderby == 2) ldup = ldup.OrderBy(it => it.Valor).Skip(skip * take).Take(take);
            else if (orderby == 3) ldup = ldup.OrderByDescending(it => it.Valor).Skip(skip * take).Take(take);

            // ToList runs the paged query here, and the library shapes the rows into the
            // ListaModelBase result.
            var dthReturn = DuplicatasReceberLib.GetDuplicatasRecebimento(ldup.ToList(),db);
            dthReturn.filtrar = listaFiltros;
            dthReturn.totais = listaTotais;
            return dthReturn;
        }
    }
}
