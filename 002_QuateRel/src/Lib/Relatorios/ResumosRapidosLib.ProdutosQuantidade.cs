/*
 * Builds product summary rows from fiscal receipt items (ItensCupomFiscal) issued in a date
 * window, keeping only items in situation 1 whose receipt is in situation 1 or 200, and appends
 * one ListaDado per distinct product to the caller's list. Two methods measure net value
 * (ValorTotalLiquido) and two measure quantity, and the NaoComprar pair also keeps only products
 * flagged NaoComprar. Every row stores the grand total of its method's measure in ValorTotal
 * beside that product's own figure. The caller passes a running id, and each method numbers its
 * rows from it and returns the next unused id, so the caller can continue the sequence.
 */
namespace QuateRel.Lib.Relatorios
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.EntityFrameworkCore;
    using DorsaTix.MyModels.ListaDado;
    using QuateRel.Models;

    public partial class ResumosRapidosLib
    {
        /// <summary>
        /// Measures net value: Valor and ValorTotal are money, the label gets the quantity
        /// appended, and Descricao2 shows the value in the current culture's currency format. For
        /// example, 2.5 units sold for 30 give a label ending in " (2.500)", Descricao2 showing
        /// 30.00 as currency, and Valor 30.
        /// </summary>
        private static int ProdutosByQuantVendida(DadosContext ObjectContext, List<DorsaTix.MyModels.ListaDado.ListaDado> listaListaDado, DateTime dInicio, DateTime dFim, int idDado)
        {
            // The query stays deferred, so each Any, Sum and Distinct below runs its own database
            // query with these filters; both date bounds are inclusive.
            var cQueryItens = ObjectContext.ItensCupomFiscal.Where(it => (it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1 || it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 200) && it.IdSituacoesItens == 1);
            cQueryItens = cQueryItens.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao >= dInicio);
            cQueryItens = cQueryItens.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao <= dFim);

            decimal dvalorTotal = 0;
            // When nothing matches, this guard skips the sum and leaves the grand total at 0, and
            // the loop below then adds no rows.
            if (cQueryItens.Any())
            {
                dvalorTotal = cQueryItens.Sum(it => it.ValorTotalLiquido);
            }

            var iListaProduto = cQueryItens.Select(it => it.IdProdutos).Distinct();

            // ToList reads all product ids first, so the queries inside the loop run after that
            // list is read, not while it is still being enumerated.
            foreach (var idProduto in iListaProduto.ToList())
            {

                // The row takes the current id before the increment, so the first row gets the
                // incoming idDado and the returned value is one past the last row's id.
                var item = new DorsaTix.MyModels.ListaDado.ListaDado() { Id = idDado };
                idDado++;
                item.ValorTotal = dvalorTotal;
                // One lookup per product; a missing product falls back to a label made from the
                // raw id.
                var cfProduto = ObjectContext.Produtos.Include(it => it.IdProdutosBaseNavigation).FirstOrDefault(it => it.IdProdutos == idProduto);
                if (cfProduto != null)
                {
                    item.Descricao = cfProduto.IdProdutosBaseNavigation.Codigo + " - " + cfProduto.IdProdutosBaseNavigation.Descricao;
                }
                else
                {
                    item.Descricao = "Produto de id " + idProduto;
                }
                // Default shown if the per-product filter below finds no rows; because the ids
                // come from this same query, that happens only if the data changes between
                // queries.
                item.Descricao2 = "0";

                if (cQueryItens.Any(it => it.IdProdutos == idProduto))
                {
                    item.Descricao = item.Descricao + " (" + cQueryItens.Where(it => it.IdProdutos == idProduto).Sum(it => it.Quantidade).ToString("f3") + ")";
                    item.Descricao2 = cQueryItens.Where(it => it.IdProdutos == idProduto).Sum(it => it.ValorTotalLiquido).ToString("c2");
                    item.Valor = cQueryItens.Where(it => it.IdProdutos == idProduto).Sum(it => it.ValorTotalLiquido);
                }

                listaListaDado.Add(item);

            }

            return idDado;
        }
        /// <summary>
        /// Same pipeline as ProdutosByQuantVendida with the roles swapped: Valor and ValorTotal are
        /// quantities, the label gets the net value as currency, and Descricao2 shows the quantity
        /// with three decimals. For example, 2.5 units for 30 give Valor 2.5 and Descricao2
        /// "2.500".
        /// </summary>
        private static int ProdutosByQuant(DadosContext ObjectContext, List<DorsaTix.MyModels.ListaDado.ListaDado> listaListaDado, DateTime dInicio, DateTime dFim, int idDado)
        {
            var cQueryItens = ObjectContext.ItensCupomFiscal.Where(it => (it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1 || it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 200) && it.IdSituacoesItens == 1);
            cQueryItens = cQueryItens.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao >= dInicio);
            cQueryItens = cQueryItens.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao <= dFim);

            decimal dvalorTotal = 0;
            if (cQueryItens.Any())
            {
                // Despite its name, dvalorTotal here is the total quantity of all matching items,
                // which puts ValorTotal in the same unit as each row's Valor.
                dvalorTotal = cQueryItens.Sum(it => it.Quantidade);
            }

            var iListaProduto = cQueryItens.Select(it => it.IdProdutos).Distinct();

            foreach (var idProduto in iListaProduto.ToList())
            {

                var item = new DorsaTix.MyModels.ListaDado.ListaDado() { Id = idDado };
                idDado++;
                item.ValorTotal = dvalorTotal;
                var cfProduto = ObjectContext.Produtos.Include(it => it.IdProdutosBaseNavigation).FirstOrDefault(it => it.IdProdutos == idProduto);
                if (cfProduto != null)
                {
                    item.Descricao = cfProduto.IdProdutosBaseNavigation.Codigo + " - " + cfProduto.IdProdutosBaseNavigation.Descricao;
                }
                else
                {
                    item.Descricao = "Produto de id " + idProduto;
                }
                item.Descricao2 = "0";

                if (cQueryItens.Any(it => it.IdProdutos == idProduto))
                {
                    item.Descricao = item.Descricao + " (" + cQueryItens.Where(it => it.IdProdutos == idProduto).Sum(it => it.ValorTotalLiquido).ToString("c2") + ")";
                    item.Descricao2 = cQueryItens.Where(it => it.IdProdutos == idProduto).Sum(it => it.Quantidade).ToString("f3");
                    // Each of these three statements issues its own filtered query for the
                    // product.
                    item.Valor = cQueryItens.Where(it => it.IdProdutos == idProduto).Sum(it => it.Quantidade);
                }

                listaListaDado.Add(item);

            }

            return idDado;
        }
        /// <summary>
        /// Net-value variant limited to items whose product has NaoComprar set, so both the product
        /// list and the grand total in ValorTotal cover only those products.
        /// </summary>
        private static int ProdutosByQuantVendidaNaoComprar(DadosContext ObjectContext, List<DorsaTix.MyModels.ListaDado.ListaDado> listaListaDado, DateTime dInicio, DateTime dFim, int idDado)
        {
            // The NaoComprar condition on the navigation is part of the Where and is translated
            // into the query; the Include only affects which related data is loaded with the
            // items.
            var cQueryItens = ObjectContext.ItensCupomFiscal.Include(it => it.IdProdutosNavigation).Where(it => (it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1 || it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 200) && it.IdSituacoesItens == 1 && it.IdProdutosNavigation.NaoComprar);
            cQueryItens = cQueryItens.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao >= dInicio);
            cQueryItens = cQueryItens.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao <= dFim);

            decimal dvalorTotal = 0;
            if (cQueryItens.Any())
            {
                dvalorTotal = cQueryItens.Sum(it => it.ValorTotalLiquido);
            }

            var iListaProduto = cQueryItens.Select(it => it.IdProdutos).Distinct();

            foreach (var idProduto in iListaProduto.ToList())
            {

                var item = new DorsaTix.MyModels.ListaDado.ListaDado() { Id = idDado };
                idDado++;
                item.ValorTotal = dvalorTotal;
                var cfProduto = ObjectContext.Produtos.Include(it => it.IdProdutosBaseNavigation).FirstOrDefault(it => it.IdProdutos == idProduto);
                if (cfProduto != null)
                {
                    item.Descricao = cfProduto.IdProdutosBaseNavigation.Codigo + " - " + cfProduto.IdProdutosBaseNavigation.Descricao;
                }
                else
                {
                    item.Descricao = "Produto de id " + idProduto;
                }
                item.Descricao2 = "0";

                // As in the unfiltered version, this matches because idProduto was taken from the
                // same filtered query.
                if (cQueryItens.Any(it => it.IdProdutos == idProduto))
                {             
                    item.Descricao = item.Descricao + " (" + cQueryItens.Where(it => it.IdProdutos == idProduto).Sum(it => it.Quantidade).ToString("f3") + ")";
                    item.Descricao2 = cQueryItens.Where(it => it.IdProdutos == idProduto).Sum(it => it.ValorTotalLiquido).ToString("c2");
                    item.Valor = cQueryItens.Where(it => it.IdProdutos == idProduto).Sum(it => it.ValorTotalLiquido);
                }

                listaListaDado.Add(item);

            }

            return idDado;
        }
        /// <summary>
        /// Quantity variant limited to NaoComprar products: Valor and ValorTotal are quantities,
        /// counted only over items of flagged products.
        /// </summary>
        private static int ProdutosByQuantNaoComprar(DadosContext ObjectContext, List<DorsaTix.MyModels.ListaDado.ListaDado> listaListaDado, DateTime dInicio, DateTime dFim, int idDado)
        {
            var cQueryItens = ObjectContext.ItensCupomFiscal.Include(it => it.IdProdutosNavigation).Where(it => (it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1 || it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 200) && it.IdSituacoesItens == 1 && it.IdProdutosNavigation.NaoComprar);
            cQueryItens = cQueryItens.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao >= dInicio);
            cQueryItens = cQueryItens.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao <= dFim);

            decimal dvalorTotal = 0;
            if (cQueryItens.Any())
            {
                // The total quantity covers flagged products only, so each row's Valor is a share
                // of the flagged products' quantity, not of all items sold.
                dvalorTotal = cQueryItens.Sum(it => it.Quantidade);
            }

            var iListaProduto = cQueryItens.Select(it => it.IdProdutos).Distinct();

            foreach (var idProduto in iListaProduto.ToList())
            {

                var item = new DorsaTix.MyModels.ListaDado.ListaDado() { Id = idDado };
                idDado++;
                item.ValorTotal = dvalorTotal;
                var cfProduto = ObjectContext.Produtos.Include(it => it.IdProdutosBaseNavigation).FirstOrDefault(it => it.IdProdutos == idProduto);
                if (cfProduto != null)
                {
                    item.Descricao = cfProduto.IdProdutosBaseNavigation.Codigo + " - " + cfProduto.IdProdutosBaseNavigation.Descricao;
                }
                else
                {
                    item.Descricao = "Produto de id " + idProduto;
                }
                item.Descricao2 = "0";

                if (cQueryItens.Any(it => it.IdProdutos == idProduto))
                {

                    // The label carries the product's net value as currency, and Descricao2 and
                    // Valor carry its quantity.
                    item.Descricao = item.Descricao + " (" + cQueryItens.Where(it => it.IdProdutos == idProduto).Sum(it => it.ValorTotalLiquido).ToString("c2") + ")";
                    item.Descricao2 = cQueryItens.Where(it => it.IdProdutos == idProduto).Sum(it => it.Quantidade).ToString("f3");
                    item.Valor = cQueryItens.Where(it => it.IdProdutos == idProduto).Sum(it => it.Quantidade);

                }

                listaListaDado.Add(item);
            }

            // Returned unchanged when no flagged product sold in the window, so the caller's
            // numbering continues from the same id.
            return idDado;
        }

    }
}
