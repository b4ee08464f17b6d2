/*
 * Builds list-screen data for EntradaSaida records in the same three-step pattern. First, a
 * deferred query is limited to an opening-date window, with situation, entity and employee loaded.
 * Next, a filter list is built from that query. Last, materialized rows are turned into
 * EntradaSaidaDado items with fixed sort options. The filter list mixes fixed choices (Nota and
 * Tipo, each with idInfo 0, 1 and 2) with data-driven groups for Vendedor, Cliente and Situação,
 * where each data-driven entry carries a count run against the query. Records may lack an employee
 * or an entity, so both builders handle those links being null.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using QuateRel.Models;

using Microsoft.AspNetCore.Mvc;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Http;
using System.Net.Http;
using Microsoft.AspNetCore.Hosting;
using Newtonsoft.Json;
using DorsaTix.Helpers;
using DorsaTix.MyModels;
using DorsaTix.MyModels.EntradaSaida;
using Microsoft.Extensions.Logging;


namespace QuateRel.Lib.EntrSaida
{
    public class EntradaSaidaLib
    {
        public static IQueryable<EntradaSaida> GetEntradaSaidaByBusca(DateTime dataInicio, DateTime dataFim, int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<EntradaSaida> query = null;

            // IdSituacoesItensNavigation is read without a null check in GetEntradaSaida. The
            // entity and employee navigations are optional and are checked there.
            query = db.EntradaSaida
                .Include(it => it.IdSituacoesItensNavigation)
                .Include(it => it.IdEntidadeNavigation)
                .Include(it => it.IdFuncionarioNavigation);


            DateTime dI = UtilDatasCliServ.GetDataInicio(dataInicio);
            // Both bounds are inclusive and compare against DataAbertura, not DataFinalizacao.
            query = query.Where(it => it.DataAbertura >= dI);
            DateTime dF = UtilDatasCliServ.GetDataFim(dataFim);
            query = query.Where(it => it.DataAbertura <= dF);

            return query;

        }





        public static List<ChaveValorDado> GetFiltrosEntradaSaida(IQueryable<EntradaSaida> query, bool comPeriodo, DadosContext db)
        {
            List<ChaveValorDado> f = new List<ChaveValorDado>();
            // idx gives every entry a consecutive id from 1. With comPeriodo false, the three Nota
            // entries get 1 to 3, the three Tipo entries 4 to 6, and the first Vendedor entry 7.
            int idx = 1;

            if (comPeriodo)
            {
                f.Add(new ChaveValorDado()
                {
                    quant = 0,
                    quantVisivel = false,
                    id = idx,
                    idInfo = 0,
                    chave = "Período",
                    valor = "",
                    totVisivel = true,
                    corFonte = "Blue"

                });
                idx++;
            }

            // The Nota and Tipo groups are fixed options that do not depend on the data. Within
            // each group, idInfo 0, 1 and 2 tell the three choices apart, and quantVisivel is
            // false so no count is shown.
            f.Add(new ChaveValorDado()
            {
                quantVisivel = false,
                id = idx,
                idInfo = 0,
                chave = "Nota",
                valor = "Todas",
            });
            idx++;
            f.Add(new ChaveValorDado()
            {
                quantVisivel = false,
                id = idx,
                idInfo = 1,
                chave = "Nota",
                valor = "Com nota",

            });
            idx++;
            f.Add(new ChaveValorDado()
            {
                quantVisivel = false,
                id = idx,
                idInfo = 2,
                chave = "Nota",
                valor = "Sem nota"
            });
            idx++;

            f.Add(new ChaveValorDado()
            {
                quant = 0,
                quantVisivel = false,
                id = idx,
                idInfo = 0,
                chave = "Tipo",
                valor = "TODAS"
            });
            idx++;
            f.Add(new ChaveValorDado()
            {
                quant = 0,
                quantVisivel = false,
                id = idx,
                idInfo = 1,
                chave = "Tipo",
                valor = "ENTRADAS"

            });
            idx++;
            f.Add(new ChaveValorDado()
            {
                quant = 0,
                quantVisivel = false,
                id = idx,
                idInfo = 2,
                chave = "Tipo",
                valor = "SAÍDAS"
            });
            idx++;

            string chave;

            // Rows with no employee get a single "Sem vendedor" entry with idInfo 0, placed before
            // the named employees. It is added only when at least one such row exists in the
            // window.
            if (query.Any(it => it.IdFuncionario == null))
            {
                var semVendedor = query.Where(it => it.IdFuncionario == null).Count();
                f.Add(new ChaveValorDado()
                {
                    quant = semVendedor,
                    quantVisivel = true,
                    id = idx,
                    idInfo = 0,
                    chave = "Vendedor",
                    valor = "Sem vendedor"
                });
                idx++;
            }

            if (query.Any(it => it.IdFuncionario != null))
            {
                chave = "Vendedor";
                // Null ids are removed before Distinct, so the subquery holds only real employee
                // ids.
                var idsVendedor = query
                    .Where(it => it.IdFuncionario != null)
                    .Select(it => it.IdFuncionario).Distinct();
                // IdPessoa is cast to int? so Contains matches the nullable element type of the
                // IdFuncionario subquery. The filter runs on the server as a subquery, and the
                // matching people come back in one fetch.
                var vendedores = db.Pessoa
                    .Where(it => idsVendedor.Contains((int?)it.IdPessoa));
                foreach (var item in vendedores.ToList())
                {
                    // One Count query runs per employee, so database round trips grow with the
                    // number of distinct employees in the window.
                    var qtd = query
                        .Where(it => it.IdFuncionario == item.IdPessoa).Count();
                    f.Add(new ChaveValorDado()
                    {
                        quant = qtd,
                        quantVisivel = true,
                        id = idx,
                        idInfo = item.IdPessoa,
                        chave = chave,
                        valor = item.Nome
                    });
                    idx++;
                }
            }

            // A missing entity is handled the same way: a "Cliente não identificado" entry with
            // idInfo 0, placed ahead of the named clients and added only when such rows exist.
            if (query.Any(it => it.IdEntidade == null))
            {
                var semCliente = query.Where(it => it.IdEntidade == null).Count();
                f.Add(new ChaveValorDado()
                {
                    quant = semCliente,
                    quantVisivel = true,
                    id = idx,
                    idInfo = 0,
                    chave = "Cliente",
                    valor = "Cliente não identificado"
                });
                idx++;
            }

            if (query.Any(it => it.IdEntidade != null))
            {
                chave = "Cliente";
                // Same filtering and cast as the employee group, here keyed on IdEntidade against
                // Pessoa.
                var idsCliente = query
                    .Where(it => it.IdEntidade != null)
                    .Select(it => it.IdEntidade).Distinct();
                var clientes = db.Pessoa
                    .Where(it => idsCliente.Contains((int?)it.IdPessoa));
                foreach (var item in clientes.ToList())
                {
                    var qtd = query
                        .Where(it => it.IdEntidade == item.IdPessoa).Count();
                    f.Add(new ChaveValorDado()
                    {
                        quant = qtd,
                        quantVisivel = true,
                        id = idx,
                        idInfo = item.IdPessoa,
                        chave = chave,
                        valor = item.Nome
                    });
                    idx++;
                }
            }
            
            // The situation group has no "none" entry. Each distinct situation id in the window
            // that matches a SituacoesItens row gets one entry with its count.
            chave = "Situação";
            var idsSituacao = query.Select(it => it.IdSituacoesItens).Distinct();
            var sits = db.SituacoesItens
                .Where(it => idsSituacao.Contains(it.IdSituacoesItens));
            foreach (var item in sits.ToList())
            {
                var qtd = query
                    .Where(it => it.IdSituacoesItens == item.IdSituacoesItens).Count();
                f.Add(new ChaveValorDado()
                {
                    quant = qtd,
                    quantVisivel = true,
                    id = idx,
                    idInfo = item.IdSituacoesItens,
                    chave = chave,
                    valor = item.Descricao
                });
                idx++;
            }




            return f;
        }


        /// <summary>
        /// Expects rows loaded with the situation navigation, since it is dereferenced directly.
        /// Entity and employee names are copied only when their navigation is present, so cliente
        /// and vendedor stay unset otherwise. filtrar is returned empty.
        /// </summary>
        public static ListaModelBase GetEntradaSaida(List<EntradaSaida> query, DadosContext db)
        {
            ListaModelBase listaModelBase = new ListaModelBase();
            listaModelBase.organizar = new List<ChaveValorDado>();
            listaModelBase.filtrar = new List<ChaveValorDado>();


            List<EntradaSaidaDado> listaES = new List<EntradaSaidaDado>();
            if (query.Any() == true)
            {
                foreach (var item in query)
                {
                    EntradaSaidaDado es = new EntradaSaidaDado
                    {
                        id = item.IdEntradaSaida,
                        data = item.DataAbertura,
                        dataFinalizada = item.DataFinalizacao,
                        total = item.TotalLiquidoVenda,
                        custo = item.TotalLiquidoCusto,
                        chaveNota = item.ChaveNotaEntradaSaida,
                        obs = item.Observacao
                    };

                    es.situacao = item.IdSituacoesItensNavigation.Descricao;
                    es.corSituacao = item.IdSituacoesItensNavigation.CorFonte;

                    if (item.IdEntidadeNavigation != null)
                        es.cliente = item.IdEntidadeNavigation.Nome;
                    if (item.IdFuncionarioNavigation != null)
                        es.vendedor = item.IdFuncionarioNavigation.Nome;

                    // The Entrada flag alone decides the label and colour: true gives "ENTRADA" in
                    // blue, false gives "SAÍDA" in red.
                    if (item.Entrada)
                    {
                        es.tipo = "ENTRADA";
                        es.corTipo = "Blue";
                    }
                    else
                    {
                        es.tipo = "SAÍDA";
                        es.corTipo = "Red";
                    }

                    listaES.Add(es);
                }
            }

            // Fixed sort options with ids 0 to 3, identical to the receivables list. listaItens
            // keeps the order of the input list.
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 0, valor = "Data decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 1, valor = "Data crescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 2, valor = "Valor crescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 3, valor = "Valor decrescente" });

            listaModelBase.listaItens = listaES;
            return listaModelBase;

        }
    }
}
