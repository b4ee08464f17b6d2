/*
 * Serves the cash-register movement screens (sangrias and suprimentos, i.e. withdrawals and
 * top-ups), plus add, delete and print actions, over HTTP. Both list actions follow the same path:
 * build an unpaged query, compute totals over all of it, then page it and hand the page to
 * MaloteMovimentosLib.GetMaloteMovimentos, which shapes the ListaModelBase. The search action also
 * resolves a date range first and merges the filter options found in the data with the filters the
 * client sent. Writes and printing are passed straight to the library classes along with the
 * shared context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using System.Net.Http;
using System.Security.Cryptography;
using System.Data;
using QuateRel.Models;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using DorsaTix.MyModels;
using DorsaTix.Helpers;
using QuateRel.Lib.Helpers;
using QuateRel.Lib.ImpNaoFiscal;
using DorsaTix.MyModels.MaloteMov;
using QuateRel.Lib.MaloteMov;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class MaloteMovimentosController : Controller
    {
        /// <summary>
        /// Context injected per request; every action passes this same instance on to the library
        /// calls.
        /// </summary>
        DadosContext db;

        public MaloteMovimentosController(DadosContext _db)
        {
            db = _db;
        }

        #region caixa

        /// <summary>
        /// Lists movements of one ECF that have no IdMaloteCuponsFiscais yet, excluding rows whose
        /// IdSituacoesItens is 500.
        /// </summary>
        [HttpGet("GetMaloteMovimentosByCaixa")]
        public ListaModelBase GetMaloteMovimentosByCaixa(int tipoBusca, string valor, int idECF, int orderby, int skip, int take = 50)
        {
            var qry = db.MaloteMovimentos
                .Include(it => it.IdTipoMovimentoNavigation)
                .Include(it => it.IdFormaPagamentoNavigation)
                .Include(it => it.IdVeiculosNavigation)
                .Include(it => it.IdPessoaNavigation)
                .Where(e => e.IdMaloteCuponsFiscais == null && e.IdEcf == idECF && e.IdSituacoesItens != 500);

            List<ChaveValorDado> totais = new List<ChaveValorDado>();

            // Totals run over the full filtered query before paging, so they cover every matching
            // row, not just the returned page; each Sum and Count is its own database query.
            decimal tot = qry.Sum(it => it.Valor);
            totais.Add(new ChaveValorDado() { chave = "Total", valor = tot.ToString("c2"), total = tot, totVisivel = true, corFonte = "Green"});

            // Sangrias are rows with Suprimento false and suprimentos rows with Suprimento true,
            // so the two together add up to Total.
            decimal sangrias = qry.Where(it => it.Suprimento == false).Sum(it => it.Valor);
            totais.Add(new ChaveValorDado() { chave = "Sangrias", valor = sangrias.ToString("c2"), total = sangrias, corFonte = "Red" });

            decimal suprimentos = qry.Where(it => it.Suprimento == true).Sum(it => it.Valor);
            totais.Add(new ChaveValorDado() { chave = "Suprimentos", valor = suprimentos.ToString("c2"), total = suprimentos, corFonte = "Blue" });


            int quant = qry.Count();
            totais.Add(new ChaveValorDado() { chave = "Movimentos", valor = quant.ToString("n0"), total = quant, corFonte = "Black" });

            // skip is a page index, not a row count: skip=2, take=50 skips 100 rows and returns
            // rows 101 to 150. orderby 0 gives newest first, 1 oldest first.
            if (orderby == 0)
            {
                qry = qry.OrderByDescending(it => it.DataMovimento)
                .Skip(skip * take).Take(take);
            }
            else if (orderby == 1)
            {
                qry = qry.OrderBy(it => it.DataMovimento)
                .Skip(skip * take).Take(take);
            }


            // Only the current page is materialized; the totals computed above are attached after
            // the library builds the result.
            var dt = MaloteMovimentosLib.GetMaloteMovimentos(qry.ToList(), db);
            dt.totais = totais;

            return dt;
        }


        [HttpPost("GetMaloteMovimentosByBusca")]
        public ListaModelBase GetMaloteMovimentosByBusca(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody]List<ChaveValorDado> listaFiltros, int take = 50)
        {
            DateTime dataIni = UtilDatasCliServ.GetDataMinima();
            DateTime dataFim = UtilDatasCliServ.GetDataMinima();

            // A selected "Período" filter supplies the range; without one the range defaults to
            // the first day of the current month through today.
            if (listaFiltros.Any(it => it.sel == true && it.chave == "Período"))
            {
                var filtroData = listaFiltros.FirstOrDefault(it => it.sel == true && it.chave == "Período");
                dataIni = filtroData.data1;
                dataFim = filtroData.data2;
            }
            else
            {
                dataIni = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
                dataFim = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }

            var qry = MaloteMovimentosLib.GetMaloteMovimentosByBusca(dataIni, dataFim, tipoBusca, valor, idECF, db);

            listaFiltros.Any(it => it.sel == true);
            // Filter options are derived from the date-bounded query, then merged with the
            // client's list so its selections carry over.
            var dadosFiltro = MaloteMovimentosLib.GetFiltrosMaloteMovimentos(qry, true, db);
            listaFiltros = Util.UnificarFiltros(dadosFiltro, listaFiltros);

            // The "Período" entry is rewritten with the effective range and marked selected, so
            // the client sees the range actually used even when it was defaulted; the label is
            // both dates in dd/MM/yyyy joined by " até ".
            var filtroData2 = listaFiltros.FirstOrDefault(it => it.chave == "Período");
            if (filtroData2 != null)
            {
                filtroData2.data1 = dataIni;
                filtroData2.data2 = dataFim;
                filtroData2.valor = dataIni.ToString("dd/MM/yyyy") + " até " + dataFim.ToString("dd/MM/yyyy");
                filtroData2.sel = true;
            }


            List<ChaveValorDado> totais = new List<ChaveValorDado>();

            // As in the cash-register listing, totals cover the whole searched range before
            // paging.
            decimal tot = qry.Sum(it => it.Valor);
            totais.Add(new ChaveValorDado() { chave = "Total", valor = tot.ToString("c2"), total = tot, totVisivel = true, corFonte = "Green" });

            decimal sangrias = qry.Where(it => it.Suprimento == false).Sum(it => it.Valor);
            totais.Add(new ChaveValorDado() { chave = "Sangrias", valor = sangrias.ToString("c2"), total = sangrias, corFonte = "Red" });

            decimal suprimentos = qry.Where(it => it.Suprimento == true).Sum(it => it.Valor);
            totais.Add(new ChaveValorDado() { chave = "Suprimentos", valor = suprimentos.ToString("c2"), total = suprimentos, corFonte = "Blue" });


            int quant = qry.Count();
            totais.Add(new ChaveValorDado() { chave = "Movimentos", valor = quant.ToString("n0"), total = quant, corFonte = "Black" });
            
            if (orderby == 0)
            {
                qry = qry.OrderByDescending(it => it.DataMovimento)
                .Skip(skip * take).Take(take);
            }
            else if (orderby == 1)
            {
                qry = qry.OrderBy(it => it.DataMovimento)
                .Skip(skip * take).Take(take);
            }

            var dt = MaloteMovimentosLib.GetMaloteMovimentos(qry.ToList(), db);
            // The merged filter list goes back to the client so it can redraw its filter panel.
            dt.filtrar = listaFiltros;
            dt.totais = totais;

            return dt;
        }

        [HttpPost("AddMaloteMovimento")]
        public ErroValidacaoDado AddMaloteMovimento(int idEcf, [FromBody]MaloteMovimentoDado obj)
        {
            // Validation and saving happen in the library; its ErroValidacaoDado result is
            // returned to the client unchanged.
            return MaloteMovimentosLib.AddMaloteMovimento(obj, idEcf, db);
        }

        [HttpGet("DeleteMaloteMovimento")]
        public ErroValidacaoDado DeleteMaloteMovimento(int idEcf, int idMaloteMovimento)
        {
            return MaloteMovimentosLib.DeleteMaloteMovimento(idMaloteMovimento, idEcf, db);
        }


        [HttpGet("GetImprimirMaloteMovimento")]
        public async Task<IActionResult> GetImprimirMaloteMovimento(int idMaloleMovimento, int idImpNaoFiscal, int idEmp)
        {
            // Printing is attempted only if the movement exists; the response is Ok either way, so
            // a missing id does not show up as an error.
            var mov = db.MaloteMovimentos.FirstOrDefault(it => it.IdMaloteMovimentos == idMaloleMovimento);
            if (mov != null)
            {
                ImpNaoFiscalLib.ImprimirMaloteMovimento(idMaloleMovimento, idImpNaoFiscal, idEmp, db);
            }

            return Ok();
        }
        #endregion

    }
}
