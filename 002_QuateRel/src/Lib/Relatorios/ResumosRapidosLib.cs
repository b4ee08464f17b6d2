/*
 * Builds rows of a payment-method summary, one ListaDado per FormaPagamento, and appends them to
 * the caller's list. ResumoFormasPagPorcento expresses each method as a share of the given total,
 * and ResumoFormasPagReais gives each method's amount in currency. Both assign sequential Ids
 * starting at idDado and return the next unused id, so calls can be chained on the same list
 * without repeating ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.EntityFrameworkCore;

using DorsaTix.MyModels;

using QuateRel.Models;
using DorsaTix.MyModels.ListaDado;

namespace QuateRel.Lib.Relatorios
{
    public partial class ResumosRapidosLib
    {
        static int ResumoFormasPagPorcento(List<ListaDado> listaListaDado, List<FormaPagamento> formas, IQueryable<PagamentosCupomFiscal> pagamentosRealizados, int idDado, decimal totalPagamentos)
        {
            // indica a porcentagem de cada forma de pagamento
            foreach (FormaPagamento it in formas)
            {
                ListaDado item = new ListaDado();

                // The id is consumed even for methods with no payments, so every method in formas
                // gets a row.
                item.Id = idDado;
                idDado++;

                item.ValorTotal = totalPagamentos;

                item.Descricao = it.Descricao;

                // decimais são inicializados em zero
                // inteiros são inicialisados como 0
                decimal tot = 0;

                // IdInfo2 is only filled when at least one payment uses this method; otherwise it
                // keeps its default.
                if (pagamentosRealizados.Where(it2 => it2.IdFormaPagamento == it.IdFormaPagamento).Count() > 0)
                {
                    var pagamentoProcurada = pagamentosRealizados.Where(it2 => it2.IdFormaPagamento == it.IdFormaPagamento);
                    tot = pagamentoProcurada.Sum(it3 => it3.ValorPago);

                    // indica na propriedade IdInfo2 o id da forma de pagamento procurada
                    item.IdInfo2 = it.IdFormaPagamento.ToString();
                }

                item.Valor = 0;

                if (tot > 0)
                {
                    // Worked example: tot 25 and totalPagamentos 200 give 100 * 25 / 200 = 12.5,
                    // shown as "12.50 %".
                    item.Valor = new decimal(100) * tot / totalPagamentos;
                }

                item.Descricao2 = item.Valor.ToString("f2") + " %";


                listaListaDado.Add(item);
            }

            return idDado;
        }

        static int ResumoFormasPagReais(List<ListaDado> listaListaDado, List<FormaPagamento> formas, IQueryable<PagamentosCupomFiscal> pagamentosRealizados, int idDado, decimal totalPagamentos)
        {
            decimal totalEntradas = 0;

            if (pagamentosRealizados.Any())
            {
                // totalEntradas sums every payment in the query, not the totalPagamentos argument,
                // so the percentages below can differ from those of ResumoFormasPagPorcento.
                totalEntradas = pagamentosRealizados.Sum(it => it.ValorPago);
            }

            // indica o valor em reais de cada forma de pagamento utilizada
            foreach (FormaPagamento it in formas)
            {
                ListaDado item = new ListaDado();

                item.Id = idDado;
                idDado++;

                item.ValorTotal = totalPagamentos;

                item.Descricao = it.Descricao;

                item.Valor = 0;

                if (pagamentosRealizados.Where(it2 => it2.IdFormaPagamento == it.IdFormaPagamento).Count() > 0)
                {
                    var pagamentoProcurada = pagamentosRealizados.Where(it2 => it2.IdFormaPagamento == it.IdFormaPagamento);

                    item.Valor = pagamentoProcurada.Sum(it3 => it3.ValorPago);

                    // indica na propriedade IdInfo2 o id da forma de pagamento procurada
                    item.IdInfo2 = it.IdFormaPagamento.ToString();
                }

                // "c2" formats with the current culture's currency symbol.
                item.Descricao2 = item.Valor.ToString("c2");

                listaListaDado.Add(item);
            }

            // This loop covers the whole list, including rows added before this call, and
            // overwrites their IdInfo too.
            foreach (ListaDado it in listaListaDado)
            {
                if (totalEntradas != 0)
                {
                    // Example: Valor 50 and totalEntradas 200 give 25, rounded to two decimals.
                    it.IdInfo = Math.Round(it.Valor * new decimal(100) / totalEntradas, 2).ToString() + "%";
                }
                else
                {
                    it.IdInfo = "0%";
                }
            }

            return idDado;
        }
    }
}
