/*
 * Builds storefront data for product listings. GetProdutosVitrine turns an already loaded product
 * list into display records with the price before discount, an installment caption and the default
 * image id, then adds a fixed list of sort options. GetFiltros works on a still-composable query
 * and, for six attributes, lists the values present with how many products have each. Both read
 * lookup tables through the passed DadosContext, issuing extra queries per product or per filter
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorsaTix.MyModels;
using DorsaTix.MyModels.VitrineProd;
using QuateRel.Models;

namespace QuateRel.Lib
{
    public class VitrineProdLib
    {
        /// <summary>
        /// Each product needs IdProdutosBaseNavigation loaded, since code and description are read
        /// from it; an empty list yields no products but still the sort options.
        /// </summary>
        public static VitrineProdDado GetProdutosVitrine(List<Produtos> query, DadosContext db)
        {
            var produtosVitrineDado = new VitrineProdDado();
            produtosVitrineDado.organizar = new List<ChaveValorDado>();
            produtosVitrineDado.filtrar = new List<ChaveValorDado>();


            var listaVitrineProdDados = new List<InfoProdVitrineDado>();
            if (query.Any())
            {
                var ind = 1;
                foreach (var item in query)
                {
                    // valorSemDesconto reverses the stored discount percentage: a sale price of 90
                    // with ValorDescontoRef 10 gives 90 / 0.9 = 100; at 100 or more it falls back
                    // to the sale price, which also avoids dividing by zero. idBase becomes 0 when
                    // the product has no base.
                    var infoProdVitrineDado = new InfoProdVitrineDado
                    {
                        codigo = item.IdProdutosBaseNavigation.Codigo,
                        descricao = item.IdProdutosBaseNavigation.Descricao,
                        valor = item.ValorVenda,
                        id = item.IdProdutos,
                        idBase = item.IdProdutosBase ?? 0,
                        novidade = item.Novidade,
                        valorSemDesconto = item.ValorDescontoRef < 100 ? (item.ValorVenda / (1 - (item.ValorDescontoRef / 100))) : item.ValorVenda,
                        percentualDesconto = item.ValorDescontoRef
                    };

                    // forma pagamento
                    if (item.IdCategoriasPagamentoNavigation != null)
                    {
                        // Starts from the category's maximum installment count; when a minimum
                        // installment value is enabled, the count is instead derived from price
                        // divided by that minimum.
                        var maxParcela = item.IdCategoriasPagamentoNavigation.MaxParcelamento;
                        if (item.IdCategoriasPagamentoNavigation.UsaParcelaMinima && item.IdCategoriasPagamentoNavigation.ValorParcelaMinima > 0)
                        {
                            var result  = item.ValorVenda / item.IdCategoriasPagamentoNavigation.ValorParcelaMinima;
                            // Convert.ToInt32 rounds to nearest with ties to even, not down: 250 /
                            // 40 = 6.25 gives 6, 250 / 30 = 8.33 gives 8, before the cap below; a
                            // price under half the minimum gives 0.
                            maxParcela = Convert.ToInt32(result);
                            if (maxParcela  > item.IdCategoriasPagamentoNavigation.MaxParcelamento)
                            {
                                maxParcela = item.IdCategoriasPagamentoNavigation.MaxParcelamento;
                            }
                        }

                        // Guards against dividing by zero when the count is 0; 6 installments on
                        // 250 give 41.67.
                        var valorParcela = maxParcela > 0 ? decimal.Round(item.ValorVenda / maxParcela, 2) : 0m;

                        // Zero or one installment produces no caption; "c2" formats with the
                        // current culture's currency symbol.
                        if (maxParcela > 1)
                            infoProdVitrineDado.formaPagamento = $"{maxParcela}x de {valorParcela.ToString("c2")}";
                    }

                    // Only the base's image marked Padrao is used; if none is marked, imgId stays
                    // unset even when other images exist.
                    if (db.ProdutosImagens.Any(it => it.IdProdutosBase == item.IdProdutosBase))
                    {
                        var img =
                            db.ProdutosImagens.FirstOrDefault(
                                it => it.IdProdutosBase == item.IdProdutosBase && it.Padrao == true);
                        if (img != null)
                        {
                            infoProdVitrineDado.imgId = img.IdProdutosImagens.ToString();
                        }
                    }
                    listaVitrineProdDados.Add(infoProdVitrineDado);
                }
            }

            // Fixed sort options with ids 0 to 4, added whether or not there are products.
            produtosVitrineDado.organizar.Add(new ChaveValorDado{id = 0, valor = "De A até Z"});
            produtosVitrineDado.organizar.Add(new ChaveValorDado { id = 1, valor = "De Z até A" });
            produtosVitrineDado.organizar.Add(new ChaveValorDado{ id = 2, valor = "Menor preço"});
            produtosVitrineDado.organizar.Add(new ChaveValorDado{ id = 3, valor = "Maior preço"});
            produtosVitrineDado.organizar.Add(new ChaveValorDado {id = 4, valor = "Maior desconto"});
            produtosVitrineDado.listaProdutos = listaVitrineProdDados;

            return produtosVitrineDado;
        }

        /// <summary>
        /// Returns flat entries where chave is the group title, idInfo the attribute id and valor
        /// its description; an empty query gives an empty list.
        /// </summary>
        public static List<ChaveValorDado> GetFiltros(IQueryable<Produtos> query, DadosContext db)
        {
            var listaFiltros = new List<ChaveValorDado>();

            // i numbers entries across all groups so ids stay unique: two sizes and three colors
            // get ids 1–2 and 3–5.
            var i = 1;
            if (query.Any(it => it.IdTamanhos != null))
            {
                var titulo = "Tamanhos";
                // ids stays an IQueryable, so the Contains below becomes part of the same database
                // query instead of loading the ids into memory.
                var ids = query.Where(it => it.IdTamanhos != null).Select( it => it.IdTamanhos).Distinct();
                var listTam = db.Tamanhos.Where(it => ids.Contains(it.IdTamanhos));
                foreach (var item in listTam)
                {
                    // Each Count is a separate database query, counting products in the original
                    // query that have this size.
                    var quant = query.Where(it => it.IdTamanhos == item.IdTamanhos).Count();
                    listaFiltros.Add(new ChaveValorDado {quant = quant, quantVisivel = true, id = i, idInfo = item.IdTamanhos, chave = titulo, valor = item.Descricao });
                    i++;
                }
            }
            // Same pattern for colors; groups appear in this fixed order, and a group is left out
            // when no product has that attribute.
            if (query.Any(it => it.IdCores != null))
            {
                var titulo = "Cores";
                var ids = query.Where(it => it.IdCores != null).Select(it => it.IdCores).Distinct();
                var listCor = db.Cores.Where(it => ids.Contains(it.IdCores));
                foreach (var item in listCor)
                {
                    var quant = query.Where(it => it.IdCores == item.IdCores).Count();
                    listaFiltros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, idInfo = item.IdCores, chave = titulo, valor = item.Descricao });
                    i++;
                }
            }
            if (query.Any(it => it.IdFabricantes != null))
            {
                var titulo = "Fabricantes";
                var ids = query.Where(it => it.IdFabricantes != null).Select(it => it.IdFabricantes).Distinct();
                var listCor = db.Fabricantes.Where(it => ids.Contains(it.IdFabricantes));
                foreach (var item in listCor)
                {
                    var quant = query.Where(it => it.IdFabricantes == item.IdFabricantes).Count();
                    listaFiltros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, idInfo = item.IdFabricantes, chave = titulo, valor = item.Descricao });
                    i++;
                }
            }
            if (query.Any(it => it.IdMarcas != null))
            {
                var titulo = "Marcas";
                var ids = query.Where(it => it.IdMarcas != null).Select(it => it.IdMarcas).Distinct();
                var listCor = db.Marcas.Where(it => ids.Contains(it.IdMarcas));
                foreach (var item in listCor)
                {
                    var quant = query.Where(it => it.IdMarcas == item.IdMarcas).Count();
                    listaFiltros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, idInfo = item.IdMarcas, chave = titulo, valor = item.Descricao });
                    i++;
                }
            }
            if (query.Any(it => it.IdModelos != null))
            {
                var titulo = "Modelos";
                var ids = query.Where(it => it.IdModelos != null).Select(it => it.IdModelos).Distinct();
                var listCor = db.Modelos.Where(it => ids.Contains(it.IdModelos));
                foreach (var item in listCor)
                {
                    var quant = query.Where(it => it.IdModelos == item.IdModelos).Count();
                    listaFiltros.Add(new ChaveValorDado { quant = quant, id = i, idInfo = item.IdModelos, chave = titulo, valor = item.Descricao });
                    i++;
                }
            }
            if (query.Any(it => it.IdDepartamentos != null))
            {
                var titulo = "Departamentos";
                var ids = query.Where(it => it.IdDepartamentos != null).Select(it => it.IdDepartamentos).Distinct();
                var listCor = db.Departamentos.Where(it => ids.Contains(it.IdDepartamentos));
                foreach (var item in listCor)
                {
                    var quant = query.Where(it => it.IdDepartamentos == item.IdDepartamentos).Count();
                    listaFiltros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, idInfo = item.IdDepartamentos, chave = titulo, valor = item.Descricao });
                    i++;
                }
            }

            // Entries within a group follow the order the lookup table returns, since no ordering
            // is applied.
            return listaFiltros;
        }
    }
}
