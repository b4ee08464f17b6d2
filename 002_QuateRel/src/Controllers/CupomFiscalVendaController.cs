/*
 * ASP.NET Core controller under api/CupomFiscalVenda that deletes sales, builds a sale from a
 * pre-sale reference, reads pre-sale data, lists sales and sale items for an ECF with filters,
 * totals and paging, and prints a sale. Each action hands the data work to CupomFiscalVendaLib,
 * FiltrosDadoLib or ImpNaoFiscalLib and passes along the injected DadosContext. Both listing
 * actions follow the same steps. They fetch a base query, narrow it by the selected filters,
 * rebuild the filter options from the narrowed set, compute totals on it, then materialize it and
 * attach filters and totals to the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;

using DorsaTix.MyModels;
using DorsaTix.MyModels.ListaDado;
using QuateRel;
using QuateRel.Lib.ImpNaoFiscal;
using QuateRel.Lib.Helpers;
using QuateRel.Lib.Login;
using QuateRel.Models;

using QuateRel.Lib.Relatorios;

using QuateRel.Lib;
using QuateRel.Lib.CupomVenda;


namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class CupomFiscalVendaController : Controller
    {
        /// <summary>
        /// Context received through dependency injection; every action passes this same instance
        /// into the library calls.
        /// </summary>
        private DadosContext db;
        public CupomFiscalVendaController(DadosContext _db)
        {
            db = _db;
        }

        [HttpGet("DelVenda")]
        public async Task<IActionResult> GetDelVenda(int idVenda, string motivo)
        {
            // The result of DelVenda is not checked, and there is no try/catch here, so an
            // exception reaches the framework instead of becoming an ErroValidacaoDado.
            CupomFiscalVendaLib.DelVenda(idVenda, motivo, db);
            return Ok();
        }

        [HttpPost("GerarVendaByPreVenda")]
        public ActionResult GerarVendaByPreVenda(string referencia, int idECF, [FromBody] List<ListaDado> listaPag)
        {
            // Failures are reported as 200 OK with the exception message in
            // ErroValidacaoDado.erros, so clients must inspect the body rather than the status
            // code.
            try { 
                var retorno = CupomFiscalVendaLib.GerarVendaByPreVenda(referencia, idECF, listaPag, db);
                // A null result from the library yields an empty 200 response.
                return retorno == null ? Ok() : Ok(retorno);
            }
            catch (Exception erro)
            {
                return Ok(new ErroValidacaoDado() { erros = erro.Message });
            }
        }

        [HttpGet("GetPreVendaCupomInfo")]
        public ActionResult GetPreVendaCupomInfo(string referencia, int idECF)
        {
            try
            {
                // The argument order here is referencia, db, idECF, unlike GerarVendaByPreVenda,
                // which takes idECF before the context.
                var tela = CupomFiscalVendaLib.GetPreVendaCupomInfo(referencia, db, idECF);
                return Ok(tela);
            }
            catch (Exception erro)
            {
                return Ok(new ErroValidacaoDado() { erros = erro.Message });
            }
            
        }

        [HttpPost("GetItensCupomFiscalVendaByCaixa")]
        public ListaModelBase GetItensCupomFiscalVendaByCaixa(int tipoBusca, string valor, int idECF, int orderby, int skip,[FromBody] List<ChaveValorDado> listaFiltros, int take = 50)
        {
            // vendas is narrowed by chained Where calls below and enumerated several times
            // afterwards, once for each Sum and once for ToList.
            var vendas = CupomFiscalVendaLib.GetItensCupomFiscalVendaByCaixa(tipoBusca, valor, idECF, db);
            // listaFiltros comes from the request body and is dereferenced without a null check.
            // Only entries with sel true count, so with none selected the base set is used
            // unchanged.
            if (listaFiltros.Any(it => it.sel == true))
            {

                if (listaFiltros.Any(it => it.sel && it.chave == "Tamanhos"))
                {
                    // Selected ids under the same key are combined with OR through Contains, and
                    // different keys combine with AND. For example, Tamanhos {3,5} plus Cores {7}
                    // keeps items of size 3 or 5 that also have color 7.
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Tamanhos").Select(it => it.idInfo).Distinct().ToList();
                    // A null IdTamanhos is compared as 0, so such items survive only when id 0 is
                    // among the selections.
                    vendas = vendas.Where(it => listaIds.Contains(it.IdTamanhos ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Cores"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Cores").Select(it => it.idInfo).Distinct().ToList();
                    vendas = vendas.Where(it => listaIds.Contains(it.IdCores ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Fabricantes"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Fabricantes").Select(it => it.idInfo).Distinct().ToList();
                    // Fabricantes, Marcas, Modelos and Departamentos are read through the item's
                    // IdProdutosNavigation product, with null ids treated as 0.
                    vendas = vendas.Where(it => listaIds.Contains(it.IdProdutosNavigation.IdFabricantes ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Marcas"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Marcas").Select(it => it.idInfo).Distinct().ToList();
                    vendas = vendas.Where(it => listaIds.Contains(it.IdProdutosNavigation.IdMarcas ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Modelos"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Modelos").Select(it => it.idInfo).Distinct().ToList();
                    vendas = vendas.Where(it => listaIds.Contains(it.IdProdutosNavigation.IdModelos ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Departamentos"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Departamentos").Select(it => it.idInfo).Distinct().ToList();
                    vendas = vendas.Where(it => listaIds.Contains(it.IdProdutosNavigation.IdDepartamentos ?? 0));
                }

            }

            // Filter options are computed from the already filtered items and then merged with the
            // request's list; the merged list is what the client receives in lista.filtrar.
            var listaFiltrosDbValido = FiltrosDadoLib.GetFiltrosProdVendas(vendas, false, db);
            listaFiltros = QuateRel.Lib.Helpers.Util.UnificarFiltros(listaFiltrosDbValido, listaFiltros);

            

            var listaTotais = new List<ChaveValorDado>();
            // Totals cover every filtered item, because this action applies no paging.
            var totalValor = vendas.Sum(it => it.ValorTotalLiquido);
            listaTotais.Add(new ChaveValorDado() { chave = "Total", valor = totalValor.ToString("c2"), total = totalValor, totVisivel = true, corFonte = "Blue" });
            var totalCusto = vendas.Sum(it => it.CustoTotalLiquido);
            listaTotais.Add(new ChaveValorDado() { chave = "Total Custo", valor = totalCusto.ToString("c2"), total = totalCusto, corFonte = "Green" });

            // Guards the margin division; with zero total value the "Total Lucro" entry is
            // omitted.
            if (totalValor != 0)
            {
                var totalLucro = totalValor - totalCusto;
                // Margin as a percent of sales. For example, value 200 and cost 150 give profit 50
                // and 50 / 200 * 100 = 25, shown as "(25%)" after the summed per-item profit.
                var totalLucroPer = totalLucro / totalValor * 100;
                totalLucroPer = Math.Round(totalLucroPer, 2);

                var lucroTot = vendas.Sum(it => it.ValorTotalLiquido - it.CustoTotalLiquido);
                listaTotais.Add(new ChaveValorDado() { chave = "Total Lucro", valor = lucroTot.ToString("c2") + " (" + totalLucroPer + "%)", total = totalCusto, corFonte = "Purple" });
            }

            var totalQtd = vendas.Sum(it => it.Quantidade);
            // Quantity is formatted with three decimals, so fractional quantities show.
            listaTotais.Add(new ChaveValorDado() { chave = "Quantidade", valor = totalQtd.ToString("n3"), total = totalQtd, corFonte = "Black" });

            decimal ticket = 0;
            if (totalQtd != 0)
            {
                // Average value per unit sold. For example, value 200 over quantity 8 gives 25.
                ticket = totalValor / totalQtd;
            }
            listaTotais.Add(new ChaveValorDado() { chave = "Ticket Médio", valor = ticket.ToString("c2") + " (" + totalQtd.ToString("n3") + ")", total = ticket, corFonte = "Purple" });

            var listaVendas = vendas.ToList();
            var lista = CupomFiscalVendaLib.GetItensProdCupomFiscalVendas(listaVendas, db);
            lista.filtrar = listaFiltros;
            lista.totais = listaTotais;
            return lista;
        }

        [HttpPost("GetCupomFiscalVendaByCaixa")]
        public ListaModelBase GetCupomFiscalVendaByCaixa(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody] List<ChaveValorDado> listaFiltros, int take = 50)
        {
            // Same flow as the item listing, but over whole sales, with different filter keys,
            // totals and an ordering/paging step.
            var vendas = CupomFiscalVendaLib.GetCupomFiscalVendaByCaixa(tipoBusca, valor, idECF, db);
            if (listaFiltros.Any(it => it.sel == true))
            {

                if (listaFiltros.Any(it => it.sel && it.chave == "Vendedor"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Vendedor").Select(it => it.idInfo).Distinct().ToList();
                    // idInfo 0 selects sales without a vendor: null vendors are kept alongside the
                    // other selected ids.
                    if (listaIds.Any(it => it == 0))
                    {
                        vendas = vendas.Where(it => listaIds.Contains(it.IdVendedor ?? 0) || it.IdVendedor == null);
                    }
                    else
                    {
                        vendas = vendas.Where(it => listaIds.Contains(it.IdVendedor ?? 0));
                    }
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Cliente"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Cliente").Select(it => it.idInfo).Distinct().ToList();
                    if (listaIds.Any(it => it == 0))
                    {
                        // As with Vendedor, id 0 also keeps sales with no client.
                        vendas = vendas.Where(it => listaIds.Contains(it.IdClientes ?? 0) || it.IdClientes == null);
                    }
                    else
                    {
                        vendas = vendas.Where(it => listaIds.Contains(it.IdClientes ?? 0));
                    }
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Referência"))
                {
                    // Referência filters by the option's text (valor), not by idInfo.
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Referência").Select(it => it.valor).Distinct().ToList();
                    if (listaIds.Any(it => it == "Sem referência"))
                    {
                        // The "Sem referência" option also keeps sales whose reference is null or
                        // empty.
                        vendas = vendas.Where(it => listaIds.Contains(it.NomeReferenciaPreVenda) || it.NomeReferenciaPreVenda == null || it.NomeReferenciaPreVenda == "");
                    }
                    else
                    {
                        vendas = vendas.Where(it => listaIds.Contains(it.NomeReferenciaPreVenda));
                    }
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Forma pagamento"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Forma pagamento").Select(it => it.idInfo).Distinct().ToList();
                    // Payment method is resolved by a separate query over PagamentosCupomFiscal.
                    // It collects ids of sales that have a matching payment, have no
                    // IdMaloteCuponsFiscais and are in situation 1 or 200. The sales are then
                    // limited to those ids.
                    var listaIdsVendas = db.PagamentosCupomFiscal
                        .Where(it =>
                            it.IdCupomFiscalVendaNavigation.IdMaloteCuponsFiscais == null &&
                            (it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1 ||
                            it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 200) &&
                            listaIds.Contains(it.IdFormaPagamento))
                        .Select(it => it.IdCupomFiscalVenda)
                        .Distinct().ToList();

                    vendas = vendas.Where(it => listaIdsVendas.Contains(it.IdCupomFiscalVenda));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Situação"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Situação").Select(it => it.idInfo).Distinct().ToList();
                    // Filters by IdSituacoesItens directly; unlike the vendor and client filters,
                    // there is no null handling here.
                    vendas = vendas.Where(it => listaIds.Contains(it.IdSituacoesItens ));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Nota"))
                {
                    var listaIds = listaFiltros.Where(it => it.sel && it.chave == "Nota").Select(it => it.idInfo).Distinct().ToList();
                    // Nota option 1 keeps sales with an NFe key (non-empty and not "0"), and
                    // option 2 keeps sales without one. Selecting both or neither leaves the set
                    // unfiltered.
                    if (listaIds.Any(it => it == 1) && !listaIds.Any(it => it == 2))
                    {
                        vendas = vendas.Where(it => !string.IsNullOrEmpty(it.ChaveNfe) && it.ChaveNfe != "0");
                    }
                    if (listaIds.Any(it => it == 2) && !listaIds.Any(it => it == 1))
                    {
                        vendas = vendas.Where(it => string.IsNullOrEmpty(it.ChaveNfe) || it.ChaveNfe == "0");
                    }
                }
            }

            var listaFiltrosDbValido = FiltrosDadoLib.GetFiltrosVendas(vendas, false, db);
            listaFiltros = QuateRel.Lib.Helpers.Util.UnificarFiltros(listaFiltrosDbValido, listaFiltros);

            var listaTotais = new List<ChaveValorDado>();

            // Every total below counts only sales with IdSituacoesItens == 1, even when the
            // Situação filter let others through.
            var totalValor = vendas.Where(it => it.IdSituacoesItens == 1).Sum(it => it.ValorTotalLiquido);
            listaTotais.Add(new ChaveValorDado() {chave = "Total"
                , valor = totalValor.ToString("c2")
                , total = totalValor, totVisivel = true, corFonte = "Green"
            });

            var totalDesconto = vendas.Where(it => it.IdSituacoesItens == 1).Sum(it => it.Desconto);
            listaTotais.Add(new ChaveValorDado()
            {
                chave = "Desconto",
                valor = totalDesconto.ToString("c2"),
                total = totalDesconto, corFonte = "Red"
            });

            var totalAcrescimo = vendas.Where(it => it.IdSituacoesItens == 1).Sum(it => it.Acrescimo);
            listaTotais.Add(new ChaveValorDado() { chave = "Acrescimo", valor = totalAcrescimo.ToString("c2"), total = totalAcrescimo, corFonte = "Blue" });

            // "Notas" sums sales with a positive Coo or a usable NFe key. For example, sales of 40
            // (Coo 12), 60 (key "0", Coo 0) and 30 (valid key) give 70.
            var totalNotas = vendas.Where(it =>
                it.IdSituacoesItens == 1 &&
                (it.Coo > 0 || (!string.IsNullOrEmpty(it.ChaveNfe) && it.ChaveNfe != "0")))
                .Sum(it => it.ValorTotalLiquido);
            listaTotais.Add(new ChaveValorDado() { chave = "Notas", valor = totalNotas.ToString("c2"), total = totalNotas, corFonte = "Black" });

            // "Comandas" is the count of sales in situation 1; the ticket divides total value by
            // it. For example, 300 over 4 sales gives 75.
            var totalQtd = vendas.Where(it => it.IdSituacoesItens == 1).Count();
            listaTotais.Add(new ChaveValorDado() { chave = "Comandas", valor = totalQtd.ToString("n0"), total = totalQtd, corFonte = "Black" });

            decimal ticket = 0;
            if (totalQtd != 0)
            {
                ticket = totalValor / totalQtd;
            }
            listaTotais.Add(new ChaveValorDado() { chave = "Ticket Médio", valor = ticket.ToString("c2") + " (" + totalQtd.ToString("n3") + ")", total = ticket, corFonte = "Purple" });



            // Totals are already computed, so they reflect all filtered sales and not just the
            // page. skip is a page index: skip 2 with take 50 returns rows 101–150. Any orderby
            // other than 0–3 leaves the set unordered and unpaged, so the whole filtered set is
            // returned.
            if (orderby == 0)
            {
                vendas = vendas.OrderByDescending(it => it.DataInicioEmissao).Skip(skip * take).Take(take);
            }
            else if (orderby == 1)
            {
                vendas = vendas.OrderBy(it => it.DataInicioEmissao).Skip(skip * take).Take(take);
            }
            else if (orderby == 2)
            {
                vendas = vendas.OrderBy(it => it.ValorTotalLiquido).Skip(skip * take).Take(take);
            }
            else if (orderby == 3)
            {
                vendas = vendas.OrderByDescending(it => it.ValorTotalLiquido).Skip(skip * take).Take(take);
            }

            // Materializes only the current page and hands it to the library to build the response
            // model.
            var lista = CupomFiscalVendaLib.GetCupomFiscalVendas(vendas.ToList(), db);
            lista.filtrar = listaFiltros;
            lista.totais = listaTotais;
            return lista;
        }

        [HttpGet("GetImprimirVenda")]
        public async Task<IActionResult> GetImprimirVenda(int idVenda, int idImpNaoFiscal, int idEmp)
        {
            // The sale is loaded only to check that it exists; printing receives just the id.
            var venda = db.CupomFiscalVenda.FirstOrDefault(it => it.IdCupomFiscalVenda == idVenda);
            if (venda != null)
            {
                ImpNaoFiscalLib.ImprimirCupomFiscal(idVenda, idImpNaoFiscal, idEmp, db);
            }
            
            // Returns an empty 200 whether or not the sale was found and printed.
            return Ok();
        }
    }
}
