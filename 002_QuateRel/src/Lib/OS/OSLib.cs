/*
 * Serves a service-order listing in three steps. GetOrdemServicoByBusca builds a filtered Entity
 * Framework query. GetFiltrosOrdemServico counts that query's rows per recipient, initial analyst,
 * receiver and status to build filter entries. GetOrdemServico maps the materialized rows into
 * list items with fixed sort options. The filter builder gets the query unexecuted, so each of its
 * counts runs in the database, while GetOrdemServico takes a list and reads the navigations the
 * first method includes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuateRel.Models;
using DorsaTix.MyModels;
using Microsoft.EntityFrameworkCore;
using DorsaTix.Helpers;
using DorsaTix.MyModels.OS;

namespace QuateRel.Lib.OS
{
    public class OSLib
    {
        /// <summary>
        /// Returns an unexecuted query. When dataInicio is any day other than today, rows are
        /// bounded on DataAbertura by the start and end values UtilDatasCliServ returns for the two
        /// dates. Otherwise no date bound applies and only orders with status id 1 are kept.
        /// </summary>
        public static IQueryable<OrdemServico> GetOrdemServicoByBusca(DateTime dataInicio, DateTime dataFim, int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<OrdemServico> query = null;

            // The three Includes load the status, recipient and initial-analyst navigations, so
            // GetOrdemServico can read their descriptions, colours and names from the materialized
            // list.
            query = db.OrdemServico
                .Include(it => it.IdStatusOrdemServicoNavigation)
                .Include(it => it.IdDestinatarioNavigation)
                .Include(it => it.IdAnalistaInicialNavigation)
                ;

            // DateTime.Now.Date is today at midnight, so only a dataInicio of exactly midnight
            // today selects the status branch. Today with a time of day still filters by period.
            if (dataInicio != DateTime.Now.Date)
            {
                DateTime dI = UtilDatasCliServ.GetDataInicio(dataInicio);
                query = query.Where(it => it.DataAbertura >= dI);
                DateTime dF = UtilDatasCliServ.GetDataFim(dataFim);
                query = query.Where(it => it.DataAbertura <= dF);
            }
            else
            {
                query = query.Where(it => it.IdStatusOrdemServico == 1);
            }

            return query;
        }

        /// <summary>
        /// Builds filter entries with ids numbered from 1 in insertion order: optional period
        /// header, then recipient, initial analyst, receiver and status groups. Each Any and Count
        /// is its own database query, plus one count per person or status found. Example: with
        /// comPeriodo true, two orders without recipient and one recipient person, the ids are 1
        /// Período, 2 Sem destinatário with quant 2, and 3 for that person.
        /// </summary>
        public static List<ChaveValorDado> GetFiltrosOrdemServico(IQueryable<OrdemServico> query, bool comPeriodo, DadosContext db)
        {
            var items = new List<ChaveValorDado>();

            int id = 1;

            if (comPeriodo)
            {
                items.Add(new ChaveValorDado
                {
                    quant = 0,
                    quantVisivel = false,
                    id = id,
                    idInfo = 0,
                    chave = "Período",
                    valor = "",
                    totVisivel = true,
                    corFonte = "Blue"
                });
                id++;
            }

            // Orders without a recipient share one entry with idInfo 0, apart from the per-person
            // entries whose idInfo is the person id.
            if (query.Any(it => it.IdDestinatario == null))
            {
                int quant = query.Where(it => it.IdDestinatario == null).Count();
                items.Add(new ChaveValorDado
                {
                    quant = quant,
                    quantVisivel = true,
                    id = id,
                    idInfo = 0,
                    chave = "Destinatário",
                    valor = "Sem destinatário"
                });
                id++;
            }

            if (query.Any(it => it.IdDestinatario != null))
            {
                var chave = "Destinatário";
                // ids stays a query, so Contains becomes a subquery in the database call instead
                // of loading the id list into memory.
                var ids = query.Where(it => it.IdDestinatario != null).Select(it => it.IdDestinatario).Distinct();
                var queryItems = db.Pessoa.Where(it => ids.Contains(it.IdPessoa));
                // No OrderBy is applied, so entries within a group follow the order the database
                // returns.
                foreach (var item in queryItems.ToList())
                {
                    var quant = query.Where(it => it.IdDestinatario == item.IdPessoa).Count();
                    items.Add(new ChaveValorDado
                    {
                        quant = quant,
                        quantVisivel = true,
                        id = id,
                        idInfo = item.IdPessoa,
                        chave = chave,
                        valor = item.Nome
                    });
                    id++;
                }
            }

            if (query.Any(it => it.IdAnalistaInicial == null))
            {
                int quant = query.Where(it => it.IdAnalistaInicial == null).Count();
                items.Add(new ChaveValorDado
                {
                    quant = quant,
                    quantVisivel = true,
                    id = id,
                    idInfo = 0,
                    chave = "Analista inicial",
                    valor = "Sem analista inicial"
                });
                id++;
            }

            if (query.Any(it => it.IdAnalistaInicial != null))
            {
                var chave = "Analista inicial";
                var ids = query.Where(it => it.IdAnalistaInicial != null).Select(it => it.IdAnalistaInicial).Distinct();
                var queryItems = db.Pessoa.Where(it => ids.Contains(it.IdPessoa));
                foreach (var item in queryItems.ToList())
                {
                    var quant = query.Where(it => it.IdAnalistaInicial == item.IdPessoa).Count();
                    items.Add(new ChaveValorDado
                    {
                        quant = quant,
                        quantVisivel = true,
                        id = id,
                        idInfo = item.IdPessoa,
                        chave = chave,
                        valor = item.Nome
                    });
                    id++;
                }
            }

            // Unlike recipient and analyst, receiver gets no entry for missing values; orders
            // without a receiver are simply not counted in this group.
            if (query.Any(it => it.IdPessoaRecebeu != null))
            {
                var chave = "Pessoa recebeu";
                var ids = query.Where(it => it.IdPessoaRecebeu != null).Select(it => it.IdPessoaRecebeu).Distinct();
                var queryItems = db.Pessoa.Where(it => ids.Contains( it.IdPessoa));
                foreach (var item in queryItems.ToList())
                {
                    var quant = query.Where(it => it.IdPessoaRecebeu == item.IdPessoa).Count();
                    items.Add(new ChaveValorDado
                    {
                        quant = quant,
                        quantVisivel = true,
                        id = id,
                        idInfo = item.IdPessoa,
                        chave = chave,
                        valor = item.Nome
                    });
                    id++;
                }
            }

            {

                var chave = "Status";
                // This group has no guard. On an empty query ids is empty and no status entries
                // are added, so the whole result is empty when comPeriodo is false.
                IQueryable<int> ids = query.Select(it => it.IdStatusOrdemServico).Distinct();
                var queryItem = db.StatusOrdemServico.Where(it => ids.Contains( it.IdStatusOrdemServico ));
                foreach (var item in queryItem.ToList())
                {
                    var quant = query.Where(it => it.IdStatusOrdemServico == item.IdStatusOrdemServico).Count();
                    items.Add(new ChaveValorDado
                    {
                        quant = quant,
                        quantVisivel = true,
                        id = id,
                        idInfo = item.IdStatusOrdemServico,
                        chave = chave,
                        valor = item.Descricao
                    });
                    id++;
                }
                
            }

            return items;
        }

        /// <summary>
        /// Maps already loaded orders to OrdemServicoDado items. filtrar is returned empty and
        /// organizar gets the same four sort options with ids 0 to 3.
        /// </summary>
        public static ListaModelBase GetOrdemServico(List<OrdemServico> query, DadosContext db)
        {
            var OBJ = new ListaModelBase();
            OBJ.organizar = new List<ChaveValorDado>();
            OBJ.filtrar = new List<ChaveValorDado>();
            var items = new List<OrdemServicoDado>();


            if (query.Any())
                foreach (var item in query)
                {
                    // A missing DataAbertura is shown as the current time. The status navigation
                    // is read without a null check, so each row needs it loaded, as the Include in
                    // GetOrdemServicoByBusca provides.
                    var p = new OrdemServicoDado
                    {
                        id = item.IdOrdemServico,
                        dataAbertura = item.DataAbertura ?? DateTime.Now,
                        dataConcluido = item.DataConcluido,
                        dataEntregue = item.DataEntregue,
                        total = item.Valor,
                        desconto = item.Desconto,
                        descricaoOcorrencia = item.DescricaoOcorrencia,
                        identManual = item.IdentManual,
                        idu = item.Idu,
                        status = item.IdStatusOrdemServicoNavigation.Descricao,
                        corStatus = item.IdStatusOrdemServicoNavigation.CorFonte
                    };
                    // When recipient or analyst is absent, those item fields keep their defaults.
                    if (item.IdDestinatario != null)
                    {
                        p.destinatario = item.IdDestinatarioNavigation.Nome;
                    }
                    if (item.IdAnalistaInicialNavigation != null)
                    {
                        p.analistaInicial = item.IdAnalistaInicialNavigation.Nome;
                    }
                    items.Add(p);
                }
            
            // The ids 0 to 3 are the sort keys the caller receives with these labels.
            OBJ.organizar.Add(new ChaveValorDado { id = 0, valor = "Data decrescente" });
            OBJ.organizar.Add(new ChaveValorDado { id = 1, valor = "Data crescente" });
            OBJ.organizar.Add(new ChaveValorDado { id = 2, valor = "Valor crescente" });
            OBJ.organizar.Add(new ChaveValorDado { id = 3, valor = "Valor decrescente" });

            OBJ.listaItens = items;
            return OBJ;
        }
    }
}
