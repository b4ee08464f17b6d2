/*
 * Builds the rows of quick-summary reports as ListaDado entries: payments grouped by payment form
 * and installment count, period sales grouped by pre-sale reference name, and period surcharges
 * grouped by seller. Every method takes the running row id idDado, stamps it on each row it builds
 * and returns the next free id, so callers can chain several sections into one list without
 * repeating ids. The two payment methods append to the caller's list and then rewrite IdInfo on
 * every row in that list, rows added earlier included, as a percentage of the total paid. The
 * inputs are IQueryable sources from the EF Core context, so each Any, Sum, Count and ToList call
 * runs as its own query.
 */
using System;
using DorsaTix.MyModels.ListaDado;
using Microsoft.EntityFrameworkCore;
using QuateRel.Models;
using System.Collections.Generic;
using System.Linq;

namespace QuateRel.Lib.Relatorios
{
    public partial class ResumosRapidosLib
    {
        /// <summary>
        /// Adds one row per pair of payment form and installment count found in
        /// pagamentosRealizados, in the order of formas, then sets percentage labels on the whole
        /// list; returns idDado advanced by one for each row added.
        /// </summary>
        private static int ParcelamentosFormaPagamento2(List<ListaDado> listaListaDado, List<FormaPagamento> formas,
            IQueryable<PagamentosCupomFiscal> pagamentosRealizados, int idDado, decimal totalPagamentos)
        {
            // Denominator for the percentages; it stays 0 when there are no payments at all.
            decimal SomaTotalPagamentos = 0;

            if ((pagamentosRealizados.Any()))
            {
                SomaTotalPagamentos = (from it in pagamentosRealizados select it.ValorPago).Sum();
            }

            foreach(FormaPagamento itemForma in formas)
            {
                // The distinct installment counts used with this form; a form with no payments
                // yields an empty list and adds no rows.
                IQueryable<int> pagamentosDaForma = (from it in pagamentosRealizados
                                                     where it.IdFormaPagamento == itemForma.IdFormaPagamento
                                                     select it.Parcelas).Distinct();
                // ToList runs the distinct query once before the loop, so the inner queries below
                // do not run while it is still being read.
                foreach (int itemParcela in (from it in pagamentosDaForma select it).ToList())
                {
                    if ((from it in pagamentosRealizados
                         where it.IdFormaPagamento == itemForma.IdFormaPagamento
                         select it).Any())
                    {                        
                        ListaDado dado = new ListaDado();
                        dado.Id = idDado;
                        idDado++;
                        // ValorTotal carries the caller's total, not SomaTotalPagamentos, so both
                        // totals travel with the row.
                        dado.ValorTotal = totalPagamentos;
                        // For example, a form described as "PIX" with 3 installments gives "PIX
                        // (03x)"; the "00" format pads single digits with a zero.
                        dado.Descricao = itemForma.Descricao + " (" + (itemParcela.ToString("00")) + "x)";
                        dado.Valor = 0;

                        IQueryable<PagamentosCupomFiscal> parcelaDaForma = (from it in pagamentosRealizados
                                                                            where it.IdFormaPagamento == itemForma.IdFormaPagamento &&
                                                                            it.Parcelas == itemParcela
                                                                            select it);

                        // The value is the sum paid over the payments that match both the form and
                        // this installment count.
                        dado.Valor = (from it in parcelaDaForma
                                      select it.ValorPago).Sum();
                        // The "c2" format gives a currency string with two decimals in the current
                        // culture.
                        dado.Descricao2 = dado.Valor.ToString("c2");
                        listaListaDado.Add(dado);
                    }
                }
            }

            // Runs over the whole list, so rows that were in it before this call also get their
            // IdInfo recomputed against this method's sum.
            foreach (ListaDado dt in listaListaDado)
            {
                // For example, Valor 333.33 over a sum of 1000 gives 33.333, rounded to 33.33 and
                // shown as "33.33%", with the decimal separator taken from the current culture.
                dt.IdInfo = Math.Round(dt.Valor * 100 / SomaTotalPagamentos, 2).ToString() + "%";
            }

            return idDado;
        }

