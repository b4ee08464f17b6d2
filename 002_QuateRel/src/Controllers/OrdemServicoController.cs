/*
 * Serves one POST endpoint that searches service orders and returns one page of them, plus filter
 * options and panel totals. The request's selected filters fix the date range, which defaults to
 * today. They also narrow the query that OSLib builds from the search type, value and idECF. The
 * same filtered query then feeds three things in turn: recomputed filter counts merged back into
 * the caller's list, money and count totals over every matching order, and the ordered, paged rows
 * that OSLib turns into the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Http.Extensions;
using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels;
using DorsaTix.Helpers;
using QuateRel.Models;

namespace QuateRel.Controllers
{
    /// <summary>
    /// Routes resolve to api/OrdemServico plus each action's template.
    /// </summary>
    [Route("api/[controller]")]
    public class OrdemServicoController : Controller
    {
        /// <summary>
        /// Database context received through the constructor and passed to every OSLib call.
        /// </summary>
        private DadosContext db;

        public OrdemServicoController(DadosContext _db)
        {
            db = _db;
        }

        [HttpPost("GetOrdemServicoByBusca")]
        public ListaModelBase GetOrdemServicoByBusca(
            int tipoBusca,
            string valor,
            int idECF,
            int orderby,
            int skip,
            [FromBody]List<ChaveValorDado> listaFiltros,
            int take = 50)
        {
            IQueryable<OrdemServico> ordens = null;
            DateTime data1 = UtilDatasCliServ.GetDataMinima();
            DateTime data2 = UtilDatasCliServ.GetDataMinima();

            // A selected "Período" entry supplies both dates; with none, both default to today's
            // date, so an unfiltered search covers a single day.
            if (listaFiltros.Any(it => it.sel && it.chave == "Período"))
            {
                var periodo = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");
                data1 = periodo.data1;
                data2 = periodo.data2;
            }
            else
            {
                data1 = DateTime.Now.Date;
                data2 = DateTime.Now.Date;
            }

            // The base query comes back as an IQueryable, so the Where, Sum, Count and paging
            // steps below are composed onto it before any rows are loaded.
            ordens = QuateRel.Lib.OS.OSLib.GetOrdemServicoByBusca(data1, data2, tipoBusca, valor, idECF, db);

            if (listaFiltros.Any(it => it.sel))
            {
                // Each list filter uses only the selected entries under its key.
                if (listaFiltros.Any(it => it.sel && it.chave == "Destinatário"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Destinatário")
                        .Select(it => it.idInfo)
                        .Distinct()
                        .ToList();

                    // Null ids are mapped to 0 by ?? before Contains, so selecting the entry with
                    // idInfo 0 also matches orders with no value. For example, ids {3, 0} keep
                    // orders whose IdDestinatario is 3 or null, while ids {3} drop the null ones.
                    if (listaIds.Any(it => it == 0))
                    {
                        ordens = ordens.Where(it => listaIds.Contains(it.IdDestinatario ?? 0) || it.IdDestinatario == null);
                    }
                    else
                    {
                        ordens = ordens.Where(it => listaIds.Contains(it.IdDestinatario ?? 0));
                    }
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Analista inicial"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Analista inicial")
                        .Select(it => it.idInfo)
                        .Distinct()
                        .ToList();

                    // Same rule as above: idInfo 0 stands for orders with no initial analyst.
                    if (listaIds.Any(it => it == 0))
                    {
                        ordens = ordens.Where(it => listaIds.Contains(it.IdAnalistaInicial ?? 0) || it.IdAnalistaInicial == null);
                    }
                    else
                    {
                        ordens = ordens.Where(it => listaIds.Contains(it.IdAnalistaInicial ?? 0));
                    }
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Pessoa recebeu"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Pessoa recebeu")
                        .Select(it => it.idInfo)
                        .Distinct()
                        .ToList();

                    // Same rule as above: idInfo 0 stands for orders with no value in
                    // IdPessoaRecebeu.
                    if (listaIds.Any(it => it == 0))
                    {
                        ordens = ordens.Where(it => listaIds.Contains(it.IdPessoaRecebeu ?? 0) || it.IdPessoaRecebeu == null);
                    }
                    else
                    {
                        ordens = ordens.Where(it => listaIds.Contains(it.IdPessoaRecebeu ?? 0));
                    }
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Status"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Status")
                        .Select(it => it.idInfo)
                        .Distinct()
                        .ToList();

                    // Status ids are compared directly, without the 0-for-null mapping used above.
                    ordens = ordens.Where(it => listaIds.Contains(it.IdStatusOrdemServico));
                }
            }

            //Bloco para atualizar os totais dos filtros
            var listaFiltrosOrdens = QuateRel.Lib.OS.OSLib.GetFiltrosOrdemServico(ordens, true, db);
            //chamada a util para que os filtros selecionados sejam atualizados
            listaFiltros = QuateRel.Lib.Helpers.Util.UnificarFiltros(listaFiltrosOrdens, listaFiltros);
            //guardando o período nos filtros.
            var filtroPeriod = listaFiltros.FirstOrDefault(it => it.chave == "Período");
            // The period is written back and marked selected even when it defaulted to today, so
            // the client sees the range that was actually used.
            if (filtroPeriod != null)
            {
                filtroPeriod.data1 = data1;
                filtroPeriod.data2 = data2;
                filtroPeriod.valor = data1.ToString("dd/MM/yyyy") + " até " + data2.ToString("dd/MM/yyyy");
                filtroPeriod.sel = true;
            }

            //feito agora os totalizadores do painel, que pode ser diferente dos filtros selecionados
            List<ChaveValorDado> totais = new List<ChaveValorDado>();
            // These sums and the count run before paging, so the panel covers every matching
            // order, not just the returned page.
            var total1 = ordens.Sum(it => it.Valor);
            totais.Add(new ChaveValorDado() { chave = "Total", valor = total1.ToString("c2"), total = total1, totVisivel = true, corFonte = "Green"});
            var total2 = ordens.Sum(it => it.Desconto);
            totais.Add(new ChaveValorDado() { chave = "Desconto", valor = total2.ToString("c2"), total = total2, corFonte = "Red" });
            var total3 = ordens.Sum(it => it.ValorProd);
            totais.Add(new ChaveValorDado() { chave = "Total Produtos", valor = total3.ToString("c2"), total = total3, corFonte = "Blue"});
            var total4 = ordens.Sum(it => it.ValorServ);
            totais.Add(new ChaveValorDado() { chave = "Total Serviços", valor = total4.ToString("c2"), total = total4, corFonte = "Blue" });
            var total7 = ordens.Count();
            totais.Add(new ChaveValorDado() { chave = "Comandas", valor = total7.ToString("n0"), total = total7, corFonte = "Black" });
            var total5 = 0M;
            // This guard stops the average from dividing by zero. For example, totals of 300.00
            // over 4 orders give a ticket of 75.00.
            if (total7 != 0)
            {
                total5 = total1 / total7;
            }
            // The label shows the average in currency, followed by the order count formatted with
            // three decimals.
            totais.Add(new ChaveValorDado() { chave = "Ticket Médio", valor = total5.ToString("c2") + " (" + total7.ToString("n3") + ")", total = total5, corFonte = "Purple" });

            // skip is a page index, not a row count: skip 2 with take 50 returns rows 100 to 149.
            // An orderby value outside 0 to 3 applies neither ordering nor paging, so every
            // matching row is returned.
            if (orderby == 0)
            {
                ordens = ordens.OrderByDescending(it => it.DataAbertura).Skip(skip * take).Take(take);
            }
            else if (orderby == 1)
            {
                ordens = ordens.OrderBy(it => it.DataAbertura).Skip(skip * take).Take(take);
            }
            else if (orderby == 2)
            {
                ordens = ordens.OrderBy(it => it.Valor).Skip(skip * take).Take(take);
            }
            else if (orderby == 3)
            {
                ordens = ordens.OrderByDescending(it => it.Valor).Skip(skip * take).Take(take);
            }

            // ToList runs the paged query; the filters and totals computed earlier are then
            // attached to the result.
            ListaModelBase ret = QuateRel.Lib.OS.OSLib.GetOrdemServico(ordens.ToList(), db);
            ret.filtrar = listaFiltros;
            ret.totais = totais;
            return ret;
        }
    }
}
