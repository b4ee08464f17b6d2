/*
 * Builds the data behind a Devolucoes listing. GetDevolucoesByBusca composes a date-bounded query
 * with the related situation, client, employee and type rows eager-loaded. GetFiltrosDevolucoes
 * turns that same query into a flat list of filter entries, most of them with per-value counts.
 * GetDevolucoes maps the loaded rows into display objects and adds fixed sort options. The methods
 * share no state beyond the DadosContext and the query or list the caller passes along, so the
 * caller runs the search first and feeds its result to the other two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using DorsaTix.Helpers;
using DorsaTix.MyModels;
using QuateRel.Models;

using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels.Devolucoes;

namespace QuateRel.Lib.Devolucao
{
    public class DevolucoesLib {

        /// <summary>
        /// Only the date range narrows the result. The query stays deferred, so nothing reaches the
        /// database until the caller enumerates or counts it, and more Where calls can still be
        /// chained on.
        /// </summary>
        public static IQueryable<Models.Devolucoes> GetDevolucoesByBusca(DateTime dataInicio, DateTime dataFim, int tipoBusca, String valorBusca, int idECF, DadosContext db) {
            IQueryable<Models.Devolucoes> query = null;
            query = db.Devolucoes
                .Include(it => it.IdSituacoesItensNavigation)
                .Include(it => it.IdClienteNavigation)
                .Include(it => it.IdFuncionarioNavigation)
                .Include(it => it.IdTipoDevolucoesNavigation)
                ;
            
            // Both raw dates pass through UtilDatasCliServ before use, and both bounds are
            // inclusive. Rows with a null Data fail both comparisons and are left out.
            DateTime dtini = UtilDatasCliServ.GetDataInicio(dataInicio);
            query = query.Where(it => it.Data >= dtini);
            DateTime dtfim = UtilDatasCliServ.GetDataFim(dataFim);
            query = query.Where(it => it.Data <= dtfim);
            
            return query;
        }

        /// <summary>
        /// Each entry gets a running id from 1, in the order the groups are added: optional
        /// Período, the three fixed Nota choices, then the Vendedor, Cliente, Situação and Tipo
        /// values found in the query. For example, with comPeriodo true Período gets id 1, the Nota
        /// entries get 2, 3 and 4, and the first Vendedor entry gets 5. With comPeriodo false every
        /// id shifts down by one.
        /// </summary>
        public static List<ChaveValorDado> GetFiltrosDevolucoes(IQueryable<Models.Devolucoes> query, bool comPeriodo, DadosContext db) {

            List<ChaveValorDado> filtrar = new List<ChaveValorDado>();
            int id = 1;
            if(comPeriodo) {
                filtrar.Add(new ChaveValorDado {
                    quant = 0,
                    quantVisivel = false,
                    id = id, idInfo = 0,
                    chave = "Período", valor = "",
                    totVisivel = true, corFonte = "Blue"
                });
                id++;
            }

            // The Nota entries do not depend on the data. They carry idInfo 0, 1 and 2 for the
            // labels all, with note and without note, and show no count.
            filtrar.Add(new ChaveValorDado {
                quantVisivel = false,
                id = id, idInfo = 0,
                chave = "Nota", valor = "Todas"
            });
            id++;
            filtrar.Add(new ChaveValorDado {
                quantVisivel = false,
                id = id,
                idInfo = 1,
                chave = "Nota", valor = "Com nota"
            });
            id++;
            filtrar.Add(new ChaveValorDado {
                quantVisivel = false,
                id = id,
                idInfo = 2,
                chave = "Nota", valor = "Sem nota"
            });
            id++;

            // The null-employee bucket gets its own entry with idInfo 0. It is added only when
            // such rows exist, so an option with a zero count is never offered.
            if (query.Any(it => it.IdFuncionario == null)) {
                int quant = query.Where(it => it.IdFuncionario == null).Count();
                filtrar.Add(new ChaveValorDado {
                    quant = quant,
                    quantVisivel = true,
                    id = id, idInfo = 0,
                    chave = "Vendedor", valor = "Sem vendedor"
                });
                id++;
            }
            if (query.Any(it => it.IdFuncionario != null)) {
                string chave = "Vendedor";
                // The distinct ids stay an IQueryable, so EF Core composes them into the Pessoa
                // lookup as a subquery instead of loading them first. Each person listed then
                // costs one more COUNT query, and entries follow whatever order the database
                // returns, since no ordering is applied.
                IQueryable<int?> ids = query.Where(it => it.IdFuncionario != null).Select(it => it.IdFuncionario).Distinct();
                IQueryable<Pessoa> lis = db.Pessoa.Where(it => ids.Contains(it.IdPessoa));
                foreach (var item in lis.ToList()) {
                    int quant = query.Where(it => it.IdFuncionario == item.IdPessoa).Count();
                    filtrar.Add(new ChaveValorDado {
                        quant = quant,
                        quantVisivel = true,
                        id = id,
                        idInfo = item.IdPessoa,
                        chave = chave, valor = item.Nome
                    });
                    id++;
                }
            }
            // Same pattern as Vendedor: one Cliente não identificado entry for null clients, then
            // one entry per distinct client, keyed by IdPessoa.
            if (query.Any(it => it.IdCliente == null)) {
                int quant = query.Where(it => it.IdCliente == null).Count();
                filtrar.Add(new ChaveValorDado {
                    quant = quant,
                    quantVisivel = true,
                    id = id, idInfo = 0,
                    chave = "Cliente", valor = "Cliente não identificado"
                });
                id++;
            }
            if (query.Any(it => it.IdCliente != null)) {
                string chave = "Cliente";
                IQueryable<int?> ids = query.Where(it => it.IdCliente != null).Select(it => it.IdCliente).Distinct();
                IQueryable<Pessoa> lis = db.Pessoa.Where(it => ids.Contains(it.IdPessoa));
                foreach (var item in lis.ToList()) {
                    int quant = query.Where(it => it.IdCliente == item.IdPessoa).Count();
                    filtrar.Add(new ChaveValorDado {
                        quant = quant,
                        quantVisivel = true,
                        id = id,
                        idInfo = item.IdPessoa,
                        chave = chave, valor = item.Nome
                    });
                    id++;
                }
            }
            {
                // Situação and Tipo keys are non-nullable ints, so there is no missing-value
                // entry. Each distinct value in the query yields one entry whose idInfo is that
                // key and whose quant is a separate count.
                string chave = "Situação";
                IQueryable<int> ids = query.Select(it => it.IdSituacoesItens).Distinct();
                IQueryable<SituacoesItens> lis = db.SituacoesItens.Where(it => ids.Contains(it.IdSituacoesItens));
                foreach (var item in lis.ToList()) {
                    int quant = query.Where(it => it.IdSituacoesItens == item.IdSituacoesItens).Count();
                    filtrar.Add(new ChaveValorDado {
                        quant = quant,
                        quantVisivel = true,
                        id = id,
                        idInfo = item.IdSituacoesItens,
                        chave = chave, valor = item.Descricao
                    });
                    id++;
                }
            }
            {
                string chave = "Tipo";
                IQueryable<int> ids = query.Select(it => it.IdTipoDevolucoes).Distinct();
                IQueryable<TipoDevolucoes> lis = db.TipoDevolucoes.Where(it => ids.Contains(it.IdTipoDevolucoes));
                foreach (var item in lis.ToList()) {
                    int quant = query.Where(it => it.IdTipoDevolucoes == item.IdTipoDevolucoes).Count();
                    filtrar.Add(new ChaveValorDado {
                        quant = quant,
                        quantVisivel = true,
                        id = id,
                        idInfo = item.IdTipoDevolucoes,
                        chave = chave, valor = item.Descricao
                    });
                    id++;
                }
            }


            return filtrar;
        }

        /// <summary>
        /// Reads the situation, client, employee and type navigations that GetDevolucoesByBusca
        /// eager-loads, so the list is expected to come from materializing that query.
        /// </summary>
        public static ListaModelBase GetDevolucoes(List<Models.Devolucoes> query, DadosContext db) {
            ListaModelBase lista = new ListaModelBase();
            lista.organizar = new List<ChaveValorDado>();
            lista.filtrar = new List<ChaveValorDado>();
            List<DevolucoesDado> listaItens = new List<DevolucoesDado>();
            if (query.Any()) {
                foreach (var item in query) {
                    DevolucoesDado it = new DevolucoesDado() {
                        id = item.IdDevolucoes
                        , data = item.Data ?? DateTime.Now
                        , dataCompra = item.DataCompra
                        , total = item.TotalLiquido
                        , custo = item.TotalCusto
                        , chaveNota = item.ChaveNotaDevolucao
                        , obs = item.Observacao
                    };
                    it.situacao = item.IdSituacoesItensNavigation.Descricao;
                    it.corSituacao = item.IdSituacoesItensNavigation.CorFonte;
                    // Client, employee and type are optional; when one is absent, the matching
                    // fields keep their defaults.
                    if (item.IdClienteNavigation != null) {
                        it.cliente = item.IdClienteNavigation.Nome;
                    }
                    if (item.IdFuncionarioNavigation != null) {
                        it.vendedor = item.IdFuncionarioNavigation.Nome;
                    }
                    if (item.IdTipoDevolucoesNavigation != null) {
                        it.tipo = item.IdTipoDevolucoesNavigation.Descricao;
                        it.corTipo = item.IdTipoDevolucoesNavigation.CorFonte;
                    }
                    listaItens.Add(it);
                }                
            }
            // Sort options are fixed ids 0 to 3 and do not depend on the rows. filtrar is returned
            // empty; GetFiltrosDevolucoes builds filter entries separately.
            lista.organizar.Add(new ChaveValorDado { id = 0, valor = "Data decrescente" });
            lista.organizar.Add(new ChaveValorDado { id = 1, valor = "Data crescente" });
            lista.organizar.Add(new ChaveValorDado { id = 2, valor = "Valor crescente" });
            lista.organizar.Add(new ChaveValorDado { id = 3, valor = "Valor decrescente" });
            lista.listaItens = listaItens;
            return lista;
        }

    }
}
