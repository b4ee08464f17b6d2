/*
 * Serves the storefront's product data over HTTP: paged and filtered product listings, department
 * menus, the detail sheet of a single product, small product images, and per-day view and like
 * counters. Each listing action builds one EF Core query over the injected DadosContext, keeping
 * only products whose IdSituacoesProduto is 1, then narrowing by department ids, search text and
 * filters, then sorting and paging. The page is then materialized and handed to
 * VitrineProdLib.GetProdutosVitrine to shape the response. The ProdutosViews table links the
 * actions: PostAddViiewLike writes one counter row per product per day, and GetProdVitrine and
 * GetDeptVitrine rank those rows to pick what to feature.
 */
using QuateRel.Lib;
using QuateRel.Lib.Helpers;
using QuateRel.Models;
using Microsoft.AspNetCore.Mvc;
using DorsaTix.MyModels;
using DorsaTix.MyModels.VitrineProd;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorsaTix.Helpers;
using System;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class VitrineProdController : Controller
    {
        /// <summary>
        /// Context injected per request; every action reads through it and PostAddViiewLike also
        /// saves through it.
        /// </summary>
        DadosContext db;

        public VitrineProdController(DadosContext _db)
        {
            db = _db;

            var services = db.GetInfrastructure<IServiceProvider>();
            var loggerFactory = services.GetService<ILoggerFactory>();
        }

        /// <summary>
        /// Monta a vitrine principal de produtos
        /// </summary>
        /// <param name="listaFiltros">Lista de filtros disponíveis para filtrar os produtos</param>
        /// <param name="depts">Códigos dos produtos separados por virgula para lista</param>
        /// <param name="valor">valor string para busca</param>
        /// <param name="take">quantidade a pegar na lista</param>
        /// <param name="skip">quantidade a pular</param>
        [HttpPost("GetProd")]
        public VitrineProdDado GetProd(string depts, string valor, int orderby, int skip,
                            [FromBody] List<ChaveValorDado> listaFiltros, int take = 50)
        {
            // The query stays an IQueryable until GetFiltros and ToList run it, so every Where and
            // the paging below become part of one SQL statement; the Includes load the related
            // rows along with each product when it is materialized.
            var produtos = db.Produtos
                            .Include(it => it.IdProdutosBaseNavigation)
                            .Include(it => it.IdDepartamentosNavigation)
                            .Include(it => it.IdTamanhosNavigation)
                            .Include(it => it.IdCoresNavigation)
                            .Include(it => it.IdFabricantesNavigation)
                            .Include(it => it.IdMarcasNavigation)
                            .Include(it => it.IdModelosNavigation)
                            .Include(it => it.IdCategoriasPagamentoNavigation)
                            .Where(it => it.IdSituacoesProduto == 1);

            // Util.ExtraiValoresInt turns the comma-separated ids into integers; if it yields [3,
            // 7], only products in department 3 or 7 remain. A null department is compared as 0,
            // so such products match only when 0 is in the list.
            if (!string.IsNullOrEmpty(depts))
            {
                var listaIdsDept = Util.ExtraiValoresInt(depts);
                produtos = produtos.Where(it => listaIdsDept.Contains(it.IdDepartamentos ?? 0));
            }

            if (!string.IsNullOrEmpty(valor))
            {
                // Both the description and the search text are lowercased, so "CAMISA" and
                // "camisa" find the same products.
                produtos = produtos.Where(it => it.IdProdutosBaseNavigation.Descricao.ToLower().Contains(valor.ToLower()));
            }

            // listaFiltros comes from the request body and must not be null, since Any is called
            // on it directly; when no entry has sel set, the whole filter block is skipped.
            if (listaFiltros.Any(it => it.sel))
            {
                // Within one key the selected idInfo values are ORed through Contains, while each
                // key adds its own Where, so keys are ANDed: Cores 2 and 5 plus Marcas 9 keeps
                // products whose color is 2 or 5 and whose brand is 9. Unselected entries and
                // unknown keys have no effect.
                if (listaFiltros.Any(it => it.chave == "Tamanhos" && it.sel))
                {
                    var listaIds = listaFiltros.Where(it => it.chave == "Tamanhos" && it.sel).Select(it => it.idInfo).Distinct().ToList();

                    produtos = produtos.Where(it => listaIds.Contains(it.IdTamanhos ?? 0));
                }

                if (listaFiltros.Any(it => it.chave == "Cores" && it.sel))
                {
                    var listaIds = listaFiltros.Where(it => it.chave == "Cores" && it.sel).Select(it => it.idInfo).Distinct().ToList();

                    produtos = produtos.Where(it => listaIds.Contains(it.IdCores ?? 0));
                }

                if (listaFiltros.Any(it => it.chave == "Fabricantes" && it.sel))
                {
                    var listaIds = listaFiltros.Where(it => it.chave == "Fabricantes" && it.sel).Select(it => it.idInfo).Distinct().ToList();

                    produtos = produtos.Where(it => listaIds.Contains(it.IdFabricantes ?? 0));
                }

                if (listaFiltros.Any(it => it.chave == "Marcas" && it.sel))
                {
                    var listaIds = listaFiltros.Where(it => it.chave == "Marcas" && it.sel).Select(it => it.idInfo).Distinct().ToList();

                    produtos = produtos.Where(it => listaIds.Contains(it.IdMarcas ?? 0));
                }

                if (listaFiltros.Any(it => it.chave == "Modelos" && it.sel))
                {
                    var listaIds = listaFiltros.Where(it => it.chave == "Modelos" && it.sel).Select(it => it.idInfo).Distinct().ToList();

                    produtos = produtos.Where(it => listaIds.Contains(it.IdModelos ?? 0));
                }

                // This department filter stacks on the depts filter above, so a product must
                // satisfy both lists when both are given.
                if (listaFiltros.Any(it => it.chave == "Departamentos" && it.sel))
                {
                    var listaIds = listaFiltros.Where(it => it.chave == "Departamentos" && it.sel).Select(it => it.idInfo).Distinct().ToList();

                    produtos = produtos.Where(it => listaIds.Contains(it.IdDepartamentos ?? 0));
                }
            }

            // GetFiltros receives the filtered query before paging, so the filter options it
            // computes cover the whole matching set, not just the returned page;
            // Util.UnificarFiltros then merges them with the client's list, and that merged list
            // is what the response carries back in filtrar.
            List<ChaveValorDado> filtrosAtualizados = VitrineProdLib.GetFiltros(produtos, db);

            //Unificar filtros enviados
            listaFiltros = Util.UnificarFiltros(filtrosAtualizados, listaFiltros);

            // orderby 0 and 1 sort by description ascending and descending, 2 and 3 by sale price
            // ascending and descending, 4 by discount highest first. skip is a page number, not a
            // row count: skip 2 with take 50 skips 100 rows and returns rows 101 to 150. Any other
            // orderby value applies neither sorting nor paging, and the whole filtered set is
            // returned.
            if (orderby == 0)
            {
                produtos = produtos.OrderBy(it => it.IdProdutosBaseNavigation.Descricao)
                            .Skip(skip * take)
                            .Take(take);
            }
            else if (orderby == 1)
            {
                produtos = produtos.OrderByDescending(it => it.IdProdutosBaseNavigation.Descricao)
                            .Skip(skip * take)
                            .Take(take);
            }
            else if (orderby == 2)
            {
                produtos = produtos.OrderBy(it => it.ValorVenda)
                            .Skip(skip * take)
                            .Take(take);
            }
            else if (orderby == 3)
            {
                produtos = produtos.OrderByDescending(it => it.ValorVenda)
                            .Skip(skip * take)
                            .Take(take);
            }
            else if (orderby == 4)
            {
                produtos = produtos.OrderByDescending(it => it.ValorDescontoRef)
                            .Skip(skip * take)
                            .Take(take);
            }

            // ToList runs the query here; GetProdutosVitrine builds the response object from just
            // this page of entities.
            var vitProd = VitrineProdLib.GetProdutosVitrine(produtos.ToList(), db);

            vitProd.filtrar = listaFiltros;

            return vitProd;
        }

        /// <summary>
        /// Same query as GetProd without the body filters, answered over GET; only the product list
        /// of the built object is returned to the caller.
        /// </summary>
        [HttpGetAttribute("GetProd2")]
        public List<InfoProdVitrineDado> GetProd2(string depts, string valor, int orderby, int skip, int take = 50)
        {
            var produtos = db.Produtos
                            .Include(it => it.IdProdutosBaseNavigation)
                            .Include(it => it.IdDepartamentosNavigation)
                            .Include(it => it.IdTamanhosNavigation)
                            .Include(it => it.IdCoresNavigation)
                            .Include(it => it.IdFabricantesNavigation)
                            .Include(it => it.IdMarcasNavigation)
                            .Include(it => it.IdModelosNavigation)
                            .Include(it => it.IdCategoriasPagamentoNavigation)
                            .Where(it => it.IdSituacoesProduto == 1);

            if (!string.IsNullOrEmpty(depts))
            {
                var listaIdsDept = Util.ExtraiValoresInt(depts);
                produtos = produtos.Where(it => listaIdsDept.Contains(it.IdDepartamentos ?? 0));
            }

            if (!string.IsNullOrEmpty(valor))
            {
                produtos = produtos.Where(it => it.IdProdutosBaseNavigation.Descricao.ToLower().Contains(valor.ToLower()));
            }

            List<ChaveValorDado> filtrosAtualizados = VitrineProdLib.GetFiltros(produtos, db);

            if (orderby == 0)
            {
                produtos = produtos.OrderBy(it => it.IdProdutosBaseNavigation.Descricao)
                            .Skip(skip * take)
                            .Take(take);
            }
            else if (orderby == 1)
            {
                produtos = produtos.OrderByDescending(it => it.IdProdutosBaseNavigation.Descricao)
                            .Skip(skip * take)
                            .Take(take);
            }
            else if (orderby == 2)
            {
                produtos = produtos.OrderBy(it => it.ValorVenda)
                            .Skip(skip * take)
                            .Take(take);
            }
            else if (orderby == 3)
            {
                produtos = produtos.OrderByDescending(it => it.ValorVenda)
                            .Skip(skip * take)
                            .Take(take);
            }
            else if (orderby == 4)
            {
                produtos = produtos.OrderByDescending(it => it.ValorDescontoRef)
                            .Skip(skip * take)
                            .Take(take);
            }

            var vitProd = VitrineProdLib.GetProdutosVitrine(produtos.ToList(), db);
            vitProd.filtrar = filtrosAtualizados;

            return vitProd.listaProdutos;
        }

        /// <summary>
        /// Pega os 16 produtos mais vizualizados na ultima semana e caso não tenha nada na ultima semana, pega os 16 produtos mais vizualizados
        /// ao todo
        /// </summary>
        [HttpGetAttribute("GetProdVitrine")]
        public List<VitrineProdDado> GetProdVitrine(int tipoVitrine)
        {
            // Only the base product, size and color are included here, and only active products
            // can be featured.
            var produtos = db.Produtos
                            .Include(it => it.IdProdutosBaseNavigation)
                            .Include(it => it.IdTamanhosNavigation)
                            .Include(it => it.IdCoresNavigation)
                            .Where(it => it.IdSituacoesProduto == 1);

            // Stays empty for any tipoVitrine other than 0, so only 0 produces showcases.
            List<VitrineProdDado> listaVitrineProd = new List<VitrineProdDado>();
            List<Produtos> listaProds = new List<Produtos>();

            // Builds up to two showcases: most liked and most viewed, each taken from the current
            // week, as bounded by UtilDatasCliServ, and falling back to all time.
            if (tipoVitrine == 0)
            {
                //Maiores likes
                DateTime dI = UtilDatasCliServ.FirstDayOfWeek(DateTime.Now);
                DateTime dF = UtilDatasCliServ.LastDayOfWeek(DateTime.Now);

                // ProdutosViews holds one row per product per day, so this takes the 16 best
                // single-day rows, not totals per product; a product liked on two days can take
                // two of the 16 slots, leaving fewer than 16 distinct products.
                var dados = db.ProdutosViews.Where(it => it.DataView >= dI && it.DataView <= dF).OrderByDescending(it => it.Likes).Take(16).ToList();

                // With no rows dated in the current week, the ranking falls back to all recorded
                // days.
                if (!dados.Any())
                {
                    dados = db.ProdutosViews.OrderByDescending(it => it.Likes).Take(16).ToList();
                }

                if (dados.Any())
                {
                    //Produtos da primeira vitrine
                    var idsProd = dados.Select(it => it.IdProdutos);

                    // Contains becomes an IN query; the products come back in database order, not
                    // in the like ranking, and ids of inactive products drop out here.
                    var listProds = produtos.Where(it => idsProd.Contains(it.IdProdutos)).ToList();

                    // listaProds is shared by both showcases, so it is emptied before being filled
                    // with this showcase's products.
                    listaProds.Clear();

                    foreach (var item in listProds)
                    {
                        listaProds.Add(item);
                    }

                    //Pegar e gerar um objeto de produtos vitrine
                    var vitProdDado = VitrineProdLib.GetProdutosVitrine(listaProds, db);
                    // Label shown to the client above this showcase.
                    vitProdDado.descricao = "mais desejados nesta semana";

                    listaVitrineProd.Add(vitProdDado);
                }

                //Maiores views
                var dados2 = db.ProdutosViews.Where(it => it.DataView >= dI && it.DataView <= dF).OrderByDescending(it => it.Views).Take(16).ToList();

                // Same week-then-all-time fallback as for likes, ranked by view count instead.
                if (!dados2.Any())
                {
                    dados2 = db.ProdutosViews.OrderByDescending(it => it.Views).Take(16).ToList();
                }

                if (dados2.Any())
                {
                    //Produtos da segunda vitrine
                    var idsProd = dados2.Select(it => it.IdProdutos);

                    var listProds = produtos.Where(it => idsProd.Contains(it.IdProdutos)).ToList();

                    listaProds.Clear();

                    foreach (var item in listProds)
                    {
                        listaProds.Add(item);
                    }

                    //Pegar e gerar um objeto de produtos vitrine
                    var vitProdDado = VitrineProdLib.GetProdutosVitrine(listaProds, db);
                    vitProdDado.descricao = "mais vistos nesta semana";

                    listaVitrineProd.Add(vitProdDado);
                }
            }

            return listaVitrineProd;
        }


        /// <summary>
        /// Pega uma lista de departamentos com os 5 mais vizualizados na ultima semana + todos os departamentos
        /// </summary>
        [HttpGetAttribute("GetDeptVitrine")]
        public List<VitrineDeptDado> GetDeptVitrine()
        {
            // Returns up to two groups in order: departments of the most viewed products, then
            // every department; with no view rows at all only the second group is sent.
            List<VitrineDeptDado> listaVitrineDept = new List<VitrineDeptDado>();

            //Pegar os mais vistos
            //Maiores views
            DateTime dI = UtilDatasCliServ.FirstDayOfWeek(DateTime.Now);
            DateTime dF = UtilDatasCliServ.LastDayOfWeek(DateTime.Now);

            // Top 5 single-day view rows of the current week; as rows are per product per day,
            // they may name fewer than 5 products and fewer departments still.
            var dados = db.ProdutosViews.Where(it => it.DataView >= dI && it.DataView <= dF).OrderByDescending(it => it.Views).Take(5).ToList();

            //Caso não tenha dados pegar somente os primeiro 16
            if (!dados.Any())
            {
                // The all-time fallback takes 16 rows rather than 5, so this group can list more
                // departments than the weekly one.
                dados = db.ProdutosViews.OrderByDescending(it => it.Views).Take(16).ToList();
            }

            if (dados.Any())
            {
                VitrineDeptDado vitrineDept = new VitrineDeptDado()
                {
                    descricao = "Mais acessados",
                    listaDepartamentos = new List<ChaveValorDado>()
                };

                // Added before it is filled; the list holds the object itself, so the departments
                // added below appear in the response.
                listaVitrineDept.Add(vitrineDept);

                var idsProds = dados.Select(it => it.IdProdutos).ToList();

                // Distinct department ids of the ranked products; this lookup does not filter on
                // IdSituacoesProduto, so inactive products still count here.
                var listaIdsDepts = db.Produtos.Where(it => idsProds.Contains(it.IdProdutos)).Select(it => it.IdDepartamentos).Distinct().ToList();


                // Departments are listed by name, not by view count.
                var departamentos = db.Departamentos.Where(it => listaIdsDepts.Contains(it.IdDepartamentos)).OrderBy(it => it.Descricao);

                foreach (var dt in departamentos)
                {
                    vitrineDept.listaDepartamentos.Add(new ChaveValorDado()
                    {
                        id = dt.IdDepartamentos,
                        valor = dt.Descricao,
                        corFonte = dt.CorFonte
                    });
                }
            }

            //Adicionar todos os departamentos
            var deptsAll = db.Departamentos.OrderBy(it => it.Descricao);

            // Lists every department by name, regardless of views or products.
            VitrineDeptDado vitrineDeptAll = new VitrineDeptDado()
            {
                descricao = "Todos os departamentos",
                listaDepartamentos = new List<ChaveValorDado>()
            };

            foreach (var dt in deptsAll)
            {
                vitrineDeptAll.listaDepartamentos.Add(new ChaveValorDado()
                {
                    id = dt.IdDepartamentos,
                    valor = dt.Descricao,
                    corFonte = dt.CorFonte
                });
            }

            listaVitrineDept.Add(vitrineDeptAll);

            return listaVitrineDept;
        }

        /// <summary>
        /// Returns the stored small image (ImagemPeq) of one image row, always labelled image/png
        /// whatever format the bytes are in.
        /// </summary>
        [HttpGetAttribute("GetProdImg")]
        public ActionResult GetProdImg(int id)
        {
            byte[] bytesImg = null;

            var item = db.ProdutosImagens.FirstOrDefault(it => it.IdProdutosImagens == id);

            if (item != null)
            {
                bytesImg = item.ImagemPeq;

                return File(bytesImg, "image/png");
            }
            else
            {
                // An unknown id gives no file; the action returns null instead of a result.
                return null;
            }
        }

        [HttpGetAttribute("GetProdDept")]
        public List<Departamentos> GetProdDept()
        {
            List<Departamentos> listaDepartamentos = new List<Departamentos>();

            // When the table is empty the empty list created above is returned.
            if (db.Departamentos.Any())
            {
                listaDepartamentos = db.Departamentos.OrderBy(it => it.Descricao).ToList();
            }

            return listaDepartamentos;
        }

        [HttpGetAttribute("GetProdId")]
        public InfoProdVitrineDado GetProdId(int id)
        {
            // Loads one product with its base data, base info, specifications and payment
            // category; an unknown id leaves the returned object with default values in every
            // field.
            var item = db.Produtos.Include(it => it.IdProdutosBaseNavigation)
                        .Include(it => it.EspecificaProdutos)
                        .Include(it => it.IdProdutosBaseNavigation.ProdutosInfo)
                        .Include(it => it.IdCategoriasPagamentoNavigation)
                        .FirstOrDefault(it => it.IdProdutos == id);

            InfoProdVitrineDado prodVitrine = new InfoProdVitrineDado();

            if (item != null)
            {
                prodVitrine.codigo = item.IdProdutosBaseNavigation.Codigo;
                prodVitrine.descricao = item.IdProdutosBaseNavigation.Descricao;
                prodVitrine.valor = item.ValorVenda;
                prodVitrine.id = item.IdProdutos;
                prodVitrine.idBase = item.IdProdutosBase ?? 0;
                // Assumes the base product has a ProdutosInfo row; the dimension and weight checks
                // below rely on it too.
                prodVitrine.descricaoCurta = item.IdProdutosBaseNavigation.ProdutosInfo.DescricaoCurta;
                prodVitrine.descricaoLonga = item.IdProdutosBaseNavigation.ProdutosInfo.DescricaoLonga;
                // Rebuilds the list price from the sale price and the discount percentage: 80 with
                // 20% off gives 80 / (1 - 0.2) = 100. At 100 or more the divisor would be zero or
                // negative, so the sale price is used unchanged.
                prodVitrine.valorSemDesconto = item.ValorDescontoRef < 100 ? (item.ValorVenda / (1 - (item.ValorDescontoRef / 100))) : item.ValorVenda;
                prodVitrine.percentualDesconto = item.ValorDescontoRef;

                //enviar as formas de pagamentos
                if (item.IdCategoriasPagamentoNavigation != null)
                {
                    // Installment count starts at the category maximum; with a minimum installment
                    // value it becomes price divided by that minimum, capped at the maximum.
                    int maxParcelamento = item.IdCategoriasPagamentoNavigation.MaxParcelamento;

                    if (item.IdCategoriasPagamentoNavigation.UsaParcelaMinima)
                    {
                        if (item.IdCategoriasPagamentoNavigation.ValorParcelaMinima > 0)
                        {
                            decimal calParcelas = item.ValorVenda / item.IdCategoriasPagamentoNavigation.ValorParcelaMinima;

                            // Convert.ToInt32 rounds to the nearest integer, ties to even: price
                            // 250, minimum 40 gives 6.25, so 6 installments; price 230 gives 5.75,
                            // so also 6.
                            maxParcelamento = Convert.ToInt32(calParcelas);

                            if (maxParcelamento > item.IdCategoriasPagamentoNavigation.MaxParcelamento)
                            {
                                maxParcelamento = item.IdCategoriasPagamentoNavigation.MaxParcelamento;
                            }
                        }
                    }

                    // A zero or negative count is raised to 1 so the division below never divides
                    // by zero.
                    if (maxParcelamento < 1)
                    {
                        maxParcelamento = 1;
                    }

                    var vlrParcela = Math.Round(item.ValorVenda / maxParcelamento, 2);

                    // Text such as "6x de" followed by 41.67 formatted as currency for the current
                    // culture; a single payment leaves formaPagamento unset.
                    if (maxParcelamento > 1)
                    {
                        prodVitrine.formaPagamento = string.Format("{0}x de {1}", maxParcelamento, vlrParcela.ToString("c2"));
                    }
                }

                //Especificações
                prodVitrine.listaEspecificacoes = new List<ChaveValorDado>();

                // Each specification lookup is a separate query, and the referenced row is assumed
                // to exist because its Descricao is read without a null check.
                if (item.IdFabricantes != null)
                {
                    var fab = db.Fabricantes.FirstOrDefault(it => it.IdFabricantes == item.IdFabricantes);
                    prodVitrine.listaEspecificacoes.Add(new ChaveValorDado()
                    {
                        chave = "Fabricante",
                        valor = fab.Descricao,
                        corFonte = fab.CorFonte
                    });
                }
                if (item.IdModelos != null)
                {
                    var mod = db.Modelos.FirstOrDefault(it => it.IdModelos == item.IdModelos);
                    prodVitrine.listaEspecificacoes.Add(new ChaveValorDado()
                    {
                        chave = "Modelo",
                        valor = mod.Descricao,
                        corFonte = mod.CorFonte
                    });
                }
                if (item.IdMarcas != null)
                {
                    var mar = db.Marcas.FirstOrDefault(it => it.IdMarcas == item.IdMarcas);
                    prodVitrine.listaEspecificacoes.Add(new ChaveValorDado()
                    {
                        chave = "Marca",
                        valor = mar.Descricao,
                        corFonte = mar.CorFonte
                    });
                }

                // Dimensions appear when width or height is non-zero, written as width x height x
                // depth with one decimal each; a missing depth is shown as 0.0.
                if(item.IdProdutosBaseNavigation.ProdutosInfo.Largura != 0 || item.IdProdutosBaseNavigation.ProdutosInfo.Altura != 0)
                {
                    string dimensoes = item.IdProdutosBaseNavigation.ProdutosInfo.Largura.ToString("n1") + "x" + item.IdProdutosBaseNavigation.ProdutosInfo.Altura.ToString("n1")
                                    + "x" + item.IdProdutosBaseNavigation.ProdutosInfo.Profundidade.GetValueOrDefault().ToString("n1");

                    prodVitrine.listaEspecificacoes.Add(new ChaveValorDado()
                    {
                        chave = "Dimensões (AxLxP cm)",
                        valor = dimensoes + "cm"
                    });
                }

               // Weight appears only when positive and is formatted with no decimals.
               if(item.IdProdutosBaseNavigation.ProdutosInfo.Peso > 0)
                {
                    prodVitrine.listaEspecificacoes.Add(new ChaveValorDado()
                    {
                        chave = "Peso (kg)",
                        valor = item.IdProdutosBaseNavigation.ProdutosInfo.Peso.ToString("n0") + "g"
                    });
                }

                // Active specifications are appended after the fixed ones, sorted by Info1, which
                // becomes the key while Info2 becomes the value.
                if (item.EspecificaProdutos.Any(it => it.Ativo))
                {
                    foreach (var espec in item.EspecificaProdutos.Where(it => it.Ativo).OrderBy(it => it.Info1))
                    {
                        prodVitrine.listaEspecificacoes.Add(new ChaveValorDado()
                        {
                            chave = espec.Info1,
                            valor = espec.Info2
                        });
                    }
                }

                //pegar lista de cores e tamanhos
                if (!string.IsNullOrEmpty(item.CodigoProdutoPai))
                {
                    // Products sharing the parent code are the variants of this item, including
                    // the item itself; their colors and sizes form the choices offered.
                    var prods = db.Produtos.Where(it => it.CodigoProdutoPai == item.CodigoProdutoPai);

                    //cores
                    if (prods.Any(it => it.IdCores != null))
                    {
                        // Distinct color ids across all variants; a variant without a color adds a
                        // null id, which matches no Cores row.
                        var idCores = prods.Select(it => it.IdCores).Distinct().ToList();

                        var cores = db.Cores.Where(it => idCores.Contains(it.IdCores));

                        // Created only when some variant has a color, so otherwise listaCores
                        // stays null.
                        prodVitrine.listaCores = new List<ChaveValorDado>();

                        foreach (var cor in cores)
                        {
                            prodVitrine.listaCores.Add(new ChaveValorDado()
                            {
                                chave = cor.IdCores.ToString(),
                                valor = cor.Descricao
                            });
                        }
                    }

                    //tamanhos
                    if (prods.Any(it => it.IdTamanhos != null))
                    {
                        // Sizes follow the same rule as colors: distinct ids across the variants,
                        // and listaTamanhos stays null when no variant has a size.
                        var idTamanhos = prods.Select(it => it.IdTamanhos).Distinct().ToList();

                        var tamanhos = db.Tamanhos.Where(it => idTamanhos.Contains(it.IdTamanhos));

                        prodVitrine.listaTamanhos = new List<ChaveValorDado>();

                        foreach (var tam in tamanhos)
                        {
                            prodVitrine.listaTamanhos.Add(new ChaveValorDado()
                            {
                                chave = tam.IdTamanhos.ToString(),
                                valor = tam.Descricao
                            });
                        }
                    }
                }

                //Imagens
                if (db.ProdutosImagens.Any(it => it.IdProdutosBase == item.IdProdutosBase))
                {
                    // Images belong to the base product, so every variant of it shows the same
                    // gallery, with the image flagged Padrao sorted first.
                    prodVitrine.listaImagens = new List<ImgProdVitrineDado>();

                    foreach (var x in db.ProdutosImagens.Where(it => it.IdProdutosBase == item.IdProdutosBase).OrderByDescending(it => it.Padrao))
                    {
                        prodVitrine.listaImagens.Add(new ImgProdVitrineDado()
                        {
                            idImg = x.IdProdutosImagens.ToString()
                        });

                        // Padrao is nullable; only a true value marks the default image, and if
                        // several are flagged the last one iterated sets imgId.
                        if (x.Padrao != null)
                        {
                            if (x.Padrao.Value)
                            {
                                prodVitrine.imgId = x.IdProdutosImagens.ToString();
                            }
                        }
                    }
                }
            }

            return prodVitrine;
        }

        /// <summary>
        /// id comes from the JSON body as a bare number and tipo from the query string; tipo 1
        /// counts a view, 2 a like.
        /// </summary>
        [HttpPostAttribute("AddViewLike")]
        public ActionResult PostAddViiewLike([FromBody] int id, int tipo) //tipo 1 => View, tipo 2 => like
        {
            // Counters are kept per product per calendar day, so the time part is dropped before
            // matching or creating the row.
            DateTime dt = DateTime.Now.Date;

            var item = db.ProdutosViews.FirstOrDefault(it => it.DataView == dt && it.IdProdutos == id);

            if (item == null)
            {
                // A new row is created on the first hit of the day; its counters start from their
                // default before the increment below.
                item = new ProdutosViews()
                {
                    DataView = dt,
                    IdProdutos = id
                };

                db.ProdutosViews.Add(item);
            }

            // Any tipo other than 1 or 2 still creates and saves the day's row, just without
            // changing either counter.
            if (tipo == 1)
            {
                item.Views++;
            }
            else if (tipo == 2)
            {
                item.Likes++;
            }

            db.SaveChanges();

            return Ok();
        }

        [HttpGetAttribute("GetProdByDept")]
        public List<InfoProdVitrineDado> GetProdByDept(string depts, string valor, int order, int skip, int take = 50)
        {
            // Lighter listing than GetProd: only the base product is included and no filter list
            // is computed.
            var produtos = db.Produtos
                            .Include(it => it.IdProdutosBaseNavigation)
                            .Where(it => it.IdSituacoesProduto == 1);

            if (!string.IsNullOrEmpty(depts))
            {
                var listaIdsDept = Util.ExtraiValoresInt(depts);
                produtos = produtos.Where(it => listaIdsDept.Contains(it.IdDepartamentos ?? 0));
            }

            // Order codes differ from GetProd: 0 and 1 sort by description, 3 and 4 by price, and
            // there is no 2. Any other value, 2 included, applies no sorting or paging, so every
            // matching product is returned.
            if (order == 0)
            {
                produtos = produtos.OrderBy(it => it.IdProdutosBaseNavigation.Descricao)
                            .Skip(skip * take)
                            .Take(take);
            }
            else if (order == 1)
            {
                produtos = produtos.OrderByDescending(it => it.IdProdutosBaseNavigation.Descricao)
                            .Skip(skip * take)
                            .Take(take);
            }
            else if (order == 3)
            {
                produtos = produtos.OrderBy(it => it.ValorVenda)
                            .Skip(skip * take)
                            .Take(take);
            }
            else if (order == 4)
            {
                produtos = produtos.OrderByDescending(it => it.ValorVenda)
                            .Skip(skip * take)
                            .Take(take);
            }

            //monta galeria de produtos
            List<InfoProdVitrineDado> galProd = new List<InfoProdVitrineDado>();

            // Any runs one query and the foreach runs the page query again.
            if (produtos.Any())
            {
                // Each product triggers up to two more image queries while the page query is being
                // read.
                foreach (var item in produtos)
                {
                    var gal = new InfoProdVitrineDado()
                    {
                        codigo = item.IdProdutosBaseNavigation.Codigo,
                        descricao = item.IdProdutosBaseNavigation.Descricao,
                        valor = item.ValorVenda,
                        id = item.IdProdutos,
                        idBase = item.IdProdutosBase ?? 0,
                        novidade = item.Novidade
                    };

                    //Imagens
                    if (db.ProdutosImagens.Any(it => it.IdProdutosBase == item.IdProdutosBase))
                    {
                        // Only an image flagged as default sets imgId; products without one are
                        // sent with no image id.
                        var imgPad = db.ProdutosImagens.FirstOrDefault(it => it.IdProdutosBase == item.IdProdutosBase && it.Padrao == true);
                        if (imgPad != null)
                        {
                            gal.imgId = imgPad.IdProdutosImagens.ToString();
                        }
                    }

                    galProd.Add(gal);
                }
            }

            return galProd;
        }
    }
}
