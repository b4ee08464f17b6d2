/*
 * Builds summary rows for quick reports from sales data. The rows show product "1" sales by
 * destination city and by customer, plus a breakdown of sales with and without a fiscal note. Each
 * method takes the shared output list and a running id, and adds rows to the list. Each method
 * returns the next free id, so callers can chain the methods and keep ids unique across them. The
 * two note-based methods start from the same valid-item query, narrow it to an inclusive date
 * range, and then total per group in the database.
 */
using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels;
using DorsaTix.MyModels.ListaDado;
using QuateRel.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuateRel.Lib.Relatorios
{
    public partial class ResumosRapidosLib
    {
        private static int GetTotalNotasEmitidasCidade(DadosContext ObjectContext, List<ListaDado> listaListaDado, DateTime dInicio, DateTime dFim, int idDado)
        {
            // The query is still an IQueryable, so both date filters become part of one SQL
            // statement. Nothing runs until Any, Sum or enumeration is called.
            var itensNfe = GetNotasValidas(ObjectContext);
            itensNfe = itensNfe.Where(it => it.IdNfeNavigation.DataEmissao >= dInicio);
            itensNfe = itensNfe.Where(it => it.IdNfeNavigation.DataEmissao <= dFim);

            decimal totalVendido = 0;
            if (itensNfe.Any())
            {
                // This grand total covers every valid item in the range, not only product "1".
                // Every row gets the same figure as its ValorTotal.
                totalVendido = itensNfe.Sum(it => it.TotalComercial);
            }

            // Only items with product code "1" pass this filter, so after Distinct the outer loop
            // runs at most once.
            var lstItens = itensNfe.Where(it => it.CodigoProduto == "1").Select(it => it.CodigoProduto).Distinct();
            // This query runs again each time the inner loop enumerates it, which is once per
            // outer pass.
            var lstItensCidade = itensNfe.Select(it => it.IdNfeNavigation.IdPessoaDestinatarioNavigation.CodigoMunicipio).Distinct();
            foreach (var item in lstItens.ToList())
            {
                foreach (var itemCidade in lstItensCidade)
                {
                    var cid = ObjectContext.Municipios.FirstOrDefault(it => it.CodigoMunicipio == itemCidade);
                    var desc = cid.Nome;
                    var resumocompr = new ListaDado();
                    resumocompr.Id = idDado;
                    // The id is used up before the Valor check, so rows that are later dropped
                    // leave gaps in the id sequence.
                    idDado++;
                    resumocompr.ValorTotal = totalVendido;
                    var listaProduto = ObjectContext.ProdutosBase.FirstOrDefault(it => it.Codigo == item);
                    if (listaProduto != null)
                    {
                        resumocompr.Descricao = $"{desc} - {cid.CodigoUf}";
                    }
                    else
                    {
                        resumocompr.Descricao = $"{desc} - {cid.CodigoUf}";
                    }
                    resumocompr.Descricao2 = "0";
                    // The Any guard stops the sums from running on an empty set. When it is false,
                    // Valor keeps its default and the row is dropped below.
                    if (itensNfe.Where(it => it.CodigoProduto == item && it.IdNfeNavigation.IdPessoaDestinatarioNavigation.CodigoMunicipio == itemCidade).Any())
                    {
                        resumocompr.TotalCaixa = itensNfe.Where(it => it.CodigoProduto == item && it.IdNfeNavigation.IdPessoaDestinatarioNavigation.CodigoMunicipio == itemCidade).Sum(it => it.QuantidadeComercial);
                        // The quantity is appended with three decimals to whatever IdInfo already
                        // holds. For example, a TotalCaixa of 12.5 becomes "12.500".
                        resumocompr.IdInfo = resumocompr.IdInfo + resumocompr.TotalCaixa.ToString("f3");
                        // The "c2" currency format follows the current culture, so the symbol and
                        // separators depend on the thread culture.
                        resumocompr.Descricao2 = itensNfe.Where(it => it.CodigoProduto == item && it.IdNfeNavigation.IdPessoaDestinatarioNavigation.CodigoMunicipio == itemCidade).Sum(it => it.TotalComercial).ToString("c2");
                        resumocompr.Valor = itensNfe.Where(it => it.CodigoProduto == item && it.IdNfeNavigation.IdPessoaDestinatarioNavigation.CodigoMunicipio == itemCidade).Sum(it => it.TotalComercial);
                    }
                    if (resumocompr.Valor > 0)
                    {
                        listaListaDado.Add(resumocompr);
                    }
                }
                // This total covers every row in the list, including rows added before this method
                // was called, so those rows also get a share.
                var totalc = listaListaDado.Sum(it => it.TotalCaixa);
                foreach (var item2 in listaListaDado)
                {
                    // Each row's share of the total quantity, as a percentage. For example, rows
                    // with 30 and 10 give 30*100/40 = 75.00 and 25.00.
                    item2.IdInfo2 = (Math.Round(item2.TotalCaixa * 100 / totalc, 2)).ToString("n2");
                }
            }
            // The incremented id goes back to the caller, which passes it to the next builder.
            return idDado;
        }

        private static int GetTotalNotasEmitidasCliente(DadosContext ObjectContext, List<ListaDado> listaListaDado, DateTime dInicio, DateTime dFim, int idDado)
        {
            var itensNfe = GetNotasValidas(ObjectContext);
            itensNfe = itensNfe.Where(it => it.IdNfeNavigation.DataEmissao >= dInicio);
            itensNfe = itensNfe.Where(it => it.IdNfeNavigation.DataEmissao <= dFim);

            decimal totalVendido = 0;
            if (itensNfe.Any())
            {
                totalVendido = itensNfe.Sum(it => it.TotalComercial);
            }

            var lstItens = itensNfe.Where(it => it.CodigoProduto == "1").Select(it => it.CodigoProduto).Distinct();
            // Customers are grouped by the recipient's person id rather than by city, so one
            // customer in many invoices gives one row.
            var lstIdPessoas = itensNfe.Select(it => it.IdNfeNavigation.IdPessoaDestinatarioNavigation.IdPessoa).Distinct();
            foreach (var item in lstItens.ToList())
            {
                foreach (var itemIdPessoa in lstIdPessoas)
                {
                    // Both the individual and company details and the municipality are loaded
                    // eagerly. They are needed below to build the document number and the city
                    // text.
                    var pessoa = ObjectContext.Pessoa
                        .Include(it => it.PessoaFisica)
                        .Include(it => it.PessoaJuridica)
                        .Include(it => it.CodigoMunicipioNavigation)
                        .FirstOrDefault(it => it.IdPessoa == itemIdPessoa);
                    var desc = pessoa.Nome;
                    if (pessoa.PessoaFisica != null)
                    {
                        // In the custom numeric format, the escaped dots and dash are literal mask
                        // characters. When Cpf is numeric, 12345678901 becomes 123.456.789-01.
                        desc += $" ({String.Format(@"{0:000\.000\.000\-00}", pessoa.PessoaFisica.Cpf)})";
                    }
                    else if (pessoa.PessoaJuridica != null)
                    {
                        // The same masking is used for the company number, this time with a
                        // literal slash, for example 12.345.678/0001-90.
                        desc += $" ({String.Format(@"{0:00\.000\.000\/0000\-00}", pessoa.PessoaJuridica.Cnpj)})";
                    }
                    var cidDes = pessoa.CodigoMunicipioNavigation.Nome + " - " + pessoa.CodigoMunicipioNavigation.CodigoUf;
                    var resumocompr = new ListaDado();
                    resumocompr.Id = idDado;
                    idDado++;
                    resumocompr.ValorTotal = totalVendido;
                    var listaProduto = ObjectContext.ProdutosBase.FirstOrDefault(it => it.Codigo == item);
                    if (listaProduto != null)
                    {
                        resumocompr.Descricao = desc;
                    }
                    else
                    {
                        resumocompr.Descricao = desc;
                    }
                    // In customer rows, IdInfo2 holds the "city - state" text. The city method
                    // uses the same field for a percentage instead.
                    resumocompr.IdInfo2 = cidDes;
                    resumocompr.Descricao2 = "0";
                    // The filter matches the recipient by person id, in the same way the city
                    // method matches by municipality code.
                    if (itensNfe.Where(it => it.CodigoProduto == item && it.IdNfeNavigation.IdPessoaDestinatarioNavigation.IdPessoa == itemIdPessoa).Any())
                    {
                        resumocompr.TotalCaixa = itensNfe.Where(it => it.CodigoProduto == item && it.IdNfeNavigation.IdPessoaDestinatarioNavigation.IdPessoa == itemIdPessoa).Sum(it => it.QuantidadeComercial);
                        resumocompr.IdInfo = resumocompr.IdInfo + resumocompr.TotalCaixa.ToString("f3");
                        resumocompr.Descricao2 = itensNfe.Where(it => it.CodigoProduto == item && it.IdNfeNavigation.IdPessoaDestinatarioNavigation.IdPessoa == itemIdPessoa).Sum(it => it.TotalComercial).ToString("c2");
                        resumocompr.Valor = itensNfe.Where(it => it.CodigoProduto == item && it.IdNfeNavigation.IdPessoaDestinatarioNavigation.IdPessoa == itemIdPessoa).Sum(it => it.TotalComercial);
                    }
                    if (resumocompr.Valor > 0)
                    {
                        listaListaDado.Add(resumocompr);
                    }
                }
            }
            return idDado;
        }

        private static IQueryable<ItensNfe> GetNotasValidas(DadosContext ObjectContext)
        {
            // Company ids are loaded into memory first. The Contains call on the list then becomes
            // an IN clause in the SQL.
            var idsEmpresas = ObjectContext.Empresas.Select(it => it.IdEmpresa).Distinct().ToList();
            var itensNfe = ObjectContext.ItensNfe
                .Include(it => it.IdNfeNavigation)
                .Include(it => it.IdNfeNavigation.IdNaturezaOperacaoNavigation)
                .Include(it => it.IdNfeNavigation.IdPessoaDestinatarioNavigation)
                .Where(it => idsEmpresas.Contains(it.IdNfeNavigation.IdPessoaEmitente ?? 0) &&
                it.IdNfeNavigation.IdPessoaDestinatario != null &&
                it.IdNfeNavigation.IdStatusNfe == 100 &&
                it.IdNfeNavigation.Finalizada && !it.IdNfeNavigation.NaoContabilizar &&
                !it.IdNfeNavigation.IdNaturezaOperacaoNavigation.Descricao.Contains("devolução"));
            return itensNfe;
        }

        private static int TotalVendidoByComSemNota(DadosContext ObjectContext, List<ListaDado> listaListaDado, DateTime dInicio, DateTime dFim, int idDado)
        {
            // Vendas do período com NF e sem NF
            var cupomFiscalVendas = ObjectContext.CupomFiscalVenda.Where(it => it.IdSituacoesItens == 1 || it.IdSituacoesItens == 200);
            cupomFiscalVendas = cupomFiscalVendas.Where(it => it.DataInicioEmissao >= dInicio);
            cupomFiscalVendas = cupomFiscalVendas.Where(it => it.DataInicioEmissao <= dFim);
            // A sale counts as "simple" when its Coo is not positive and its note key is empty or
            // the literal "0".
            if (cupomFiscalVendas.Any(it => it.Coo <= 0 && (string.IsNullOrEmpty(it.ChaveNfe) || it.ChaveNfe == "0")))
            {
                var vendasSimples = new ListaDado();
                vendasSimples.Id = idDado;
                idDado++;
                vendasSimples.Descricao = "VENDAS SIMPLES";
                vendasSimples.Descricao2 = "0";
                vendasSimples.Valor = cupomFiscalVendas.Where(it => it.Coo <= 0 && (string.IsNullOrEmpty(it.ChaveNfe) || it.ChaveNfe == "0")).Sum(it => it.ValorTotalLiquido);
                vendasSimples.Descricao2 = vendasSimples.Valor.ToString("c2");
                listaListaDado.Add(vendasSimples);
            }

            // This test is independent of the other groups, so a sale with a positive Coo and a
            // note key is summed here and in the next row too.
            if (cupomFiscalVendas.Any(it => it.Coo > 0))
            {
                var vendasSimples = new ListaDado();
                vendasSimples.Id = idDado;
                idDado++;
                vendasSimples.Descricao = "VENDAS ECF";
                vendasSimples.Descricao2 = "0";
                vendasSimples.Valor = cupomFiscalVendas.Where(it => it.Coo > 0).Sum(it => it.ValorTotalLiquido);
                vendasSimples.Descricao2 = vendasSimples.Valor.ToString("c2");
                listaListaDado.Add(vendasSimples);
            }

            if (cupomFiscalVendas.Any(it => !string.IsNullOrEmpty(it.ChaveNfe) && it.ChaveNfe != "0"))
            {
                var vendasSimples = new ListaDado();
                vendasSimples.Id = idDado;
                idDado++;
                vendasSimples.Descricao = "VENDAS NF-E/NFC-E";
                vendasSimples.Descricao2 = "0";
                vendasSimples.Valor = cupomFiscalVendas.Where(it => !string.IsNullOrEmpty(it.ChaveNfe) && it.ChaveNfe != "0").Sum(it => it.ValorTotalLiquido);
                vendasSimples.Descricao2 = vendasSimples.Valor.ToString("c2");
                listaListaDado.Add(vendasSimples);
            }


            // Returns use the same two situation values and an inclusive date range, but filter on
            // their own Data column.
            var devolucoes = ObjectContext.Devolucoes.Where(it => it.IdSituacoesItens == 1 || it.IdSituacoesItens == 200);
            devolucoes = devolucoes.Where(it => it.Data >= dInicio);
            devolucoes = devolucoes.Where(it => it.Data <= dFim);

            if (devolucoes.Any())
            {
                var vendasSimples = new ListaDado();
                vendasSimples.Id = idDado;
                idDado++;
                vendasSimples.Descricao = "DEVOLUÇÕES";
                vendasSimples.Descricao2 = "0";
                // The sum is negated so returns show as a deduction. For example, 150.00 in
                // returns becomes -150.00.
                vendasSimples.Valor = devolucoes.Sum(it => it.TotalLiquido) * (-1);
                vendasSimples.Descricao2 = vendasSimples.Valor.ToString("c2");
                listaListaDado.Add(vendasSimples);
            }

            var entradaSaida = ObjectContext.EntradaSaida.Where(it => it.IdSituacoesItens == 1 || it.IdSituacoesItens == 200);
            entradaSaida = entradaSaida.Where(it => it.DataAbertura >= dInicio);
            entradaSaida = entradaSaida.Where(it => it.DataAbertura <= dFim);
            // Once any entry or exit exists in the range, both manual-exit rows are added, even if
            // one of them keeps Descricao2 at "0" and the default Valor.
            if (entradaSaida.Any())
            {
                var vendasSimples = new ListaDado();
                vendasSimples.Id = idDado;
                idDado++;
                vendasSimples.Descricao = "SAÍDA MANUAL SEM NOTA";
                vendasSimples.Descricao2 = "0";
                // Only exits (Entrada false) are summed. A missing key or "0" counts as "without
                // note".
                if (entradaSaida.Any(it => !it.Entrada && (it.ChaveNotaEntradaSaida == null || it.ChaveNotaEntradaSaida == "0")))
                {
                    vendasSimples.Valor = entradaSaida.Where(it => !it.Entrada && (it.ChaveNotaEntradaSaida == null || it.ChaveNotaEntradaSaida == "0")).Sum(it => it.TotalLiquidoVenda);
                    vendasSimples.Descricao2 = vendasSimples.Valor.ToString("c2");
                }
                listaListaDado.Add(vendasSimples);
                vendasSimples = new ListaDado();
                vendasSimples.Id = idDado;
                idDado++;
                vendasSimples.Descricao = "SAÍDA MANUAL COM NOTA";
                vendasSimples.Descricao2 = "0";
                // This checks for null and "0" but not for an empty string, so an empty key is
                // counted as "with note".
                if (entradaSaida.Any(it => !it.Entrada && (it.ChaveNotaEntradaSaida != null && it.ChaveNotaEntradaSaida != "0")))
                {
                    vendasSimples.Valor = entradaSaida.Where(it => !it.Entrada && (it.ChaveNotaEntradaSaida != null && it.ChaveNotaEntradaSaida != "0")).Sum(it => it.TotalLiquidoVenda);
                    vendasSimples.Descricao2 = vendasSimples.Valor.ToString("c2");
                }
                listaListaDado.Add(vendasSimples);
            }
            // The next free id after the zero to six rows added here.
            return idDado;
        }
    }
}
