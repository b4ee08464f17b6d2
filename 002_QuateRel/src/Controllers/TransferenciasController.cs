/*
 * Answers a POST with one page of transfers. TransferenciasLib returns a query for the chosen date
 * range and search arguments, and selected Origem, Destino and Situação filters narrow it further.
 * The filter options, money totals and record count are all taken from this narrowed query before
 * paging, so they describe every match, not just the page shown. Only the requested page is loaded
 * and handed to the library to build the ListaModelBase.
 */
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels;
using QuateRel.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using QuateRel.Lib.Transf;
using Microsoft.Extensions.Configuration;
using DorsaTix.Helpers;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.NetworkInformation;
using QuateRel.Lib.Estoque;
using DorsaTix.MyModels.ListaDado;
using QuateRel.Lib;
using QuateRel.Lib.Helpers;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class TransferenciasController : Controller
    {
        /// <summary>
        /// Data context received in the constructor and used by each library call here.
        /// </summary>
        DadosContext db;

        public TransferenciasController(QuateRel.Models.DadosContext _db)
        {
            db = _db;
        }







        [HttpPost("GetTransferenciasByBusca")]
        public ListaModelBase GetTransferenciasByBusca(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody] List<ChaveValorDado> listaFiltros, int take = 50)
        {

            // Kept as an IQueryable so each Where below composes onto the query. Sum and Count
            // each run it, and nothing is loaded as rows until the paged ToList.
            IQueryable<Transferencias> registros = null;



            DateTime i = UtilDatasCliServ.GetDataMinima();
            DateTime f = UtilDatasCliServ.GetDataMinima();

            // A selected Período entry gives the range. Otherwise it runs from the
            // GetPrimeiroDiaMes date to the GetDiaHojeMes date, each passed through GetDataInicio.
            if (listaFiltros.Any(it => it.sel && it.chave == "Período"))
            {
                ChaveValorDado periodo = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");
                i = periodo.data1;
                f = periodo.data2;
            }
            else
            {
                i = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
                f = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }




            // tipoBusca, valor and idECF are used only here, and the library decides how they
            // narrow the query.
            registros = TransferenciasLib.GetTransferenciasByBusca(i, f, tipoBusca, valor, idECF, db);









            // Any selected filter turns on filtering by key. Inside this block, entries for
            // Origem, Destino or Situação are applied only when they are selected themselves.
            // Ids from the same key are combined with OR, and different keys are combined with
            // AND.
            if (listaFiltros.Any(it => it.sel))
            {
                if (listaFiltros.Any(it => it.sel && it.chave == "Origem"))
                {
                    // Distinct collapses repeated selections of the same id before the Contains
                    // test.
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Origem").Select(it => it.idInfo).Distinct().ToList();
                    registros = registros.Where(it => listaIds.Contains(it.IdEmpresaSincOrigem));
                }
                if (listaFiltros.Any(it => it.sel && it.chave == "Destino"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Destino").Select(it => it.idInfo).Distinct().ToList();
                    registros = registros.Where(it => listaIds.Contains(it.IdEmpresaSincDestino));
                }
                if (listaFiltros.Any(it => it.sel && it.chave == "Situação"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Situação").Select(it => it.idInfo).Distinct().ToList();
                    registros = registros.Where(it => listaIds.Contains(it.IdSituacoesItens));
                }
            }



            // Options are built from the already filtered query, so the lists offered follow the
            // current selection; they are then merged with the client's entries.
            List<ChaveValorDado> filtros = TransferenciasLib.GetFiltrosTransferencias(registros, true, db);
            listaFiltros = Util.UnificarFiltros(filtros, listaFiltros);

            // Rewritten with the range actually used and marked selected, so a defaulted range is
            // also shown as selected.
            var periodo2 = listaFiltros.FirstOrDefault(it => it.chave == "Período");
            if (periodo2 != null)
            {
                periodo2.data1 = i;
                periodo2.data2 = f;
                periodo2.valor = i.ToString("dd/MM/yyyy") + " até " + f.ToString("dd/MM/yyyy");
                periodo2.sel = true;
            }




            List<ChaveValorDado> totais = new List<ChaveValorDado>();
            // GetValueOrDefault turns a nullable sum with no value into zero. Only Custo is
            // flagged visible among the totals.
            var v = registros.Sum(it => it.Total).GetValueOrDefault();
            totais.Add(new ChaveValorDado() { chave = "Total", valor = v.ToString("c2"), total = v, corFonte = "Blue" });
            var c = registros.Sum(it => it.TotalCusto).GetValueOrDefault();
            totais.Add(new ChaveValorDado() { chave = "Custo", valor = c.ToString("c2"), total = c, totVisivel = true, corFonte = "Purple" });


            int reg = registros.Count();
            totais.Add(new ChaveValorDado() { chave = "Registros", valor = reg.ToString("n0"), total = reg, corFonte = "Black" });





            // skip is a page index. For example, skip 2 with take 50 passes over 100 rows and
            // returns the next 50. Values 0 and 1 order by opening date, newest then oldest first,
            // and 2 and 3 order by Total. Any other value applies neither order nor paging, so
            // every filtered row is loaded.
            if (orderby == 0)
                registros = registros.OrderByDescending(it => it.DataAbertura).Skip(skip * take).Take(take);
            else if (orderby == 1)
                registros = registros.OrderBy(it => it.DataAbertura).Skip(skip * take).Take(take);
            else if (orderby == 2)
                registros = registros.OrderBy(it => it.Total).Skip(skip * take).Take(take);
            else if (orderby == 3)
                registros = registros.OrderByDescending(it => it.Total).Skip(skip * take).Take(take);

            // ToList runs the ordered, paged query, and only those rows reach the library.
            ListaModelBase obj = TransferenciasLib.GetTransferencias(registros.ToList(), db);

            obj.filtrar = listaFiltros;
            obj.totais = totais;




            return obj;
        }





        



    }


}
