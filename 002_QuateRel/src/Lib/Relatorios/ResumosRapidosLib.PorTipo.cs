/*
 * Builds the rows of the quick summary reports for a date range, and the list of report choices
 * used to pick one. GetResumoRapidoByTipo widens the range to whole days. It then prepares a
 * shared query of payments on sale coupons in situation SI, plus that query's total, and
 * dispatches on idResumo. Cases 2 to 6 are computed inline from malote movements or payment
 * groups; the others hand the shared list, the query or the dates to helpers in other parts of
 * this partial class. GetFiltrosResumosRapidos emits one report entry whose idInfo equals each
 * case number the summary method switches on, so the two methods must change together.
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
        /// Returns one ListaDado per row of the chosen summary; an idResumo with no matching case
        /// yields an empty list. The date bounds computed here are used by every case, but the
        /// payment query lista and its total vTotalVendaPay are passed only to cases 0, 1, 8 and 9.
        /// </summary>
        public static List<ListaDado> GetResumoRapidoByTipo(DateTime dataInicio, DateTime dataFim, int idResumo, DadosContext ObjectContext)
        {
            // Filled by whichever case runs; helpers append to it directly, and cases 2 to 4 also
            // read it to skip movement types they have already added.
            List<ListaDado> lstListaDado = new List<ListaDado>();

            // All payment methods are loaded into memory once, but only the helpers of cases 0, 1
            // and 8 receive them.
            List<FormaPagamento> lstFormaPagamento = ObjectContext.FormaPagamento.ToList<FormaPagamento>();

            // Still a deferred query: the Where clauses below only narrow it, and nothing reaches
            // the database until Count, Sum or a helper enumerates it. Include brings the coupon
            // along for the date filters and the helpers.
            var lista = ObjectContext.PagamentosCupomFiscal.Include(it=>it.IdCupomFiscalVendaNavigation).Where(it => it.IdCupomFiscalVendaNavigation.IdSituacoesItens == (int)QuateRel.Models.EnumSituacoesSiServ.SI);

            DateTime dInicio = DateTime.Now, dFim = DateTime.Now;

            //tratar datas      
            dInicio = dataInicio.Date;
            // Dropping the time of dataInicio makes the range start at midnight, so a start of
            // 15:30 still includes sales from earlier that day.
            lista = lista.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao >= dInicio);
            // The end becomes the last second of dataFim's day: any time on day D is cut to D
            // 00:00, moved to the next midnight, then moved back one second to give D 23:59:59, so
            // the whole final day is included.
            DateTime da = dataFim.Date;
            da = da.AddDays(1.0);
            dFim = da.AddSeconds((double)-1);
            lista = lista.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao <= dFim);
            //fim tratar datas
            int IdAtual = 0;

            decimal vTotalVendaPay = 0;
            // The total stays 0 when no payment matches. Count and Sum each issue their own query
            // against the filtered set.
            if (lista.Count() > 0)
            {
                vTotalVendaPay = lista.Sum(it => it.ValorPago);
            }


            // Each case label is the idInfo of an entry built by GetFiltrosResumosRapidos. IdAtual
            // carries the next sequential Id for rows that are numbered, starting at 0.
            switch (idResumo)
            {
                //Pagamentos(%)
                case 0:
                    // Cases 0, 1, 8 and 9 are the only ones that receive the SI-filtered query and
                    // its total. The other delegating cases get the context and the date bounds
                    // and build their own queries.
                    IdAtual = ResumoFormasPagPorcento(lstListaDado, lstFormaPagamento, lista, IdAtual, vTotalVendaPay);
                    break;
                //Pagamentos(R$)
                case 1:
                    IdAtual = ResumoFormasPagReais(lstListaDado, lstFormaPagamento, lista, IdAtual, vTotalVendaPay);
                    break;
                //Sangrias e Suprimentos Malote
                case 2:

                    // Movements are selected by the fiscal closing date of their malote rather
                    // than by coupon emission date, using the same bounds. Include loads the
                    // movement type, which is read for the description and the Suprimento flag.
                    IQueryable<MaloteMovimentos> listaM = ObjectContext.MaloteMovimentos.Include(it => it.IdTipoMovimentoNavigation);
                    listaM = listaM.Where(it => it.IdMaloteCuponsFiscaisNavigation.DataFiscalFechamento >= dInicio);
                    listaM = listaM.Where(it => it.IdMaloteCuponsFiscaisNavigation.DataFiscalFechamento <= dFim);

                    decimal vTotalVenda = 0;
                    // vTotalVenda sums every movement in the range, supplies and withdrawals
                    // alike, and is stored as ValorTotal on each row.
                    if (listaM.Count() > 0)
                    {
                        vTotalVenda = listaM.Sum(it => it.Valor);
                    }
                    // The movements are materialised once, then grouped by hand: the first
                    // movement of each IdTipoMovimento creates its row, and later movements of the
                    // same type are skipped by the check below.
                    foreach (MaloteMovimentos item in listaM.ToList<MaloteMovimentos>())
                    {
                        // This check works because only this case adds rows here, so the list
                        // holds nothing but movement-type rows whose Id is the IdTipoMovimento.
                        if (lstListaDado.Where(it => it.Id == item.IdTipoMovimento).Count() <= 0)
                        {
                            ListaDado objAux = new ListaDado();
                            objAux.Id = item.IdTipoMovimento;
                            objAux.ValorTotal = vTotalVenda;
                            objAux.Descricao = item.IdTipoMovimentoNavigation.Descricao;
                            // The suffix comes from the type's Suprimento flag, since this one
                            // list mixes both kinds.
                            if (item.IdTipoMovimentoNavigation.Suprimento)
                            {
                                objAux.Descricao += " (Suprimento)";
                            }
                            else
                            {
                                objAux.Descricao += " (Sangria)";
                            }

                            // A separate query sums every movement of this type in the range. For
                            // example, type 3 movements of 10 and 20 plus a type 5 movement of 50
                            // give rows of 30 and 50, each with ValorTotal 80.
                            objAux.Valor = listaM.Where(it => it.IdTipoMovimento == item.IdTipoMovimento).Sum(it => it.Valor);
                            // Formatted as currency with two decimals in the current culture.
                            objAux.Descricao2 = objAux.Valor.ToString("c2");
                            lstListaDado.Add(objAux);
                        }
                    }
                    break;
                //Suprimentos
                case 3:
                    // Same grouping as case 2, but restricted to types with Suprimento true, so
                    // ValorTotal is the supply total only and no suffix is added.
                    IQueryable<MaloteMovimentos> listaM2 = ObjectContext.MaloteMovimentos.Include(it => it.IdTipoMovimentoNavigation).Where(it => it.IdTipoMovimentoNavigation.Suprimento == true);
                    listaM2 = listaM2.Where(it => it.IdMaloteCuponsFiscaisNavigation.DataFiscalFechamento >= dInicio);
                    listaM2 = listaM2.Where(it => it.IdMaloteCuponsFiscaisNavigation.DataFiscalFechamento <= dFim);

                    decimal vTotalVendaP = 0;
                    if (listaM2.Count() > 0)
                    {
                        vTotalVendaP = listaM2.Sum(it => it.Valor);
                    }
                    foreach (MaloteMovimentos item in listaM2.ToList<MaloteMovimentos>())
                    {
                        if (lstListaDado.Where(it => it.Id == item.IdTipoMovimento).Count() <= 0)
                        {
                            ListaDado objAux = new ListaDado();
                            objAux.Id = item.IdTipoMovimento;
                            objAux.ValorTotal = vTotalVendaP;
                            objAux.Descricao = item.IdTipoMovimentoNavigation.Descricao;
                            objAux.Valor = listaM2.Where(it => it.IdTipoMovimento == item.IdTipoMovimento).Sum(it => it.Valor);
                            objAux.Descricao2 = objAux.Valor.ToString("c2");
                            lstListaDado.Add(objAux);
                        }
                    }
                    break;
                //Sangrias
                case 4:
                    // Mirror of case 3 for types with Suprimento false, so ValorTotal here is the
                    // withdrawal total only.
                    IQueryable<MaloteMovimentos> listaM3 = ObjectContext.MaloteMovimentos.Include(it => it.IdTipoMovimentoNavigation).Where(it => it.IdTipoMovimentoNavigation.Suprimento == false);
                    listaM3 = listaM3.Where(it => it.IdMaloteCuponsFiscaisNavigation.DataFiscalFechamento >= dInicio);
                    listaM3 = listaM3.Where(it => it.IdMaloteCuponsFiscaisNavigation.DataFiscalFechamento <= dFim);

                    decimal vTotalVendaF = 0;
                    if (listaM3.Count() > 0)
                    {
                        vTotalVendaF = listaM3.Sum(it => it.Valor);
                    }
                    foreach (MaloteMovimentos item in listaM3.ToList<MaloteMovimentos>())
                    {
                        if (lstListaDado.Where(it => it.Id == item.IdTipoMovimento).Count() <= 0)
                        {
                            ListaDado objAux = new ListaDado();
                            objAux.Id = item.IdTipoMovimento;
                            objAux.ValorTotal = vTotalVendaF;
                            objAux.Descricao = item.IdTipoMovimentoNavigation.Descricao;
                            objAux.Valor = listaM3.Where(it => it.IdTipoMovimento == item.IdTipoMovimento).Sum(it => it.Valor);
                            objAux.Descricao2 = objAux.Valor.ToString("c2");
                            lstListaDado.Add(objAux);
                        }
                    }
                    break;
                //Grupos de pagamento
                case 5:
                    // Every group gets a row, including groups with no payments in the range,
                    // which show Valor 0.
                    IQueryable<GrupoFormaPagamento> listaGF = ObjectContext.GrupoFormaPagamento.Include(it=>it.FormaPagamento);

                    foreach (GrupoFormaPagamento item in listaGF.ToList<GrupoFormaPagamento>())
                    {
                        ListaDado obj = new ListaDado();
                        // Rows are numbered 0, 1, 2 and so on from IdAtual, in the order the
                        // groups come back from the query.
                        obj.Id = IdAtual;
                        IdAtual++;

                        // Payments are matched through their payment method's group and the coupon
                        // emission date; this query does not filter on the coupon situation the
                        // way lista does.
                        IQueryable<PagamentosCupomFiscal> listaPagGF = ObjectContext.PagamentosCupomFiscal.Where(it => it.IdFormaPagamentoNavigation.IdGrupoFormaPagamento == item.IdGrupoFormaPagamento);
                        listaPagGF = listaPagGF.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao >= dInicio);
                        listaPagGF = listaPagGF.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao <= dFim);

                        obj.Descricao = item.Descricao;
                        // The Count guard sets Valor to 0 for a group without payments instead of
                        // summing an empty set.
                        if (listaPagGF.Count() > 0)
                        {
                            obj.Valor = listaPagGF.Sum(it => it.ValorPago);
                        }
                        else
                        {
                            obj.Valor = 0;
                        }

                        obj.Descricao2 = obj.Valor.ToString("c2");
                        lstListaDado.Add(obj);

                    }
                    // ValorTotal is the grand total of all group rows. It is recomputed for each
                    // row but gives the same value every time; for example, groups of 100 and 300
                    // both get 400.
                    foreach (ListaDado obj in lstListaDado)
                    {
                        obj.ValorTotal = lstListaDado.Sum(it => it.Valor);
                    }
                    break;
                //Grupos de pagamento(%)
                case 6:
                    // Builds the same rows as case 5; only Descricao2 is replaced afterwards.
                    IQueryable<GrupoFormaPagamento> listaGF2 = ObjectContext.GrupoFormaPagamento.Include(it => it.FormaPagamento);

                    foreach (GrupoFormaPagamento item in listaGF2.ToList<GrupoFormaPagamento>())
                    {
                        ListaDado obj = new ListaDado();
                        obj.Id = IdAtual;
                        IdAtual++;

                        IQueryable<PagamentosCupomFiscal> listaPagGF = ObjectContext.PagamentosCupomFiscal.Where(it => it.IdFormaPagamentoNavigation.IdGrupoFormaPagamento == item.IdGrupoFormaPagamento);
                        listaPagGF = listaPagGF.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao >= dInicio);
                        listaPagGF = listaPagGF.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao <= dFim);

                        obj.Descricao = item.Descricao;
                        if (listaPagGF.Count() > 0)
                        {
                            obj.Valor = listaPagGF.Sum(it => it.ValorPago);
                        }
                        else
                        {
                            obj.Valor = 0;
                        }

                        obj.Descricao2 = obj.Valor.ToString("c2");
                        lstListaDado.Add(obj);

                    }
                    foreach (ListaDado obj in lstListaDado)
                    {
                        obj.ValorTotal = lstListaDado.Sum(it => it.Valor);

                        // The percentage needs the final grand total, so it can only be written
                        // after every group row exists. The zero check covers a range with no
                        // payments at all and avoids a division by zero.
                        if (obj.ValorTotal != 0)
                        {
                            // For rows of 100 and 300 out of 400, this gives 25.00 % and 75.00 %,
                            // using the decimal separator of the current culture.
                            obj.Descricao2 = (100 * obj.Valor / obj.ValorTotal).ToString("f2") + " %";

                        }
                        else
                        {
                            // Formatting 0 with the 0% pattern yields 0%, so every row reads 0%
                            // when nothing was paid.
                            obj.Descricao2 = 0.ToString("0%");
                        }
                    }
                    break;
                //Vendas por ICMS
                case 7:
                    // Cases 7 and 10 to 23 pass the context and the date bounds to helpers that
                    // run their own queries and return the updated IdAtual.
                    IdAtual = TotalVendidoByICMS(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 8:                  
                        // Of the two parcelamento reports, only case 8 also needs the payment
                        // methods list.
                        IdAtual = ParcelamentosFormaPagamento2(lstListaDado, lstFormaPagamento, lista, IdAtual, vTotalVendaPay);                   

                    break;
                case 9:
                    IdAtual = ParcelamentosFormaPagamento(lstListaDado,  lista, IdAtual, vTotalVendaPay);
                    break;
                case 10:
                    IdAtual = TotalVendaPorReferencia(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 11:
                    IdAtual = AcrescimosPorVendedor(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 12:
                    IdAtual = ProdutosByQuantVendida(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 13:
                    IdAtual = ProdutosByQuant(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 14:
                    IdAtual = ProdutosQuantByDepartamento(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 15:
                    IdAtual = ProdutosQuantByCategoria(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 16:
                    IdAtual = GetTotalNotasEmitidas(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 17:
                    IdAtual = GetTotalNotasEmitidasUF(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 18:
                    IdAtual = GetTotalNotasEmitidasCidade(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 19:
                    IdAtual = GetTotalNotasEmitidasCliente(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 20:
                    IdAtual = TotalVendidoByComSemNota(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 21:
                    IdAtual = ResumoFormasPagTipo(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 22:
                    IdAtual = ProdutosByQuantVendidaNaoComprar(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 23:
                    IdAtual = ProdutosByQuantNaoComprar(ObjectContext, lstListaDado, dInicio, dFim, IdAtual);
                    break;
                case 24:
                    // Cases 24 and 25 neither take nor return IdAtual.
                    ProdutosOrdemServico(ObjectContext, lstListaDado, dInicio, dFim);
                    break;
                case 25:
                    PessoasOS(ObjectContext, lstListaDado, dInicio, dFim);
                    break;


            }

            // ToList returns a new list holding the same row objects.
            return lstListaDado.ToList<ListaDado>();
        }

        /// <summary>
        /// Returns the filter entries for the quick summaries: an optional period entry, followed
        /// by one report-type entry for each case of GetResumoRapidoByTipo, in case order from 0 to
        /// 25.
        /// </summary>
        public static List<DorsaTix.MyModels.ChaveValorDado> GetFiltrosResumosRapidos(bool comPeriodo, DadosContext db)
        {
            List<DorsaTix.MyModels.ChaveValorDado> listaParam = new List<DorsaTix.MyModels.ChaveValorDado>();
            // Running id for the entries, starting at 1. With the period entry the 26 report types
            // get ids 2 to 27, and without it 1 to 26, so each type's id is its idInfo plus two or
            // plus one.
            int auxChav = 1;

            if (comPeriodo)
            {
                // The period entry shares idInfo 0 with the first report type and is told apart by
                // its chave. It is the only entry that sets totVisivel and corFonte.
                listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
                {
                    quant = 0,
                    quantVisivel = false,
                    id = auxChav,
                    idInfo = 0,
                    chave = "Período",
                    valor = "",
                    totVisivel = true,
                    corFonte = "Blue"
                });

                auxChav++;
            }



            // Every report-type entry uses this chave and sets selUnica, so they form one group of
            // choices whose idInfo is passed on as idResumo.
            string info = "Tipo Relatório";
            //info 0
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 0,
                chave = info,
                valor = "Formas de pagamento (%)"
            });
            auxChav++;
            //info 1
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 1,
                chave = info,
                valor = "Formas de pagamento (R$)"
            });
            auxChav++;
            //info 2
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 2,
                chave = info,
                valor = "Sangrias e suprimentos do malote"
            });
            auxChav++;
            //info 3
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 3,
                chave = info,
                valor = "Suprimentos"
            });
            auxChav++;
            //info 4
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 4,
                chave = info,
                valor = "Sangrias"
            });
            auxChav++;
            //info 5
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 5,
                chave = info,
                valor = "Grupos de forma de pagamento (R$)"
            });
            auxChav++;
            //info 6
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 6,
                chave = info,
                valor = "Grupos de forma de pagamento (%)"
            });
            auxChav++;
            //info 7
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 7,
                chave = info,
                valor = "Vendas por ICMS"
            });
            // idInfo 8 and 9 select the two parcelamento summaries, which are the only delegating
            // cases besides 0 and 1 that use the SI-filtered payment query.
            auxChav++;
            //info 8
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 8,
                chave = info,
                valor = "Parcelamentos das formas de pagamento"
            });
            auxChav++;
            //info 9
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 9,
                chave = info,
                valor = "Totais em parcelamentos"
            });
            auxChav++;
            //info 10
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 10,
                chave = info,
                valor = "Totais vendas por referência"
            });
            auxChav++;
            //info 11
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 11,
                chave = info,
                valor = "Totais acréscimos no total venda por vendedor"
            });
            auxChav++;
            //info 12
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 12,
                chave = info,
                valor = "Produtos, quantidades e totais vendidos"
            });
            auxChav++;
            //info 13
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 13,
                chave = info,
                valor = "Produtos e quantidades vendidas"
            });
            auxChav++;


            //info 14
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 14,
                chave = info,
                valor = "Departamentos e quantidades vendidas"
            });
            auxChav++;
            //info 15
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 15,
                chave = info,
                valor = "Sub-Departamentos/Categorias e quantidades vendidas"
            });
            auxChav++;

            //info 16
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 16,
                chave = info,
                valor = "Totais itens nota fiscal (NF-e)"
            });
            // idInfo 16 to 19 select the NF-e totals overall, by UF, by city and by client, each
            // handled by its own helper.
            auxChav++;
            //info 17
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 17,
                chave = info,
                valor = "Totais itens nota fiscal (NF-e) UF"
            });
            auxChav++;
            //info 18
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 18,
                chave = info,
                valor = "Totais itens nota fiscal (NF-e) CIDADE"
            });
            auxChav++;
            //info 19
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 19,
                chave = info,
                valor = "Totais itens nota fiscal (NF-e) CLIENTE"
            });
            auxChav++;
            //info 20
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 20,
                chave = info,
                valor = "Vendas simples / Com cupom"
            });
            auxChav++;
            //info 21
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 21,
                chave = info,
                valor = "Vendas dinheiro / Cartão / Cupom"
            });
            auxChav++;
            //info 22
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 22,
                chave = info,
                valor = "Produtos, quantidades e totais vendidos (não comprar)"
            });
            auxChav++;
            //info 23
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 23,
                chave = info,
                valor = "Produtos e quantidades vendidas (não comprar)"
            });
            auxChav++;
            //info 24
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 24,
                chave = info,
                valor = "Quantidades ordem serviço"
            });
            auxChav++;

            //info 25
            listaParam.Add(new DorsaTix.MyModels.ChaveValorDado
            {
                selUnica = true,
                quantVisivel = false,
                id = auxChav,
                idInfo = 25,
                chave = info,
                valor = "Ultimas ordem serviço pessoa"
            });
            // A new report needs both a case in GetResumoRapidoByTipo and an entry here with the
            // same idInfo; its id follows from auxChav.
            auxChav++;




            return listaParam;
        }
    }
}