        /// <summary>
        /// Groups payments only by installment count; the single-installment group is split further
        /// by the payment-type flags, and every row's IdInfo is then rewritten as its share of the
        /// total paid.
        /// </summary>
        private static int ParcelamentosFormaPagamento(List<ListaDado> listaListaDado, IQueryable<PagamentosCupomFiscal> pagamentosRealizados, 
            int idDado, decimal totalPagamentos)
        {
            decimal SomaTotalPagamentos = 0;

            if ((pagamentosRealizados.Any()))
            {
                SomaTotalPagamentos = (from it in pagamentosRealizados select it.ValorPago).Sum();
            }
            
            // ToList runs the distinct installment counts once; each count then leads either to
            // the split 1x block or to a single row.
            foreach (int itemParcela in (from it in pagamentosRealizados
                select it.Parcelas).Distinct().ToList())
            {
                if ((from it in pagamentosRealizados
                     where it.Parcelas == itemParcela
                     select it).Any())
                {
                    // Installment count 1 builds seven candidate rows in a fixed order. Each
                    // candidate takes an id even when nothing matches it and it is not added, so
                    // this block always advances idDado by 7 and can leave gaps in the ids.
                    if (itemParcela == 1)
                    {
                        ListaDado dado = new ListaDado();
                        dado.Id = idDado;
                        idDado++;
                        dado.ValorTotal = totalPagamentos;
                        dado.Descricao = "1x DINHEIRO";

                        // Cash payments made in a single installment; the cheque, boleto, debit
                        // card, credit card and other-form blocks below follow the same pattern
                        // with their own flag filters.
                        IQueryable<PagamentosCupomFiscal> forma = (from it in pagamentosRealizados
                                                                   where it.Parcelas == itemParcela && it.Dinheiro == true
                                                                   select it);
                        if (forma.Any())
                        {                        
                            dado.Valor = (from it in forma
                                          select it.ValorPago).Sum();
                            dado.Descricao2 = dado.Valor.ToString("c2");
                            listaListaDado.Add(dado);
                        }

                        // Reassigning dado gives each category its own object, so a row already
                        // added to the list is not overwritten.
                        dado = new ListaDado();
                        dado.Id = idDado;
                        idDado++;
                        dado.ValorTotal = totalPagamentos;
                        dado.Descricao = "1x CHEQUE";
                        forma = (from it in pagamentosRealizados
                                 where it.Parcelas == itemParcela && it.Cheque == true
                                 select it);
                        if (forma.Any())
                        {
                            dado.Valor = (from it in forma
                                         select it.ValorPago).Sum();
                            dado.Descricao2 = dado.Valor.ToString("c2");
                            listaListaDado.Add(dado);
                        }

                        dado = new ListaDado();
                        dado.Id = idDado;
                        idDado++;
                        dado.ValorTotal = totalPagamentos;
                        dado.Descricao = "1x BOLETO";
                        forma = (from it in pagamentosRealizados
                                 where it.Parcelas == itemParcela && it.Bol == true
                                 select it);
                        if (forma.Any())
                        {
                            dado.Valor = (from it in forma
                                         select it.ValorPago).Sum();
                            dado.Descricao2 = dado.Valor.ToString("c2");
                            listaListaDado.Add(dado);
                        }

                        dado = new ListaDado();
                        dado.Id = idDado;
                        idDado++;
                        dado.ValorTotal = totalPagamentos;
                        dado.Descricao = "1x CARTÃO DÉBITO";
                        // Debit needs both Cartao and Debito set; the credit block below takes
                        // Cartao with Debito clear.
                        forma = (from it in pagamentosRealizados
                                 where it.Parcelas == itemParcela && it.Cartao == true && it.Debito == true
                                 select it);
                        if (forma.Any())
                        {
                            dado.Valor = (from it in forma
                                         select it.ValorPago).Sum();
                            dado.Descricao2 = dado.Valor.ToString("c2");
                            listaListaDado.Add(dado);
                        }

                        dado = new ListaDado();
                        dado.Id = idDado;
                        idDado++;
                        dado.ValorTotal = totalPagamentos;
                        dado.Descricao = "1x CARTÃO CRÉDITO";
                        forma = (from it in pagamentosRealizados
                                 where it.Parcelas == itemParcela && it.Cartao == true && it.Debito == false
                                 select it);
                        if (forma.Any())
                        {
                            dado.Valor = (from it in forma
                                         select it.ValorPago).Sum();
                            dado.Descricao2 = dado.Valor.ToString("c2");
                            listaListaDado.Add(dado);
                        }

                        dado = new ListaDado();
                        dado.Id = idDado;
                        idDado++;
                        dado.ValorTotal = totalPagamentos;
                        dado.Descricao = "1x OUTRAS FORMAS";
                        // Only payments with all five flags clear land here, so a payment with
                        // some flag set is left out of this row.
                        forma = (from it in pagamentosRealizados
                                 where it.Parcelas == itemParcela && it.Cartao == false && it.Debito == false && it.Dinheiro == false &&
                                 it.Cheque == false && it.Bol == false
                                 select it);
                        if (forma.Any())
                        {
                            dado.Valor = (from it in forma
                                          select it.ValorPago).Sum();
                            dado.Descricao2 = dado.Valor.ToString("c2");
                            listaListaDado.Add(dado);
                        }

                        // Subtotal row for every 1x payment, whatever its flags, labelled "01x".
                        decimal valorCartTotal = 0;
                        dado = new ListaDado();
                        dado.Id = idDado;
                        idDado++;
                        dado.ValorTotal = totalPagamentos;
                        dado.Descricao = itemParcela.ToString("00") + "x";
                        forma = (from it in pagamentosRealizados
                                 where it.Parcelas == itemParcela
                                 select it);

                        if (forma.Any())
                        {
                            valorCartTotal = (from it in forma
                                             select it.ValorPago).Sum();
                            // Valor stays 0 so this subtotal adds 0% and is not counted a second
                            // time in numeric sums; its amount shows only in Descricao2.
                            dado.Valor = 0;
                            dado.Descricao2 = valorCartTotal.ToString("c2");
                            listaListaDado.Add(dado);
                        }  

                    }
                    else
                    {
                        // Installment counts other than 1 get a single row, for example "12x"
                        // holding the sum of every payment split into 12 installments.
                        ListaDado dado = new ListaDado();
                        dado.Id = idDado;
                        idDado++;
                        dado.ValorTotal = totalPagamentos;
                        dado.Descricao = itemParcela.ToString("00") + "x";
                        IQueryable<PagamentosCupomFiscal> parcela = (from it in pagamentosRealizados
                                                                     where it.Parcelas == itemParcela
                                                                     select it);

                        if (parcela.Any())
                        {
                            dado.Valor = (from it in parcela
                                          select it.ValorPago).Sum();
                            dado.Descricao2 = dado.Valor.ToString("c2");
                            listaListaDado.Add(dado);
                        }
                    }
                }
            }

            // Soma percentual
            foreach (ListaDado dt in listaListaDado)
            {
                // Each row's Valor divided by the period's paid sum, times 100 and rounded to two
                // decimals, followed by "%".
                dt.IdInfo = Math.Round(dt.Valor * 100 / SomaTotalPagamentos, 2).ToString() + "%";
            }

            return idDado;
        }

