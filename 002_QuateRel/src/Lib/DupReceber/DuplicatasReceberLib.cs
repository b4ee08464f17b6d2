/*
 * Builds list-screen data for DuplicatasRecebimento rows in three steps. First, a deferred query
 * is limited to a due-date window, with status and person loaded. Next, a filter list groups that
 * same query by client and by status and counts the rows in each group. Last, materialized rows
 * are turned into DuplicatasReceberDado items and four fixed sort options are attached. The query
 * is returned without running, so a caller can narrow it further before passing it to the filter
 * builder or materializing it for the list builder.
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
using DorsaTix.MyModels.DuplicatasReceber;
using Microsoft.Extensions.Logging;


namespace QuateRel.Lib.DupReceber
{
    public class DuplicatasReceberLib
    {

        public static IQueryable<DuplicatasRecebimento> GetDuplicatasRecebimentoByBusca(DateTime dataInicio, DateTime dataFim, int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<DuplicatasRecebimento> query = null;

            // Both navigations are included because GetDuplicatasRecebimento reads Descricao,
            // CodFonte, NaoContabilizar, AcaoPagar and Nome from them without null checks.
            query = db.DuplicatasRecebimento
                .Include(it => it.IdStatusDuplicataNavigation)
                .Include(it => it.IdPessoaNavigation);


            DateTime dI = UtilDatasCliServ.GetDataInicio(dataInicio);
            // Both bounds are inclusive on DataVencimento. Rows with a null DataVencimento fail
            // the SQL comparison and are left out.
            query = query.Where(it => it.DataVencimento >= dI);
            DateTime dF = UtilDatasCliServ.GetDataFim(dataFim);
            query = query.Where(it => it.DataVencimento <= dF);

            return query;

        }


        public static List<ChaveValorDado> GetFiltrosDuplicatasRecebimento(IQueryable<DuplicatasRecebimento> query, bool comPeriodo, DadosContext db)
        {
            List<ChaveValorDado> filtros = new List<ChaveValorDado>();
            // idx numbers every entry in order from 1 across all groups, so ids are unique within
            // the returned list. For example, with comPeriodo true, two clients and one status,
            // the ids are 1 for Período, 2 and 3 for the clients and 4 for the status.
            int idx = 1;

            if (comPeriodo)
            {
                filtros.Add(new ChaveValorDado()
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


            {
                string chave;
                chave = "Cliente";

                // ids stays a query, so Contains is sent to the database as a subquery and the
                // person rows come back in one fetch. Each Count below then runs its own query
                // against the same date filter.
                var ids = query.Select(it => it.IdPessoa).Distinct();
                var piss = db.Pessoa
                    .Where(it => ids.Contains(it.IdPessoa));
                foreach (var item in piss.ToList())
                {
                    var qtd = query
                        .Where(it => it.IdPessoa == item.IdPessoa).Count();
                    filtros.Add(new ChaveValorDado()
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

            {
                string chave;
                chave = "Status";

                // Same pattern as the client group, keyed on the status id. idInfo carries that id
                // and quant the number of matching rows.
                var ids = query.Select(it => it.IdStatusDuplicata).Distinct();
                var piss = db.StatusDuplicata
                    .Where(it => ids.Contains(it.IdStatusDuplicata));
                foreach (var item in piss.ToList())
                {
                    var qtd = query
                        .Where(it => it.IdStatusDuplicata == item.IdStatusDuplicata).Count();
                    filtros.Add(new ChaveValorDado()
                    {
                        quant = qtd,
                        quantVisivel = true,
                        id = idx,
                        idInfo = item.IdStatusDuplicata,
                        chave = chave,
                        valor = item.Descricao
                    });
                    idx++;
                }
            }



            return filtros;
        }


        /// <summary>
        /// Expects rows loaded with both navigations, since each one is dereferenced directly.
        /// filtrar is returned empty, and organizar gets four fixed sort options with ids 0 to 3.
        /// </summary>
        public static ListaModelBase GetDuplicatasRecebimento(List<DuplicatasRecebimento> query, DadosContext db)
        {
            ListaModelBase listaModelBase = new ListaModelBase();
            listaModelBase.organizar = new List<ChaveValorDado>();
            listaModelBase.filtrar = new List<ChaveValorDado>();


            List<DuplicatasReceberDado> listaP = new List<DuplicatasReceberDado>();
            if (query.Any() == true)
            {
                foreach (var item in query)
                {
                    DuplicatasReceberDado ps = new DuplicatasReceberDado
                    {
                        id = item.IdDuplicatasRecebimento,
                        dataVencimento = item.DataVencimento??DateTime.Now,
                        dataPagamento = item.DataPagamento,
                        total = item.Valor,
                        juros = item.Juros,
                        pago = item.TotalPago,
                        referencia = item.Referencia,
                        obs = item.Observacao,
                        numero=item.Numero
                    };

                    ps.status = item.IdStatusDuplicataNavigation.Descricao;
                    ps.corStatus = item.IdStatusDuplicataNavigation.CodFonte;
                    ps.naoContabilizar = item.IdStatusDuplicataNavigation.NaoContabilizar;
                    ps.acaoPagar = item.IdStatusDuplicataNavigation.AcaoPagar;

                    ps.cliente = item.IdPessoaNavigation.Nome;
                    listaP.Add(ps);
                }
            }

            listaModelBase.organizar.Add(new ChaveValorDado() { id = 0, valor = "Data decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 1, valor = "Data crescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 2, valor = "Valor crescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 3, valor = "Valor decrescente" });

            listaModelBase.listaItens = listaP;
            return listaModelBase;

        }
    }
}
