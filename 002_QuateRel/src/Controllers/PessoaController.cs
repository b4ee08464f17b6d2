/*
 * Serves a paged birthday search over people. A selected "Período" filter gives the date range;
 * otherwise the range comes from two UtilDatasCliServ helpers, each passed through GetDataInicio.
 * PessoaLib builds the query from the range, search type, value and ECF id, and filter options are
 * then built from that query and merged with the request's list. The period entry is rewritten
 * with the range used, the query is ordered by name and paged, and PessoaLib turns the page into
 * the returned model, whose totals list stays empty.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Newtonsoft.Json;
using DorsaTix.MyModels;
using DorsaTix.MyModels.Pessoa;
using DorsaTix.MyModels.OSGenerica;
using DorsaTix.Helpers;
using QuateRel.Lib.OSGenerica;
using QuateRel.Lib.Pessoas;
using QuateRel.Lib.Estoque;
using QuateRel.Models;
using QuateRel.Lib.Helpers;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class PessoaController : Controller
    {
        private DadosContext db;
        public PessoaController(DadosContext _db)
        {
            db=_db;
        }


        [HttpPost("GetNiverByBusca")]
        public ListaModelBase GetNiverByBusca(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody]List<ChaveValorDado> listaFiltros, int take = 50)
        {
            IQueryable<Pessoa> dados = null;
            DateTime data1 = UtilDatasCliServ.GetDataMinima();
            DateTime data2 = UtilDatasCliServ.GetDataMinima();
            if(listaFiltros.Any(it => it.sel && it.chave == "Período")){
              var periodoSel = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");
              data1 = periodoSel.data1;
              data2 = periodoSel.data2;
            }
            else{
              // The default range runs from the helper's first-of-month date to its current-day
              // date.
              data1 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
              data2 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }
            dados = PessoaLib.GetNiverByBusca(data1, data2, tipoBusca, valor, idECF, db);
            List<ChaveValorDado> listaFilt = PessoaLib.GetFiltrosNiver(dados, true, db);
            // The other selected filters are not applied to the query here; they only take part in
            // the merge.
            listaFiltros = Util.UnificarFiltros(listaFilt, listaFiltros);
            var filtPer = listaFiltros.FirstOrDefault(it => it.chave == "Período");
            if(filtPer != null){
              filtPer.data1 = data1;
              filtPer.data2 = data2;
              // Shows the range used as "dd/MM/yyyy até dd/MM/yyyy" and marks the period as
              // selected.
              filtPer.valor = data1.ToString("dd/MM/yyyy") + " até " + data2.ToString("dd/MM/yyyy");
              filtPer.sel = true;
            }
            var listaTotais = new List<ChaveValorDado>();
            // 0 sorts by name ascending and 1 descending. Any other value skips both ordering and
            // paging, and page n returns rows n*take+1 through (n+1)*take.
            if(orderby == 0){
              dados = dados.OrderBy(it => it.Nome).Skip(skip * take).Take(take);
            }
            else if(orderby == 1){
              dados = dados.OrderByDescending(it => it.Nome).Skip(skip * take).Take(take);
            }
            var model = PessoaLib.GetPessoaNiver(dados.ToList(), db);
            model.filtrar = listaFiltros;
            model.totais = listaTotais;
            return model;
        }
    }
}