        /// <summary>
        /// Adds one row per distinct NomeReferenciaPreVenda among the period's sale items, with the
        /// item count in the description and the net value summed; null and empty references share
        /// one row.
        /// </summary>
        private static int TotalVendaPorReferencia(DadosContext ObjectContext, List<ListaDado> listaListaDado, DateTime dInicio, DateTime dFim, int idDado)
        {
            // Keeps only items whose IdSituacoesItens is 1 or 200; the next two filters bound
            // DataInicioEmissao, with both ends inclusive.
            IQueryable<CupomFiscalVenda> itensVendaPeriodo = (from it in ObjectContext.CupomFiscalVenda
                                                              where it.IdSituacoesItens == 1 || it.IdSituacoesItens == 200
                                                              select it);

            itensVendaPeriodo = (from it in itensVendaPeriodo
                                 where it.DataInicioEmissao >= dInicio
                                 select it);

            itensVendaPeriodo = (from it in itensVendaPeriodo
                                 where it.DataInicioEmissao <= dFim
                                 select it);

            // Net total of the period, stored as ValorTotal on every row of this section.
            decimal somaVendaPeriodo = 0;
            if ((itensVendaPeriodo.Any()))
            {
                somaVendaPeriodo = (from it in itensVendaPeriodo select it.ValorTotalLiquido).Sum();
            }

            // Distinct can return both null and "" as separate values, which is why the blank case
            // below is guarded by jaFezGiro.
            IQueryable<string> pIdRefs = (from it in itensVendaPeriodo
                                          select it.NomeReferenciaPreVenda).Distinct();

            // Makes sure only the first blank reference value creates a row; that row already
            // covers both null and "".
            bool jaFezGiro = false;
            foreach (var itemPI in (from it in pIdRefs select it).ToList())
            {
                ListaDado dado = new ListaDado();
                dado.Id = idDado;
                idDado++;
                dado.ValorTotal = somaVendaPeriodo;
                dado.Descricao = itemPI;
                // Placeholder kept when no item matches the reference.
                dado.Descricao2 = "0";

                if (string.IsNullOrEmpty(itemPI))
                {
                    if (!jaFezGiro)
                    {
                        jaFezGiro = true;

                        if (
                            ((from it in itensVendaPeriodo
                              where it.NomeReferenciaPreVenda == null || it.NomeReferenciaPreVenda == ""
                              select it).Any()))
                        {
                            // Concatenating with a null Descricao gives just " (giro N)"; N counts
                            // item rows, not coupons, so 4 blank-reference items give " (giro 4)".
                            dado.Descricao = dado.Descricao +
                                " (giro " + ((from it in itensVendaPeriodo
                                              where it.NomeReferenciaPreVenda == null || it.NomeReferenciaPreVenda == ""
                                              select it).Count()).ToString() +
                                ")";
                            // Same filter as the Count above, so the value and the count describe
                            // the same items.
                            dado.Valor = (from it in itensVendaPeriodo
                                          where it.NomeReferenciaPreVenda == null || it.NomeReferenciaPreVenda == ""
                                          select it.ValorTotalLiquido).Sum();
                            dado.Descricao2 = ((from it in itensVendaPeriodo
                                                where it.NomeReferenciaPreVenda == null || it.NomeReferenciaPreVenda == ""
                                                select it.ValorTotalLiquido).Sum()).ToString("c2");
                        }                        
                        listaListaDado.Add(dado);
                    }
                }
                else
                {
                    // For example, reference "ABC" with 3 items worth 150 in total becomes "ABC
                    // (giro 3)" with Valor 150 and Descricao2 holding 150 formatted as currency.
                    if ((from it in itensVendaPeriodo where it.NomeReferenciaPreVenda == itemPI select it).Any())
                    {
                        dado.Descricao = dado.Descricao +
                            " (giro " + ((from it in itensVendaPeriodo
                                          where it.NomeReferenciaPreVenda == itemPI
                                          select it).Count()).ToString() + ")";
                        dado.Valor = (from it in itensVendaPeriodo
                                      where it.NomeReferenciaPreVenda == itemPI
                                      select it.ValorTotalLiquido).Sum();
                        dado.Descricao2 = ((from it in itensVendaPeriodo
                                            where it.NomeReferenciaPreVenda == itemPI
                                            select it.ValorTotalLiquido).Sum()).ToString("c2");
                    }
                    // The row is added even if the Any check fails, in which case it keeps
                    // Descricao2 "0" and no count suffix.
                    listaListaDado.Add(dado);
                }
            }

            return idDado;
        }

