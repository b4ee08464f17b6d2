/*
 * Builds summary rows for quick sales reports by grouping sale items by department or category,
 * and invoice items by product or by product and destination UF. Each method filters one date
 * range, sums a grand total, and appends one ListaDado per group to the caller's list. Each method
 * takes a running idDado, gives its rows consecutive Ids and returns the next free value, so
 * callers filling one list must pass that value on to keep Ids unique. Each row holds the grand
 * total in ValorTotal, the group sum in Valor and Descricao2, and the summed quantity appended to
 * Descricao. The queries are composed IQueryables, so each Any, Sum, ToList and FirstOrDefault is
 * its own database round trip.
 */
using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels.ListaDado;
using QuateRel.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuateRel.Lib.Relatorios
{

    public partial class ResumosRapidosLib
    {
        /// <summary>
        /// Groups coupon items by the product's department and returns idDado advanced by the
        /// number of rows it added.
        /// </summary>
        private static int ProdutosQuantByDepartamento(DadosContext ObjectContext, List<ListaDado> listaListaDado, DateTime dInicio, DateTime dFim, int idDado)
        {
            // Keeps only items whose coupon header has situation 1 or 200 and whose own situation
            // is 1; the Include does not affect the server-side Where or Sum calls that follow.
            var query = ObjectContext.ItensCupomFiscal
                .Include(it => it.IdProdutosNavigation)
                .Where(it =>
                    (it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1 || it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 200)
                    && it.IdSituacoesItens == 1
                );
            // Both bounds are inclusive on the full DateTime, so a dFim at midnight leaves out the
            // rest of that day.
            query = query.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao >= dInicio);
            query = query.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao <= dFim);

            decimal TotalGeral = 0;
            // With no matching items TotalGeral stays 0, and no department or SEM DEPARTAMENTO row
            // is added, so idDado comes back unchanged.
            if (query.Any())
            {
                TotalGeral = query.Sum(it => it.ValorTotalLiquido);
            }

            // Null departments are excluded here and collected into one extra row below; Distinct
            // without OrderBy leaves row order up to the database.
            var arrIdDepartamento = query.Where(it => it.IdProdutosNavigation.IdDepartamentos.HasValue).Select(it => it.IdProdutosNavigation.IdDepartamentos.Value).Distinct().ToList();
            foreach (var item in arrIdDepartamento)
            {
                var objRetorno = new ListaDado();
                objRetorno.Id = idDado;
                // Id is taken before the increment: starting at 10 with three departments gives
                // Ids 10, 11 and 12, and 13 is returned if no SEM DEPARTAMENTO row follows.
                idDado++;
                objRetorno.ValorTotal = TotalGeral;

                // One lookup per department; if the id has no Departamentos record, the label
                // falls back to the raw id.
                var dbT = ObjectContext.Departamentos.FirstOrDefault(it => it.IdDepartamentos == item);
                if (dbT != null)
                {
                    objRetorno.Descricao = dbT.Descricao;
                }
                else
                {
                    objRetorno.Descricao = "DEPARTAMENTO " + item;
                }

                // Descricao2 stays "0" unless the branch below finds items for this department.
                objRetorno.Descricao2 = (0).ToString();
                if (query.Where(it => it.IdProdutosNavigation.IdDepartamentos == item).Any())
                {
                    // "f3" prints three decimals in the current culture, so items with quantities
                    // 1.5 and 2 turn the label into "name (3.500)" or "name (3,500)".
                    objRetorno.Descricao += " (" + query.Where(it => it.IdProdutosNavigation.IdDepartamentos == item).Sum(it => it.Quantidade).ToString("f3") + ")";
                    // "c2" formats the same ValorTotalLiquido sum that Valor gets next, as
                    // culture-dependent currency text.
                    objRetorno.Descricao2 = query.Where(it => it.IdProdutosNavigation.IdDepartamentos == item).Sum(it => it.ValorTotalLiquido).ToString("c2");
                    objRetorno.Valor = query.Where(it => it.IdProdutosNavigation.IdDepartamentos == item).Sum(it => it.ValorTotalLiquido);
                }
                listaListaDado.Add(objRetorno);
            }

            // Items whose product has no department are pooled into a single SEM DEPARTAMENTO row,
            // added after all department rows.
            var existe = query.Where(it => !it.IdProdutosNavigation.IdDepartamentos.HasValue).Any();
            if (existe)
            {
                var objRetorno = new ListaDado();
                objRetorno.Id = idDado;
                idDado++;
                objRetorno.ValorTotal = TotalGeral;
                objRetorno.Descricao = "SEM DEPARTAMENTO";
                objRetorno.Descricao2 = (0).ToString();
                if (query.Where(it => !it.IdProdutosNavigation.IdDepartamentos.HasValue).Any())
                {
                    objRetorno.Descricao += " (" + query.Where(it => !it.IdProdutosNavigation.IdDepartamentos.HasValue).Sum(it => it.Quantidade).ToString("f3") + ")";
                    objRetorno.Descricao2 = query.Where(it => !it.IdProdutosNavigation.IdDepartamentos.HasValue).Sum(it => it.ValorTotalLiquido).ToString("c2");
                    objRetorno.Valor = query.Where(it => !it.IdProdutosNavigation.IdDepartamentos.HasValue).Sum(it => it.ValorTotalLiquido);
                }
                listaListaDado.Add(objRetorno);
            }
            // Callers pass this value as idDado to the next builder that writes to the same list.
            return idDado;
        }

        /// <summary>
        /// Same flow as the department grouping, keyed on the product's category and the Categorias
        /// table.
        /// </summary>
        private static int ProdutosQuantByCategoria(DadosContext ObjectContext, List<ListaDado> listaListaDado, DateTime dInicio, DateTime dFim, int idDado)
        {
            var query = ObjectContext.ItensCupomFiscal
                .Include(it => it.IdProdutosNavigation)
                .Where(it =>
                    (it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1 || it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 200)
                    && it.IdSituacoesItens == 1
                );
            query = query.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao >= dInicio);
            query = query.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao <= dFim);

            decimal TotalGeral = 0;
            if (query.Any())
            {
                TotalGeral = query.Sum(it => it.ValorTotalLiquido);
            }

            // Null categories are skipped here and summed into the SEM CATEGORIA row below.
            var arrIdCategoria = query.Where(it => it.IdProdutosNavigation.IdCategorias.HasValue).Select(it => it.IdProdutosNavigation.IdCategorias.Value).Distinct().ToList();
            foreach (var item in arrIdCategoria)
            {
                var objRetorno = new ListaDado();
                objRetorno.Id = idDado;
                idDado++;
                objRetorno.ValorTotal = TotalGeral;

                // A category id with no Categorias record is labelled "CATEGORIA " plus the id.
                var dbT = ObjectContext.Categorias.FirstOrDefault(it => it.IdCategorias == item);
                if (dbT != null)
                {
                    objRetorno.Descricao = dbT.Descricao;
                }
                else
                {
                    objRetorno.Descricao = "CATEGORIA " + item;
                }

                objRetorno.Descricao2 = (0).ToString();
                if (query.Where(it => it.IdProdutosNavigation.IdCategorias == item).Any())
                {
                    objRetorno.Descricao += " (" + query.Where(it => it.IdProdutosNavigation.IdCategorias == item).Sum(it => it.Quantidade).ToString("f3") + ")";
                    objRetorno.Descricao2 = query.Where(it => it.IdProdutosNavigation.IdCategorias == item).Sum(it => it.ValorTotalLiquido).ToString("c2");
                    objRetorno.Valor = query.Where(it => it.IdProdutosNavigation.IdCategorias == item).Sum(it => it.ValorTotalLiquido);
                }
                listaListaDado.Add(objRetorno);
            }

            // Items with no category form one extra row, added only if such items exist in the
            // range.
            var existe = query.Where(it => !it.IdProdutosNavigation.IdCategorias.HasValue).Any();
            if (existe)
            {
                var objRetorno = new ListaDado();
                objRetorno.Id = idDado;
                idDado++;
                objRetorno.ValorTotal = TotalGeral;
                objRetorno.Descricao = "SEM CATEGORIA";
                objRetorno.Descricao2 = (0).ToString();
                if (query.Where(it => !it.IdProdutosNavigation.IdCategorias.HasValue).Any())
                {
                    objRetorno.Descricao += " (" + query.Where(it => !it.IdProdutosNavigation.IdCategorias.HasValue).Sum(it => it.Quantidade).ToString("f3") + ")";
                    objRetorno.Descricao2 = query.Where(it => !it.IdProdutosNavigation.IdCategorias.HasValue).Sum(it => it.ValorTotalLiquido).ToString("c2");
                    objRetorno.Valor = query.Where(it => !it.IdProdutosNavigation.IdCategorias.HasValue).Sum(it => it.ValorTotalLiquido);
                }
                listaListaDado.Add(objRetorno);
            }
            // Returns the next free Id after the category rows and the optional SEM CATEGORIA row.
            return idDado;
        }

        /// <summary>
        /// Groups invoice items from GetNotasValidas by product code and the destination person's
        /// UF, using TotalComercial and QuantidadeComercial instead of coupon values.
        /// </summary>
        private static int GetTotalNotasEmitidasUF(DadosContext ObjectContext, List<ListaDado> listaListaDado, DateTime dInicio, DateTime dFim, int idDado)
        {
            var query = GetNotasValidas(ObjectContext);
            // The range is tested on the parent invoice's DataEmissao, inclusive at both ends.
            query = query.Where(it => it.IdNfeNavigation.DataEmissao >= dInicio);
            query = query.Where(it => it.IdNfeNavigation.DataEmissao <= dFim);

            decimal TotalGeral = 0;
            if (query.Any())
            {
                TotalGeral = query.Sum(it => it.TotalComercial);
            }

            var arrProduto = query.Select(it => it.CodigoProduto).Distinct().ToList();
            // Without ToList this query runs again for each product in the outer loop.
            var arrUf = query.Select(it => it.IdNfeNavigation.IdPessoaDestinatarioNavigation.CodigoUf).Distinct();
            foreach (var item in arrProduto)
            {
                // Every product is paired with every UF found in the range, so 3 products and 2
                // UFs give 6 rows, even for pairs that have no items.
                foreach (var itemUF in arrUf)
                {
                    var objRetorno = new ListaDado();
                    objRetorno.Id = idDado;
                    idDado++;
                    objRetorno.ValorTotal = TotalGeral;

                    var dbT = ObjectContext.ProdutosBase.FirstOrDefault(it => it.Codigo == item);
                    if (dbT != null)
                    {
                        // The UF goes in parentheses here, and a second parenthesised quantity may
                        // be appended below, giving "description (UF) (qty)".
                        objRetorno.Descricao = dbT.Descricao + " (" + itemUF + ")";
                    }
                    else
                    {
                        objRetorno.Descricao = "PRODUTO " + item + " (" + itemUF + ")";
                    }

                    objRetorno.Descricao2 = (0).ToString();
                    // Pairs with no items skip this branch and keep Descricao2 "0" with no
                    // quantity suffix.
                    if (query.Where(it => it.CodigoProduto == item && it.IdNfeNavigation.IdPessoaDestinatarioNavigation.CodigoUf == itemUF).Any())
                    {
                        objRetorno.Descricao += " (" + query.Where(it => it.CodigoProduto == item && it.IdNfeNavigation.IdPessoaDestinatarioNavigation.CodigoUf == itemUF).Sum(it => it.QuantidadeComercial).ToString("f3") + ")";
                        objRetorno.Descricao2 = query.Where(it => it.CodigoProduto == item && it.IdNfeNavigation.IdPessoaDestinatarioNavigation.CodigoUf == itemUF).Sum(it => it.TotalComercial).ToString("c2");
                        objRetorno.Valor = query.Where(it => it.CodigoProduto == item && it.IdNfeNavigation.IdPessoaDestinatarioNavigation.CodigoUf == itemUF).Sum(it => it.TotalComercial);
                    }
                    listaListaDado.Add(objRetorno);
                }
            }
            // The returned Id has advanced by products × UFs.
            return idDado;
        }

        /// <summary>
        /// Same invoice source and date range as the UF variant, but one row per product code
        /// across all destinations.
        /// </summary>
        private static int GetTotalNotasEmitidas(DadosContext ObjectContext, List<ListaDado> listaListaDado, DateTime dInicio, DateTime dFim, int idDado)
        {
            var query = GetNotasValidas(ObjectContext);
            query = query.Where(it => it.IdNfeNavigation.DataEmissao >= dInicio);
            query = query.Where(it => it.IdNfeNavigation.DataEmissao <= dFim);

            decimal TotalGeral = 0;
            if (query.Any())
            {
                TotalGeral = query.Sum(it => it.TotalComercial);
            }

            // Product codes come only from items in the range, so each one has at least one item
            // when its row is built.
            var arrProduto = query.Select(it => it.CodigoProduto).Distinct().ToList();
            foreach (var item in arrProduto)
            {
                var objRetorno = new ListaDado();
                objRetorno.Id = idDado;
                idDado++;
                objRetorno.ValorTotal = TotalGeral;

                // The description comes from ProdutosBase matched on Codigo; unmatched codes are
                // labelled "PRODUTO " plus the code.
                var dbT = ObjectContext.ProdutosBase.FirstOrDefault(it => it.Codigo == item);
                if (dbT != null)
                {
                    objRetorno.Descricao = dbT.Descricao;
                }
                else
                {
                    objRetorno.Descricao = "PRODUTO " + item;
                }

                objRetorno.Descricao2 = (0).ToString();
                if (query.Where(it => it.CodigoProduto == item).Any())
                {
                    // Quantity and value are summed over all of this product's items in the range,
                    // whatever their UF.
                    objRetorno.Descricao += " (" + query.Where(it => it.CodigoProduto == item).Sum(it => it.QuantidadeComercial).ToString("f3") + ")";
                    objRetorno.Descricao2 = query.Where(it => it.CodigoProduto == item).Sum(it => it.TotalComercial).ToString("c2");
                    objRetorno.Valor = query.Where(it => it.CodigoProduto == item).Sum(it => it.TotalComercial);
                }
                listaListaDado.Add(objRetorno);
            }
            // Returns idDado plus the number of distinct product codes.
            return idDado;
        }
    }

}
