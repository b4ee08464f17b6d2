/*
 * Builds rows for quick-summary reports from the EF Core context: payment totals split by cash or
 * card and by whether the sale carries a fiscal document, manual-exit totals with and without a
 * note, product quantities summed across service orders, and each person's latest service order
 * with the days elapsed since it opened. Every method appends ListaDado rows to a list the caller
 * passes in rather than returning a new list. ResumoFormasPagTipo numbers its rows from a given id
 * and returns the next free id, while the other two methods assign Ids themselves.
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
        /// Returns idDado advanced by one for each row added; for example, starting at 5 with
        /// cash-cupom and card rows plus manual exits in range, it adds four rows and returns 9.
        /// </summary>
        static int ResumoFormasPagTipo(DadosContext ObjectContext, List<ListaDado> listaListaDado, DateTime dInicio, DateTime dFim, int idDado)
        {
            // Only payments of sales in situation 1 or 200 are counted. The query stays an
            // IQueryable, so each Any and Sum below runs its own database query with these filters
            // applied.
            var listPagCupomFiscal = ObjectContext.PagamentosCupomFiscal.Include(it => it.IdFormaPagamentoNavigation)
                .Where(it => it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1 || it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 200);

            // Both date bounds are inclusive, so a sale issued exactly at dFim is counted.
            listPagCupomFiscal = listPagCupomFiscal.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao >= dInicio);
            listPagCupomFiscal = listPagCupomFiscal.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao <= dFim);


            // A sale counts as "cupom" when Coo is above zero or ChaveNfe is non-empty and not
            // "0". The Any guard means a category with no payments produces no row at all, instead
            // of a zero row.
            if (listPagCupomFiscal.Any(it => it.IdFormaPagamentoNavigation.Dinheiro == true && (it.IdCupomFiscalVendaNavigation.Coo > 0 || (!string.IsNullOrEmpty(it.IdCupomFiscalVendaNavigation.ChaveNfe) && it.IdCupomFiscalVendaNavigation.ChaveNfe != "0"))))
            {
                var ld = new ListaDado { Id = idDado };
                idDado++;

                ld.Descricao = "VENDAS DINHEIRO CUPOM";
                // This placeholder is replaced two lines down by Valor formatted as currency in
                // the current culture.
                ld.Descricao2 = "0";
                ld.Valor = listPagCupomFiscal.Where(it => it.IdFormaPagamentoNavigation.Dinheiro == true && (it.IdCupomFiscalVendaNavigation.Coo > 0 || (!string.IsNullOrEmpty(it.IdCupomFiscalVendaNavigation.ChaveNfe) && it.IdCupomFiscalVendaNavigation.ChaveNfe != "0"))).Sum(it => it.ValorPago);
                ld.Descricao2 = ld.Valor.ToString("c2");
                listaListaDado.Add(ld);
            }
            if (listPagCupomFiscal.Any(it => it.IdFormaPagamentoNavigation.Cartao == true && (it.IdCupomFiscalVendaNavigation.Coo > 0 || (!string.IsNullOrEmpty(it.IdCupomFiscalVendaNavigation.ChaveNfe) && it.IdCupomFiscalVendaNavigation.ChaveNfe != "0"))))
            {
                var ld = new ListaDado { Id = idDado };
                idDado++;

                ld.Descricao = "VENDAS CARTÃO CUPOM";
                ld.Descricao2 = "0";
                ld.Valor = listPagCupomFiscal.Where(it => it.IdFormaPagamentoNavigation.Cartao == true && (it.IdCupomFiscalVendaNavigation.Coo > 0 || (!string.IsNullOrEmpty(it.IdCupomFiscalVendaNavigation.ChaveNfe) && it.IdCupomFiscalVendaNavigation.ChaveNfe != "0"))).Sum(it => it.ValorPago);

                ld.Descricao2 = ld.Valor.ToString("c2");
                listaListaDado.Add(ld);
            }



            // This is the exact complement of the cupom test: Coo at most zero, and ChaveNfe empty
            // or "0". Together the two tests place every payment in exactly one of the two groups.
            if (listPagCupomFiscal.Any(it => it.IdFormaPagamentoNavigation.Dinheiro == true && (it.IdCupomFiscalVendaNavigation.Coo <= 0 && (string.IsNullOrEmpty(it.IdCupomFiscalVendaNavigation.ChaveNfe) || it.IdCupomFiscalVendaNavigation.ChaveNfe == "0"))))
            {
                var ld = new ListaDado { Id = idDado };
                idDado++;

                ld.Descricao = "VENDAS DINHEIRO";
                ld.Descricao2 = "0";
                ld.Valor = listPagCupomFiscal.Where(it => it.IdFormaPagamentoNavigation.Dinheiro == true && (it.IdCupomFiscalVendaNavigation.Coo <= 0 && (string.IsNullOrEmpty(it.IdCupomFiscalVendaNavigation.ChaveNfe) || it.IdCupomFiscalVendaNavigation.ChaveNfe == "0"))).Sum(it => it.ValorPago);
                ld.Descricao2 = ld.Valor.ToString("c2");
                listaListaDado.Add(ld);
            }
            if (listPagCupomFiscal.Any(it => it.IdFormaPagamentoNavigation.Cartao == true && (it.IdCupomFiscalVendaNavigation.Coo <= 0 && (string.IsNullOrEmpty(it.IdCupomFiscalVendaNavigation.ChaveNfe) || it.IdCupomFiscalVendaNavigation.ChaveNfe == "0"))))
            {
                var ld = new ListaDado { Id = idDado };
                idDado++;

                ld.Descricao = "VENDAS CARTÃO";
                ld.Descricao2 = "0";
                ld.Valor = listPagCupomFiscal.Where(it => it.IdFormaPagamentoNavigation.Cartao == true && (it.IdCupomFiscalVendaNavigation.Coo <= 0 && (string.IsNullOrEmpty(it.IdCupomFiscalVendaNavigation.ChaveNfe) || it.IdCupomFiscalVendaNavigation.ChaveNfe == "0"))).Sum(it => it.ValorPago);
                ld.Descricao2 = ld.Valor.ToString("c2");
                listaListaDado.Add(ld);
            }

            // Manual entries are filtered by their own situation and DataAbertura, not by a sale's
            // emission date.
            var listaSaidaManual = ObjectContext.EntradaSaida.Where(it => it.IdSituacoesItens == 1 || it.IdSituacoesItens == 200);

            listaSaidaManual = listaSaidaManual.Where(it => it.DataAbertura >= dInicio);
            listaSaidaManual = listaSaidaManual.Where(it => it.DataAbertura <= dFim);

            // Once any entry exists in range, both manual-exit rows are added. A row with no
            // matching exits keeps Descricao2 "0" and the default Valor. Entries with Entrada true
            // go into neither row.
            if (listaSaidaManual.Any())
            {
                var ld = new ListaDado { Id = idDado };
                idDado++;

                ld.Descricao = "SAÍDA MANUAL SEM NOTA";
                ld.Descricao2 = "0";

                // "Without note" means ChaveNotaEntradaSaida is null or "0". An empty string is
                // not tested here, so it lands in the "with note" row.
                if (listaSaidaManual.Any(it => it.Entrada == false && (it.ChaveNotaEntradaSaida == null || it.ChaveNotaEntradaSaida == "0")))
                {
                    ld.Valor = listaSaidaManual.Where(it => it.Entrada == false && (it.ChaveNotaEntradaSaida == null || it.ChaveNotaEntradaSaida == "0")).Sum(it => it.TotalLiquidoVenda);

                    ld.Descricao2 = ld.Valor.ToString("c2");
                }
                listaListaDado.Add(ld);



                ld = new ListaDado { Id = idDado };
                idDado++;

                ld.Descricao = "SAÍDA MANUAL COM NOTA";
                ld.Descricao2 = "0";

                if (listaSaidaManual.Any(it => it.Entrada == false && (it.ChaveNotaEntradaSaida != null && it.ChaveNotaEntradaSaida != "0")))
                {
                    ld.Valor = listaSaidaManual.Where(it => it.Entrada == false && (it.ChaveNotaEntradaSaida != null && it.ChaveNotaEntradaSaida != "0")).Sum(it => it.TotalLiquidoVenda);

                    ld.Descricao2 = ld.Valor.ToString("c2");
                }
                listaListaDado.Add(ld);

            }



            return idDado;

        }

        /// <summary>
        /// Sums Quantidade per CodigoProduto for service orders opened in the range. Rows are
        /// matched by IdInfo against the whole list, so a row already present with the same code is
        /// also added to. New rows get Ids from 1 regardless of what the list holds.
        /// </summary>
        static void ProdutosOrdemServico(DadosContext ObjectContext, List<ListaDado> listaListaDado, DateTime dInicio, DateTime dFim)
        {
            var listaProdutoOs = ObjectContext.ProdutosOrdemServico.Include(it => it.IdOrdemServicoNavigation).AsQueryable();

            listaProdutoOs = listaProdutoOs.Where(it => it.IdOrdemServicoNavigation.DataAbertura >= dInicio);
            listaProdutoOs = listaProdutoOs.Where(it => it.IdOrdemServicoNavigation.DataAbertura <= dFim);

            var id = 1;

            foreach (var item in listaProdutoOs.ToList())
            {
                // Linear search per item, so the cost grows with the square of the number of
                // distinct products.
                var produto = listaListaDado.FirstOrDefault(it => it.IdInfo == item.CodigoProduto);

                if (produto == null)
                {
                    produto = new ListaDado { Descricao = item.CodigoProduto + " - " + item.DescricaoProduto, IdInfo = item.CodigoProduto, Valor = item.Quantidade, Id = id };
                    listaListaDado.Add(produto);
                    id++;
                }
                else
                {
                    produto.Valor += item.Quantidade;
                }
            }


            // Formats every row in the list with three decimals, including rows that were there
            // before this call.
            foreach (var item in listaListaDado)
            {
                item.Descricao2 = item.Valor.ToString("n3");
            }

        }

        /// <summary>
        /// dInicio and dFim are not used. The method emits at most one row per person, in name
        /// order, and only for people who have a service order.
        /// </summary>
        static void PessoasOS(DadosContext ObjectContext, List<ListaDado> listaListaDado, DateTime dInicio, DateTime dFim)
        {
            var listaPessoas = ObjectContext.Pessoa.OrderBy(it => it.Nome);


            foreach (var item in listaPessoas.ToList())
            {
                // Runs one query per person, newest opening date first.
                var listOs = ObjectContext.OrdemServico.Where(it => it.IdDestinatario == item.IdPessoa).OrderByDescending(it => it.DataAbertura);

                if (listOs.Any())
                {
                    // The break after the first row keeps only the most recent service order.
                    foreach (var os in listOs)
                    {
                        var description = new ListaDado();

                        description.Id = item.IdPessoa;
                        description.Descricao = item.Nome + " (Id: " + item.IdPessoa + ")";
                        description.IdInfo = os.DataAbertura.Value.ToString("ddd dd/MM/yy");
                        // Convert.ToInt32 rounds to the nearest whole day, with ties going to the
                        // even number: 2.5 days gives 2 and 3.6 days gives 4. The elapsed time is
                        // measured against local DateTime.Now.
                        var dias = Convert.ToInt32((DateTime.Now - os.DataAbertura.Value).TotalDays);
                        description.IdInfo2 = dias + " dia(s) decorridos";

                        // Stores the same day count as a number alongside the text in IdInfo2.
                        description.TotalCaixa = dias;

                        listaListaDado.Add(description);

                        break;
                    }
                }
            }

        }
    }
}