        /// <summary>
        /// Adds one row per seller that has sale items with a positive surcharge in the period,
        /// holding the sum of Acrescimo; a null or zero seller id is shown as "SEM VENDEDOR".
        /// </summary>
        private static int AcrescimosPorVendedor(DadosContext ObjectContext, List<ListaDado> listaListaDado, DateTime dInicio, DateTime dFim, int idDado)
        {
            // Same status and inclusive date filters as TotalVendaPorReferencia, with only items
            // that carry a positive surcharge.
            IQueryable<CupomFiscalVenda> itensVendaPeriodo = (from it in ObjectContext.CupomFiscalVenda
                                                              where (it.IdSituacoesItens == 1 || it.IdSituacoesItens == 200) &&
                                                              it.Acrescimo > 0
                                                              select it);

            itensVendaPeriodo = (from it in itensVendaPeriodo
                                 where it.DataInicioEmissao >= dInicio
                                 select it);

            itensVendaPeriodo = (from it in itensVendaPeriodo
                                 where it.DataInicioEmissao <= dFim
                                 select it);

            // Total surcharge of the period, stored as ValorTotal on every row of this section.
            decimal somaAcrescVendPeriodo = 0;

            if ((itensVendaPeriodo.Any()))
            {
                somaAcrescVendPeriodo = (from it in itensVendaPeriodo select it.Acrescimo).Sum();
            }

            // Null and 0 can both come back from Distinct; this flag makes only the first of them
            // create the "SEM VENDEDOR" row, which sums both.
            bool jaFezGiro = false;

            IQueryable<int?> acresRefs = (from it in itensVendaPeriodo
                                          select it.IdVendedor).Distinct();

            foreach (var itemPI in (from it in acresRefs select it).ToList())
            {
                string nomeViz = "";
                // Comparing the int? with 0 is false when it is null, so both checks are needed to
                // treat null and 0 as "no seller".
                if (itemPI == null || itemPI == 0)
                {
                    nomeViz = "SEM VENDEDOR";
                }
                else
                {
                    // Reads the seller's registration to build a label such as "12 - NOME" from
                    // its id and name.
                    QuateRel.Models.Pessoa pAux = (from it in ObjectContext.Pessoa
                                                     where it.IdPessoa == itemPI.Value
                                                     select it).FirstOrDefault();
                    nomeViz = pAux.IdPessoa.ToString() + " - " + pAux.Nome;
                }

                ListaDado dado = new ListaDado();
                dado.Id = idDado;
                idDado++;
                dado.ValorTotal = somaAcrescVendPeriodo;
                dado.Descricao = nomeViz;
                dado.Descricao2 = "0";

                // Same null-or-zero test as above; the label was already set, and this branch
                // decides whether a row is emitted.
                if (itemPI == null || itemPI == 0)
                {
                    if (!jaFezGiro)
                    {
                        jaFezGiro = true;
                        
                        if (
                            ((from it in itensVendaPeriodo
                                where it.IdVendedor == null || it.IdVendedor == 0
                                select it).Any()))
                        {
                            // Sums the surcharges of every item with no seller, whether the id is
                            // null or 0.
                            dado.Valor = (from it in itensVendaPeriodo
                                          where it.IdVendedor == null || it.IdVendedor == 0
                                          select it.Acrescimo).Sum();
                            dado.Descricao2 = ((from it in itensVendaPeriodo
                                                where it.IdVendedor == null || it.IdVendedor == 0
                                                select it.Acrescimo).Sum()).ToString("c2");
                        }                        
                        listaListaDado.Add(dado);
                    }
                }
                else
                {
                    if ((from it in itensVendaPeriodo where it.IdVendedor == itemPI select it).Any())
                    {
                        // Surcharge total for one seller; Descricao2 repeats the same sum as
                        // currency text.
                        dado.Valor = (from it in itensVendaPeriodo
                                      where it.IdVendedor == itemPI
                                      select it.Acrescimo).Sum();
                        dado.Descricao2 = ((from it in itensVendaPeriodo
                                            where it.IdVendedor == itemPI
                                            select it.Acrescimo).Sum()).ToString("c2");
                    }
                    // Added after the Any check whether or not it matched; without a match the row
                    // keeps Descricao2 "0".
                    listaListaDado.Add(dado);
                }
            }

            // The next free id, for the caller's next section of rows.
            return idDado;
        }
    }
}
