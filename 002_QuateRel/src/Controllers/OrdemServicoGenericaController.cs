/*
 * Serves a paged, filtered search over generic service orders and returns one page together with
 * the filter options and summary totals. A selected "Período" filter sets the date range, and
 * OSGenericaLib builds the base query from that range, the search type and value, and the ECF id.
 * The other selected filters then narrow the query by recipient, initial analyst, receiving person
 * and status. Filter options are rebuilt from the narrowed query and merged with the request's
 * list. Totals are computed over the whole narrowed set before ordering and paging are applied,
 * and OSGenericaLib then turns the loaded page into the returned model.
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
using QuateRel.Lib;
namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class OrdemServicoGenericaController : Controller
    {
        /// <summary>
        /// Injected context that is passed to every library call, so all of the queries run on the
        /// same context.
        /// </summary>
        private DadosContext db;
        public OrdemServicoGenericaController(DadosContext _db)
        {
            db=_db;
        }

        [HttpPost("GetOrdemServicoGenericaByBusca")]
        public ListaModelBase GetOrdemServicoGenericaByBusca(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody]List<ChaveValorDado> listaFiltros, int take = 50)
        {
            IQueryable<OrdemServicoGenerica> dados = null;
            DateTime data1 = UtilDatasCliServ.GetDataMinima();
            DateTime data2 = UtilDatasCliServ.GetDataMinima();
            if(listaFiltros.Any(it => it.sel && it.chave == "Período")){
              var periodoSel = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");
              data1 = periodoSel.data1;
              data2 = periodoSel.data2;
            }
            else{
              // With no selected period, the range covers only today: both bounds are today's date
              // at midnight.
              data1 = DateTime.Now.Date;
              data2 = DateTime.Now.Date;
            }
            dados = OSGenericaLib.GetOrdemServicoGenericaByBusca(data1, data2, tipoBusca, valor, idECF, db);
            if(listaFiltros.Any(it => it.sel)){
              if(listaFiltros.Any(it => it.sel && it.chave == "Destinatário")){
                // Several selected entries with this key are combined with OR, through their
                // distinct idInfo values.
                List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Destinatário").Select(it => it.idInfo).Distinct().ToList();
                // A selected id of 0 also admits orders with no recipient, because a null id is
                // compared as 0.
                if(listaIds.Any(it => it == 0)){
                    dados = dados.Where(it => listaIds.Contains(it.IdDestinatario ?? 0) || it.IdDestinatario == null);
                }
                else{
                    // Without 0 in the list, a null recipient becomes 0 and so fails to match any
                    // selected id.
                    dados = dados.Where(it => listaIds.Contains(it.IdDestinatario ?? 0));
                }
              }
              // Uses the same id and null rules as the recipient filter, applied to the initial
              // analyst.
              if(listaFiltros.Any(it => it.sel && it.chave == "Analista inicial")){
                List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Analista inicial").Select(it => it.idInfo).Distinct().ToList();
                if(listaIds.Any(it => it == 0)){
                    dados = dados.Where(it => listaIds.Contains(it.IdAnalistaInicial ?? 0) || it.IdAnalistaInicial == null);
                }
                else{
                    dados = dados.Where(it => listaIds.Contains(it.IdAnalistaInicial ?? 0));
                }
              }
              // Uses the same id and null rules, applied to the person who received the order.
              if(listaFiltros.Any(it => it.sel && it.chave == "Pessoa recebeu")){
                List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Pessoa recebeu").Select(it => it.idInfo).Distinct().ToList();
                if(listaIds.Any(it => it == 0)){
                    dados = dados.Where(it => listaIds.Contains(it.IdPessoaRecebeu ?? 0) || it.IdPessoaRecebeu == null);
                }
                else{
                    dados = dados.Where(it => listaIds.Contains(it.IdPessoaRecebeu ?? 0));
                }
              }
              if(listaFiltros.Any(it => it.sel && it.chave == "Status")){
                List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Status").Select(it => it.idInfo).Distinct().ToList();
                  // Status is matched directly, so there is no null case to handle here.
                  dados = dados.Where(it => listaIds.Contains(it.IdStatusOrdemServico));
              }
            }
            // Options are built from the already narrowed query, so the values offered follow the
            // current selection.
            List<ChaveValorDado> listaFilt = OSGenericaLib.GetFiltrosOrdemServicoGenerica(dados, true, db);
            listaFiltros = Util.UnificarFiltros(listaFilt, listaFiltros);
            // The period entry is rewritten with the range actually used, including the default,
            // and is shown as "dd/MM/yyyy até dd/MM/yyyy".
            var filtPer = listaFiltros.FirstOrDefault(it => it.chave == "Período");
            if(filtPer != null){
              filtPer.data1 = data1;
              filtPer.data2 = data2;
              filtPer.valor = data1.ToString("dd/MM/yyyy") + " até " + data2.ToString("dd/MM/yyyy");
              filtPer.sel = true;
            }
            var listaTotais = new List<ChaveValorDado>();
            // Sums and the count run against the full filtered query before paging, so the totals
            // cover every matching order and not just the returned page. Each one is a separate
            // query.
            var total = dados.Sum(it => it.Valor);
            listaTotais.Add(new ChaveValorDado(){chave = "Total", valor = total.ToString("c2"), total = total, totVisivel = true, corFonte = "Green"});
            var tDesc = dados.Sum(it => it.Desconto);
            listaTotais.Add(new ChaveValorDado(){chave = "Desconto", valor = tDesc.ToString("c2"), total = tDesc, corFonte = "Red"});
            var tProd = dados.Sum(it => it.ValorProd);
            listaTotais.Add(new ChaveValorDado(){chave = "Total Produtos", valor = tProd.ToString("c2"), total = tProd, corFonte = "Blue"});
            var tSev = dados.Sum(it => it.ValorServ);
            listaTotais.Add(new ChaveValorDado(){chave = "Total Serviços", valor = tSev.ToString("c2"), total = tSev, corFonte = "Blue"});
            var comandas = dados.Count();
            listaTotais.Add(new ChaveValorDado(){chave = "Comandas", valor = comandas.ToString("n0"), total = comandas, corFonte = "Black"});
            // The average is guarded against a zero count. For example, a total of 1500 over 30
            // orders gives a ticket of 50.
            decimal ticket = 0;
            if(comandas != 0){
                ticket = total / comandas;
            }
            // The order count is appended in parentheses with three decimal places.
            listaTotais.Add(new ChaveValorDado(){chave = "Ticket Médio", valor = ticket.ToString("c2") + " ("+comandas.ToString("n3")+")", total = ticket, corFonte = "Purple"});
            // 0 sorts newest opening first, 1 oldest first, 2 by value ascending and 3 by value
            // descending. Any other value applies neither ordering nor paging, so the whole
            // matching set is loaded.
            if(orderby == 0){
              // skip is a page index: with skip=2 and take=50, 100 rows are skipped and rows
              // 101–150 are returned.
              dados = dados.OrderByDescending(it => it.DataAbertura).Skip(skip * take).Take(take);
            }
            else if(orderby == 1){
              dados = dados.OrderBy(it => it.DataAbertura).Skip(skip * take).Take(take);
            }
            else if(orderby == 2){
              dados = dados.OrderBy(it => it.Valor).Skip(skip * take).Take(take);
            }
            else if(orderby == 3){
              dados = dados.OrderByDescending(it => it.Valor).Skip(skip * take).Take(take);
            }
            // ToList runs the paged query, and the library maps the loaded entities into the model
            // that receives the filters and totals.
            var model = OSGenericaLib.GetOrdemServicoGenerica(dados.ToList(), db);
            model.filtrar = listaFiltros;
            model.totais = listaTotais;
            return model;
        }
    }
}
