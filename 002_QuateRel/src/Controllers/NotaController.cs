/*
 * Serves a POST endpoint that searches notes (Nfe rows) and returns one page of them, plus filter
 * options and summary totals. A date range is taken from a selected "Período" filter or else
 * defaults to the current month, and NotaLib builds the base query from it and the search
 * arguments. The query is then narrowed by every selected filter key. Filter options are rebuilt
 * from the narrowed query and merged with the client's list, and totals are summed over all
 * matches. Only after that is the query ordered, paged and mapped into the returned model.
 */
using DorsaTix.Helpers;
using DorsaTix.MyModels;
using QuateRel.Models;
using Microsoft.AspNetCore.Mvc;
using QuateRel.Lib.Nota;
using QuateRel.Lib.Helpers;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Collections.Generic;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class NotaController : Controller
    {
        /// <summary>
        /// Database context injected through the constructor, used by every query and handed on to
        /// each NotaLib call.
        /// </summary>
        QuateRel.Models.DadosContext db;

        public NotaController(QuateRel.Models.DadosContext _db)
        {
            db = _db;
        }

        [HttpPost("GetNotaByBusca")]
        public ListaModelBase GetNotaByBusca(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody]List<ChaveValorDado> listaFiltros, int take = 50)
        {
            IQueryable<Nfe> res = null;

            var dti = UtilDatasCliServ.GetDataMinima();
            var dtf = UtilDatasCliServ.GetDataMinima();

            // Only the first selected "Período" entry supplies the range. Its data1 and data2 are
            // used as given.
            if (listaFiltros.Any(it => it.sel && it.chave == "Período"))
            {
                var dts = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");

                dti = dts.data1;
                dtf = dts.data2;
            }
            else
            {
                // Without a selected period, the range runs from GetPrimeiroDiaMes to
                // GetDiaHojeMes, each passed through GetDataInicio.
                dti = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
                dtf = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }

            res = NotaLib.GetNotaByBusca(dti, dtf, tipoBusca, valor, idECF, db);

            // The entity filters below use only the selected entries of each key, so an
            // unselected entry with a matching key does not narrow the result.
            if (listaFiltros.Any(it => it.sel))
            {
                if (listaFiltros.Any(it => it.sel && it.chave == "Destinatário"))
                {
                    // Distinct ids of the selected "Destinatário" entries. A selected id of 0 also
                    // matches notes whose recipient is null.
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Destinatário").Select(it => it.idInfo).Distinct().ToList();

                    if (listaIds.Any(it => it == 0))
                        res = res.Where(it => listaIds.Contains(it.IdPessoaDestinatario ?? 0) || it.IdPessoaDestinatario == null);
                    else
                        res = res.Where(it => listaIds.Contains(it.IdPessoaDestinatario ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Emitente"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Emitente").Select(it => it.idInfo).Distinct().ToList();

                    if (listaIds.Any(it => it == 0))
                        res = res.Where(it => listaIds.Contains(it.IdPessoaEmitente ?? 0) || it.IdPessoaEmitente == null);
                    else
                        res = res.Where(it => listaIds.Contains(it.IdPessoaEmitente ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Transportadora"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Transportadora").Select(it => it.idInfo).Distinct().ToList();

                    if (listaIds.Any(it => it == 0))
                        res = res.Where(it => listaIds.Contains(it.IdPessoaTransportadora ?? 0) || it.IdPessoaTransportadora == null);
                    else
                        res = res.Where(it => listaIds.Contains(it.IdPessoaTransportadora ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Forma emissão"))
                {
                    // Null ids are compared as 0 here, so selecting id 0 matches notes with no
                    // emission form. The same holds for "Tipo documento" below.
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Forma emissão").Select(it => it.idInfo).Distinct().ToList();

                    res = res.Where(it => listaIds.Contains(it.IdFormaEmissaoNfe ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Tipo documento"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Tipo documento").Select(it => it.idInfo).Distinct().ToList();

                    res = res.Where(it => listaIds.Contains(it.IdTipoDocumentoNfe ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Status"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Status").Select(it => it.idInfo).Distinct().ToList();

                    res = res.Where(it => listaIds.Contains(it.IdStatusNfe));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Modelo"))
                {
                    // "Modelo" and "Natureza Operação" match on the entry's valor text rather than
                    // on idInfo.
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Modelo").Select(it => it.valor).Distinct().ToList();

                    res = res.Where(it => listaIds.Contains(it.Modelo));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Natureza Operação"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Natureza Operação").Select(it => it.valor).Distinct().ToList();

                    res = res.Where(it => listaIds.Contains(it.DescricaoNatureza));
                }
            }

            // Filter options are built from the already narrowed query, so they reflect only the
            // notes still matching. UnificarFiltros then merges them with the list the client
            // sent.
            var listaFiltrosN = NotaLib.GetFiltrosNota(res, true, db);
            listaFiltros = Util.UnificarFiltros(listaFiltrosN, listaFiltros);

            // The period entry is rewritten with the dates actually used and marked selected, so
            // the client shows the applied range even when the month default was used.
            var filtroDatas = listaFiltros.FirstOrDefault(it => it.chave == "Período");

            if (filtroDatas != null)
            {
                filtroDatas.data1 = dti;
                filtroDatas.data2 = dtf;
                filtroDatas.valor = dti.ToString("dd/MM/yyyy") + " até " + dtf.ToString("dd/MM/yyyy");
                filtroDatas.sel = true;
            }

            // Each Sum and Count runs as its own query over all matching notes, before paging, so
            // totals cover every result rather than just the returned page.
            var totais = new List<ChaveValorDado>();

            var total = res.Sum(it => it.TotalNota);
            totais.Add(new ChaveValorDado { chave = "Total", valor = total.ToString("c2"), total = total, totVisivel = true, corFonte = "Green" });

            var desconto = res.Sum(it => it.TotalDesconto);
            totais.Add(new ChaveValorDado { chave = "Desconto", valor = desconto.ToString("c2"), total = desconto, corFonte = "Red" });

            var outros = res.Sum(it => it.TotalOutrasDespesas);
            totais.Add(new ChaveValorDado { chave = "Outras despesas", valor = outros.ToString("c2"), total = outros, corFonte = "Blue" });

            var frete = res.Sum(it => it.TotalFrete);
            totais.Add(new ChaveValorDado { chave = "Frete", valor = frete.ToString("c2"), total = frete, corFonte = "Blue" });

            var reg = res.Count();
            totais.Add(new ChaveValorDado { chave = "Registros", valor = reg.ToString("n0"), total = reg, corFonte = "Black" });

            // The average is left at 0 when nothing matches, which avoids dividing by zero. For
            // example, a total of 1000 over 4 notes gives 250.
            decimal ticket = 0;
            if (reg != 0)
                ticket = total / reg;

            // The label appends the record count in "n3" format after the average.
            totais.Add(new ChaveValorDado { chave = "Ticket Médio", valor = ticket.ToString("c2") + " (" + reg.ToString("n3") + ")", total = ticket, corFonte = "Purple" });

            //Ordenar a lista
            if (orderby == 0)
                res = res.OrderByDescending(it => it.DataEmissao).Skip(skip * take).Take(take);
            else if (orderby == 1)
                res = res.OrderBy(it => it.DataEmissao).Skip(skip * take).Take(take);
            else if (orderby == 2)
                res = res.OrderBy(it => it.TotalNota).Skip(skip * take).Take(take);
            else if (orderby == 3)
                res = res.OrderByDescending(it => it.TotalNota).Skip(skip * take).Take(take);

            // ToList runs the paged query. GetNota builds the model from those rows before the
            // filters and totals are attached.
            var model = NotaLib.GetNota(res.ToList(), db);
            model.filtrar = listaFiltros;
            model.totais = totais;

            return model;
        }
    }
}
