using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using DorsaTix.MyModels;
using QuateRel.Models;
using QuateRel.Lib.CupomVenda;
using QuateRel.Lib.Helpers;
using DorsaTix.Helpers;

namespace QuateRel.Controllers
{
    /// <summary>
    /// Every action is reached by POST under api/ followed by the controller name without
    /// "Controller", plus the sub-path given in its own attribute.
    /// </summary>
    [Route("api/[controller]")]
    public class CupomFiscalBuscaController : Controller
    {
        /// <summary>
        /// The context injected through the constructor. Each action builds its queries on it and
        /// also passes it to the library helpers, so all work in one request shares this context.
        /// </summary>
        private DadosContext db;

        /// <summary>
        /// Only stores the injected DadosContext; nothing else is set up per request.
        /// </summary>
        public CupomFiscalBuscaController(DadosContext _db)
        {
            db = _db;
        }

        /// <summary>
        /// Item-level search. It resolves the period, gets the base query from CupomFiscalBuscaLib,
        /// narrows it by the selected attribute groups, rebuilds the filter options from that
        /// narrowed query, writes the effective period back into the filters, computes totals and
        /// then loads every matching item.
        /// </summary>
        [HttpPost("GetItensCupomFiscalVendaByBusca")]
        public ListaModelBase GetItensCupomFiscalVendaByBusca(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody]List<ChaveValorDado> listaFiltros, int take = 50)
        {
            IQueryable<ItensCupomFiscal> cfvs = null;
            // Both dates start at the UtilDatasCliServ minimum, but one of the two branches below
            // always overwrites them, so these starting values never reach the query.
            DateTime data1 = UtilDatasCliServ.GetDataMinima();
            DateTime data2 = UtilDatasCliServ.GetDataMinima();

            // Only a selected Período entry supplies the range, and an unselected one falls
            // through to the default. If several selected Período entries arrive, FirstOrDefault
            // takes the first in list order.
            if (listaFiltros.Any(it => it.sel && it.chave == "Período"))
            {
                ChaveValorDado cvFiltro = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");
                data1 = cvFiltro.data1;
                data2 = cvFiltro.data2;
            }
            else
            {
                // The default range is built by passing the UtilDatasCliServ first-of-month and
                // today values through GetDataInicio.
                data1 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
                data2 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }

            // The returned IQueryable is narrowed below by chaining Where clauses onto it, so the
            // attribute filters compose with whatever search the library already applied.
            cfvs = CupomFiscalBuscaLib.GetItensCupomFiscalVendaByBusca(data1, data2, tipoBusca, valor, idECF, db);

            // Same rule as the receipt search: any selected filter turns on the
            // product-attribute groups, each with its selected entries. A null attribute id is coalesced to 0, so it
            // matches only when 0 is among the ids.
            if (listaFiltros.Any(it => it.sel))
            {
                // Groups combine as AND because each one adds its own Where, and entries inside a
                // group combine as OR through Contains. For example, Tamanhos {3, 5} plus Cores
                // {7} keeps items whose IdTamanhos is 3 or 5 and whose IdCores is 7.
                if (listaFiltros.Any(it => it.sel && it.chave == "Tamanhos"))
                {
                    // Distinct removes ids the client sent twice. The list is captured by the
                    // lambda, so it must not be changed before the query runs.
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Tamanhos").Select(it => it.idInfo).Distinct().ToList();
                    cfvs = cfvs.Where(it => listaIds.Contains(it.IdTamanhos ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Cores"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Cores").Select(it => it.idInfo).Distinct().ToList();
                    cfvs = cfvs.Where(it => listaIds.Contains(it.IdCores ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Fabricantes"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Fabricantes").Select(it => it.idInfo).Distinct().ToList();
                    // Fabricantes, Marcas, Modelos and Departamentos are read through
                    // IdProdutosNavigation, so these groups test the related product row rather
                    // than the item itself.
                    cfvs = cfvs.Where(it => listaIds.Contains(it.IdProdutosNavigation.IdFabricantes ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Marcas"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Marcas").Select(it => it.idInfo).Distinct().ToList();
                    cfvs = cfvs.Where(it => listaIds.Contains(it.IdProdutosNavigation.IdMarcas ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Modelos"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Modelos").Select(it => it.idInfo).Distinct().ToList();
                    cfvs = cfvs.Where(it => listaIds.Contains(it.IdProdutosNavigation.IdModelos ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Departamentos"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Departamentos").Select(it => it.idInfo).Distinct().ToList();
                    cfvs = cfvs.Where(it => listaIds.Contains(it.IdProdutosNavigation.IdDepartamentos ?? 0));
                }
            }

            // The options are built from the already narrowed query, so they follow the current
            // selection rather than the whole period.
            List<ChaveValorDado> filtros = FiltrosDadoLib.GetFiltrosProdVendas(cfvs, true, db);

            // The merged list replaces listaFiltros, and everything below, including the returned
            // filtrar, uses the merged list.
            listaFiltros = Util.UnificarFiltros(filtros, listaFiltros);

            // This lookup omits the sel test, so any Período entry in the merged list receives the
            // effective range and is marked selected. The client therefore sees the range that was
            // applied, whether it was sent or defaulted.
            ChaveValorDado filtroData = listaFiltros.FirstOrDefault(it => it.chave == "Período");

            if (filtroData != null)
            {
                filtroData.data1 = data1;
                filtroData.data2 = data2;
                // The label is day/month/four-digit year for each end, joined by " até ". The "/"
                // in the format prints the current culture's date separator.
                filtroData.valor = data1.ToString("dd/MM/yyyy") + " até " + data2.ToString("dd/MM/yyyy");
                filtroData.sel = true;
            }

            List<ChaveValorDado> tots = new List<ChaveValorDado>();
            // Each Sum is its own aggregate over the full filtered query, so the totals cover
            // every matching item. Only this row sets totVisivel.
            decimal total5 = cfvs.Sum(it => it.ValorTotalLiquido);
            tots.Add(new ChaveValorDado()
            {
                chave = "Total",
                valor = total5.ToString("c2"),
                total = total5,
                totVisivel = true,
                corFonte = "Blue"
            });

            // The cost total is summed the same way from CustoTotalLiquido.
            decimal total3 = cfvs.Sum(it => it.CustoTotalLiquido);
            tots.Add(new ChaveValorDado()
            {
                chave = "Total Custo",
                valor = total3.ToString("c2"),
                total = total3,
                corFonte = "Green"
            });

            decimal total6 = 0;
            // Profit and margin are added only when the sales total is non-zero, which avoids
            // dividing by zero; with a zero total the Total Lucro row is absent. Example: total5 =
            // 200 and total3 = 150 give total6 = 50 and total7 = 50 / 200 * 100 = 25, rounded to
            // two places.
            if (total5 != 0)
            {
                total6 = total5 - total3;
                decimal total7 = total6 / total5 * 100;
                total7 = Math.Round(total7, 2);

                tots.Add(new ChaveValorDado()
                {
                    chave = "Total Lucro",
                    valor = total6.ToString("c2") + " (" + total7 + "%)",
                    total = total3,
                    corFonte = "Purple"
                });
            }

            // Quantity is a decimal sum and is shown with three decimals ("n3").
            decimal total2 = cfvs.Sum(it => it.Quantidade);
            tots.Add(new ChaveValorDado()
            {
                chave = "Quantidade",
                valor = total2.ToString("n3"),
                total = total2,
                corFonte = "Black"
            });

            decimal total4 = 0;
            // Average price per unit sold. Example: total5 = 300 and total2 = 4 give 75. With zero
            // quantity the row is still added, showing 0.
            if (total2 != 0)
            {
                total4 = total5 / total2;
            }
            tots.Add(new ChaveValorDado()
            {
                chave = "Ticket Médio",
                valor = total4.ToString("c2") + " (" + total2.ToString("n3") + ")",
                total = total4,
                corFonte = "Purple"
            });

            // ToList runs the filtered query and loads every matching item, with no paging. The
            // library then builds the ListaModelBase from that list.
            List<ItensCupomFiscal> listaCfvs = cfvs.ToList();

            ListaModelBase lista = CupomFiscalVendaLib.GetItensProdCupomFiscalVendas(listaCfvs, db);

            // These assignments replace whatever filtrar and totais the library may have set on
            // the model.
            lista.filtrar = listaFiltros;
            lista.totais = tots;

            return lista;
        }

        /// <summary>
        /// Same period resolution, option rebuild and Período write-back as the item search. No
        /// filter group is applied to the query, the totals list is empty, and the rows come from
        /// GetDatasCupomFiscalVendas over the whole period result.
        /// </summary>
        [HttpPost("GetDatasCupomFiscalVendaByBusca")]
        public ListaModelBase GetDatasCupomFiscalVendaByBusca(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody]List<ChaveValorDado> listaFiltros, int take = 50)
        {
            IQueryable<CupomFiscalVenda> cfvs = null;
            DateTime data1 = UtilDatasCliServ.GetDataMinima();
            DateTime data2 = UtilDatasCliServ.GetDataMinima();

            if (listaFiltros.Any(it => it.sel && it.chave == "Período"))
            {
                ChaveValorDado cvFiltro = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");
                data1 = cvFiltro.data1;
                data2 = cvFiltro.data2;
            }
            else
            {
                data1 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
                data2 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }

            cfvs = CupomFiscalBuscaLib.GetDatasCupomFiscalVendaByBusca(data1, data2, tipoBusca, valor, idECF, db);

            // Options come from the query exactly as the library returned it, because no selected
            // group narrows it here.
            List<ChaveValorDado> filtros = FiltrosDadoLib.GetFiltrosDatasVendas(cfvs, true, db);

            listaFiltros = Util.UnificarFiltros(filtros, listaFiltros);

            ChaveValorDado filtroData = listaFiltros.FirstOrDefault(it => it.chave == "Período");

            if (filtroData != null)
            {
                filtroData.data1 = data1;
                filtroData.data2 = data2;
                filtroData.valor = data1.ToString("dd/MM/yyyy") + " até " + data2.ToString("dd/MM/yyyy");
                filtroData.sel = true;
            }

            // An empty list is returned rather than null, so the client always receives a totais
            // collection.
            List<ChaveValorDado> tots = new List<ChaveValorDado>();

            // ToList loads every receipt the library query matched. No ordering or paging is
            // applied here.
            List<CupomFiscalVenda> listaCfvs = cfvs.ToList();

            ListaModelBase lista = CupomFiscalVendaLib.GetDatasCupomFiscalVendas(listaCfvs, db);

            lista.filtrar = listaFiltros;
            lista.totais = tots;

            return lista;
        }

        /// <summary>
        /// Same shape as the date endpoint, but it uses the library's Vends query and row builder
        /// and gets its options from GetFiltrosVendsVendas.
        /// </summary>
        [HttpPost("GetVendsCupomFiscalVendaByBusca")]
        public ListaModelBase GetVendsCupomFiscalVendaByBusca(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody]List<ChaveValorDado> listaFiltros, int take = 50)
        {
            IQueryable<CupomFiscalVenda> cfvs = null;
            DateTime data1 = UtilDatasCliServ.GetDataMinima();
            DateTime data2 = UtilDatasCliServ.GetDataMinima();

            if (listaFiltros.Any(it => it.sel && it.chave == "Período"))
            {
                ChaveValorDado cvFiltro = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");
                data1 = cvFiltro.data1;
                data2 = cvFiltro.data2;
            }
            else
            {
                data1 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
                data2 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }

            cfvs = CupomFiscalBuscaLib.GetVendsCupomFiscalVendaByBusca(data1, data2, tipoBusca, valor, idECF, db);

            List<ChaveValorDado> filtros = FiltrosDadoLib.GetFiltrosVendsVendas(cfvs, true, db);

            listaFiltros = Util.UnificarFiltros(filtros, listaFiltros);

            ChaveValorDado filtroData = listaFiltros.FirstOrDefault(it => it.chave == "Período");

            if (filtroData != null)
            {
                filtroData.data1 = data1;
                filtroData.data2 = data2;
                filtroData.valor = data1.ToString("dd/MM/yyyy") + " até " + data2.ToString("dd/MM/yyyy");
                filtroData.sel = true;
            }

            // No totals are computed for this view.
            List<ChaveValorDado> tots = new List<ChaveValorDado>();

            List<CupomFiscalVenda> listaCfvs = cfvs.ToList();

            ListaModelBase lista = CupomFiscalVendaLib.GetVendsCupomFiscalVendas(listaCfvs, db);

            lista.filtrar = listaFiltros;
            lista.totais = tots;

            return lista;
        }

        /// <summary>
        /// Same shape again, with the library's Clientes query and row builder. Its options come
        /// from the same GetFiltrosVendsVendas call as the preceding endpoint.
        /// </summary>
        [HttpPost("GetClientesCupomFiscalVendaByBusca")]
        public ListaModelBase GetClientesCupomFiscalVendaByBusca(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody]List<ChaveValorDado> listaFiltros, int take = 50)
        {
            IQueryable<CupomFiscalVenda> cfvs = null;
            DateTime data1 = UtilDatasCliServ.GetDataMinima();
            DateTime data2 = UtilDatasCliServ.GetDataMinima();

            if (listaFiltros.Any(it => it.sel && it.chave == "Período"))
            {
                ChaveValorDado cvFiltro = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");
                data1 = cvFiltro.data1;
                data2 = cvFiltro.data2;
            }
            else
            {
                data1 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
                data2 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }

            cfvs = CupomFiscalBuscaLib.GetClientesCupomFiscalVendaByBusca(data1, data2, tipoBusca, valor, idECF, db);

            List<ChaveValorDado> filtros = FiltrosDadoLib.GetFiltrosVendsVendas(cfvs, true, db);

            listaFiltros = Util.UnificarFiltros(filtros, listaFiltros);

            ChaveValorDado filtroData = listaFiltros.FirstOrDefault(it => it.chave == "Período");

            if (filtroData != null)
            {
                filtroData.data1 = data1;
                filtroData.data2 = data2;
                filtroData.valor = data1.ToString("dd/MM/yyyy") + " até " + data2.ToString("dd/MM/yyyy");
                filtroData.sel = true;
            }

            List<ChaveValorDado> tots = new List<ChaveValorDado>();

            List<CupomFiscalVenda> listaCfvs = cfvs.ToList();

            // The whole period result is loaded and handed to GetClientesCupomFiscalVendas.
            ListaModelBase lista = CupomFiscalVendaLib.GetClientesCupomFiscalVendas(listaCfvs, db);

            lista.filtrar = listaFiltros;
            lista.totais = tots;

            return lista;
        }

        /// <summary>
        /// Receipt search with paging. Filters narrow the query, totals are summed over the full
        /// filtered set, and only then are ordering and paging applied to the rows that are
        /// returned.
        /// </summary>
        [HttpPost("GetCupomFiscalVendaByBusca")]
        public ListaModelBase GetCupomFiscalVendaByBusca(int tipoBusca,string valor,int idECF,int orderby, int skip, [FromBody]List<ChaveValorDado> listaFiltros,int take = 50)
        {
            IQueryable<CupomFiscalVenda> cfvs = null;
            DateTime data1 = UtilDatasCliServ.GetDataMinima();
            DateTime data2 = UtilDatasCliServ.GetDataMinima();

            if (listaFiltros.Any(it => it.sel && it.chave == "Período"))
            {
                ChaveValorDado cvFiltro = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");
                data1 = cvFiltro.data1;
                data2 = cvFiltro.data2;
            }
            else
            {
                data1 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
                data2 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }

            cfvs = CupomFiscalBuscaLib.GetCupomFiscalVendaByBusca(data1, data2, tipoBusca, valor, idECF, db);

            // Once any filter is selected, each group below is applied with its own selected
            // entries.
            if (listaFiltros.Any(it => it.sel))
            {
                // With id 0 chosen, receipts without a seller match both through the coalesce to 0
                // and through the explicit null test. Without 0, a missing IdVendedor becomes 0,
                // which is not in the list, so those receipts drop out. Example: {0, 4} keeps
                // seller 4 plus unassigned receipts.
                if (listaFiltros.Any(it => it.sel && it.chave == "Vendedor"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Vendedor").Select(it => it.idInfo).Distinct().ToList();
                    if (listaIds.Any(it => it == 0))
                    {
                        cfvs = cfvs.Where(it => listaIds.Contains(it.IdVendedor ?? 0) || it.IdVendedor == null);
                    }
                    else
                    {
                        cfvs = cfvs.Where(it => listaIds.Contains(it.IdVendedor ?? 0));
                    }
                }

                // The client group follows the same rule as the seller group, with id 0 also
                // admitting receipts whose IdClientes is null.
                if (listaFiltros.Any(it => it.sel && it.chave == "Cliente"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Cliente").Select(it => it.idInfo).Distinct().ToList();
                    if (listaIds.Any(it => it == 0))
                    {
                        cfvs = cfvs.Where(it => listaIds.Contains(it.IdClientes ?? 0) || it.IdClientes == null);
                    }
                    else
                    {
                        cfvs = cfvs.Where(it => listaIds.Contains(it.IdClientes ?? 0));
                    }

                }

                // This group matches the text in valor rather than an id. The entry "Sem
                // referência" also admits receipts whose NomeReferenciaPreVenda is null or empty,
                // alongside any other names chosen.
                if (listaFiltros.Any(it => it.sel && it.chave == "Referência"))
                {
                    List<string> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Referência").Select(it => it.valor).Distinct().ToList();
                    if (listaIds.Any(it => it == "Sem referência"))
                    {
                        cfvs = cfvs.Where(it => listaIds.Contains(it.NomeReferenciaPreVenda) || it.NomeReferenciaPreVenda == null || it.NomeReferenciaPreVenda == "");
                    }
                    else
                    {
                        cfvs = cfvs.Where(it => listaIds.Contains(it.NomeReferenciaPreVenda));
                    }
                }

                // Matching receipt ids are fetched in a separate query and loaded into memory,
                // then used as a Contains list on the main query. That lookup ignores the period.
                // It keeps only payments whose receipt has a null IdMaloteCuponsFiscais and
                // IdSituacoesItens 1 or 200, and whose IdFormaPagamento is among the selected ids.
                if (listaFiltros.Any(it => it.sel && it.chave == "Forma pagamento"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Forma pagamento").Select(it => it.idInfo).Distinct().ToList();
                    List<int> listaIdsVendas = db.PagamentosCupomFiscal.Where(it => it.IdCupomFiscalVendaNavigation.IdMaloteCuponsFiscais == null && (it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1 || it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 200) && listaIds.Contains(it.IdFormaPagamento)).Select(it => it.IdCupomFiscalVenda).Distinct().ToList();
                    cfvs = cfvs.Where(it => listaIdsVendas.Contains(it.IdCupomFiscalVenda));
                }

                // Situação ids are compared directly with IdSituacoesItens, with no null handling
                // because the column is matched as a plain int.
                if (listaFiltros.Any(it => it.sel && it.chave == "Situação"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Situação").Select(it => it.idInfo).Distinct().ToList();
                    cfvs = cfvs.Where(it => listaIds.Contains(it.IdSituacoesItens));
                }

                // Id 1 keeps rows with a ChaveNfe and id 2 rows without one; choosing both keeps
                // every row.
                if(listaFiltros.Any(it => it.sel && it.chave == "Nota")) {
                    // A ChaveNfe of "0" counts as absent, just like null or empty. Ids other than
                    // 1 and 2 change nothing.
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Nota").Select(it => it.idInfo).Distinct().ToList();
                    if(listaIds.Any(it => it == 1) && !listaIds.Any(it => it == 2))
                    {
                        cfvs = cfvs.Where(it => (!string.IsNullOrEmpty(it.ChaveNfe) && it.ChaveNfe != "0"));
                    }

                    if (listaIds.Any(it => it == 2) && !listaIds.Any(it => it == 1))
                    {
                        cfvs = cfvs.Where(it => (string.IsNullOrEmpty(it.ChaveNfe) || it.ChaveNfe == "0"));
                    }
                }
            }

            // The options come from the fully filtered receipt query, before paging.
            List<ChaveValorDado> filtros = FiltrosDadoLib.GetFiltrosVendas(cfvs, true, db);

            listaFiltros =  Util.UnificarFiltros(filtros, listaFiltros);

            ChaveValorDado filtroData = listaFiltros.FirstOrDefault(it => it.chave == "Período");

            if (filtroData != null)
            {
                filtroData.data1 = data1;
                filtroData.data2 = data2;
                filtroData.valor = data1.ToString("dd/MM/yyyy") + " até " + data2.ToString("dd/MM/yyyy");
                filtroData.sel = true;
            }

            List<ChaveValorDado> tots = new List<ChaveValorDado>();

            // Every money total and the count consider only receipts with IdSituacoesItens 1, even
            // when the Situação filter selected other situations. They cover the whole filtered
            // set, not the page.
            decimal total5 = cfvs.Where(it => it.IdSituacoesItens == 1).Sum(it => it.ValorTotalLiquido);
            tots.Add(new ChaveValorDado()
            {
                chave = "Total",
                valor = total5.ToString("c2"),
                total = total5,
                totVisivel = true,
                corFonte = "Green"
            });

            // The discount total is summed with the same situation rule.
            decimal total6 = cfvs.Where(it => it.IdSituacoesItens == 1).Sum(it => it.Desconto);
            tots.Add(new ChaveValorDado()
            {
                chave = "Desconto",
                valor = total6.ToString("c2"),
                total = total6,
                corFonte = "Red"
            });

            // The surcharge total is summed with the same situation rule.
            decimal total7 = cfvs.Where(it => it.IdSituacoesItens == 1).Sum(it => it.Acrescimo);
            tots.Add(new ChaveValorDado()
            {
                chave = "Acrescimo",
                valor = total7.ToString("c2"),
                total = total7,
                corFonte = "Blue"
            });

            // Counts a receipt as a note when it has a COO above zero or a NF-e key that is
            // neither null, empty nor "0"; only receipts in situation 1 enter this sum.
            decimal total8 = cfvs.Where(it => it.IdSituacoesItens == 1 && (it.Coo > 0 || (!string.IsNullOrEmpty(it.ChaveNfe) && it.ChaveNfe != "0"))).Sum(it => it.ValorTotalLiquido);
            tots.Add(new ChaveValorDado()
            {
                chave = "Notas",
                valor = total8.ToString("c2"),
                total = total8,
                corFonte = "Black"
            });

            // The count runs as a separate query over situation-1 receipts and is formatted as a
            // whole number.
            int total2 = cfvs.Where(it => it.IdSituacoesItens == 1).Count();
            tots.Add(new ChaveValorDado()
            {
                chave = "Comandas",
                valor = total2.ToString("n0"),
                total = total2,
                corFonte = "Black"
            });

            decimal total4 = 0;
            // Average value per counted receipt. Example: total5 = 500 over total2 = 4 gives 125.
            // The int divisor is converted to decimal, so no integer truncation happens.
            if (total2 != 0)
            {
                total4 = total5 / total2;
            }
            tots.Add(new ChaveValorDado()
            {
                chave = "Ticket Médio",
                valor = total4.ToString("c2") + " (" + total2.ToString("n3") + ")",
                total = total4,
                corFonte = "Purple"
            });


            // skip counts pages, not rows, so skip 2 with take 50 returns rows 101 to 150 of the
            // chosen order. An orderby outside 0 to 3 matches no branch, which leaves the query
            // unordered and unpaged, so every filtered receipt is returned.
            if (orderby == 0)
            {
                cfvs = cfvs.OrderByDescending(it => it.DataInicioEmissao).Skip(skip * take).Take(take);
            }
            else if (orderby == 1)
            {
                cfvs = cfvs.OrderBy(it => it.DataInicioEmissao).Skip(skip * take).Take(take);
            }
            else if (orderby == 2)
            {
                cfvs = cfvs.OrderBy(it => it.ValorTotalLiquido).Skip(skip * take).Take(take);
            }
            else if (orderby == 3)
            {
                cfvs = cfvs.OrderByDescending(it => it.ValorTotalLiquido).Skip(skip * take).Take(take);
            }

            // ToList runs the ordered, paged query. Only that page is loaded and turned into rows,
            // while the totals above still describe the whole filtered set.
            ListaModelBase lista = CupomFiscalVendaLib.GetCupomFiscalVendas(cfvs.ToList(), db);
            lista.filtrar = listaFiltros;
            lista.totais = tots;

            return lista;
        }
    }
}
