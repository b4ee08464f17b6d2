/*
 * Builds the data for a list screen of generic service orders from an Entity Framework Core
 * DadosContext. GetOrdemServicoGenericaByBusca composes a deferred query that loads the status,
 * recipient and initial analyst with each order. It then narrows that query either to an
 * opening-date range or to status id 1. GetFiltrosOrdemServicoGenerica runs count queries over
 * that same query to build numbered filter entries grouped by recipient, initial analyst,
 * receiving person and status. GetOrdemServicoGenerica maps an already loaded list of orders to
 * display items and reads the navigations the first method includes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorsaTix.MyModels;
using DorsaTix.MyModels.OSGenerica;
using QuateRel.Models;
using DorsaTix.Helpers;
using System.Net.Http;
using Microsoft.EntityFrameworkCore;

namespace QuateRel.Lib.OSGenerica
{
    /// <summary>
    /// Classe OSGenericaLib. Auxiliar genérica - Lista/Prepara dados param cliente, popular, contar ...
    /// </summary>
    public class OSGenericaLib
    {

        #region Metodos Sincrónicos

        /// <summary> Prepara query da lista de OSGenerica.
        /// </summary>
        ///
        public static IQueryable<OrdemServicoGenerica> GetOrdemServicoGenericaByBusca(DateTime dataInicio, DateTime dataFim,
            int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<OrdemServicoGenerica> query = null;
            // These Includes load the rows whose Descricao, CorFonte and Nome
            // GetOrdemServicoGenerica reads later, so dropping one can leave that navigation
            // unloaded when the list is mapped.
            query = db.OrdemServicoGenerica.Include(it => it.IdStatusOrdemServicoNavigation)
                .Include(it => it.IdDestinatarioNavigation).Include(it => it.IdAnalistaInicialNavigation);
            #region periodo
            // The period filter is skipped only when dataInicio equals today at midnight exactly.
            // For example, dataInicio = today 00:00 keeps only status 1 orders from any date.
            // dataInicio = yesterday, or today with a time part, applies the date range instead.
            // In the else branch dataFim has no effect.
            if (dataInicio!= DateTime.Now.Date)
            {
                // The bounds come from UtilDatasCliServ rather than the raw arguments, and both
                // comparisons on DataAbertura are inclusive.
                DateTime dI = UtilDatasCliServ.GetDataInicio(dataInicio);
                query = query.Where(it => it.DataAbertura >= dI);

                DateTime dF = UtilDatasCliServ.GetDataFim(dataFim);
                query = query.Where(it => it.DataAbertura <= dF);
            }
            else
            {
                query=query.Where(it => it.IdStatusOrdemServico == 1);
            }
            #endregion
            // The query is still deferred, so nothing has run against the database yet and callers
            // can add filters or ordering before executing it.
            return query;
        }//fim mdl

        /// <summary> Prepara query da lista de Filtros de OSGenerica.
        /// </summary>
        ///
        public static List<ChaveValorDado> GetFiltrosOrdemServicoGenerica(IQueryable<OrdemServicoGenerica> query, bool comPeriodo, DadosContext db)
        {
            List<ChaveValorDado> lChave = new List<ChaveValorDado>();

            // The counter starts at 1 and rises after every entry added, so ids are sequential
            // across all groups. An entry's id depends on which groups came before it.
            int id = 1;

            // The period entry carries no count (quant 0, not visible) and is coloured blue; it
            // only marks that a date range is in force.
            if (comPeriodo)
            {
                lChave.Add(new ChaveValorDado
                {
                    quant = 0,
                    quantVisivel = false,
                    id = id,
                    idInfo = 0,
                    chave = "Período",
                    valor = "",
                    totVisivel = true,
                    corFonte="Blue"
                });
                id++;
            }


            #region destinatario null
            // Any and Count are separate database round trips; when no order lacks a recipient, no
            // entry is added.
            if (query.Any(it => it.IdDestinatario == null))
            {
                int qtdSemDestinatario = query.Where(it => it.IdDestinatario == null).Count();

                lChave.Add(new ChaveValorDado
                {
                    quant = qtdSemDestinatario,
                    quantVisivel = true,
                    id = id,
                    idInfo = 0,
                    chave = "Destinatário",
                    valor = "Sem destinatário",
                });
                id++;
            }
            #endregion

            #region destinatario
            //foreach destinatario pega a qtd.
            if (query.Any(it => it.IdDestinatario != null))
            {
                //pega todas descricoes de destinatarios.
                string chaveDestinatario = "Destinatário";

                // The distinct ids stay an unexecuted subquery, so Contains becomes an IN subquery
                // and the people are fetched in one query.
                var queryDestinatario = query.Where(it => it.IdDestinatario != null).Select(it => it.IdDestinatario).Distinct();
                var queryDestinatarioUnicoID = db.Pessoa.Where(it => queryDestinatario.Contains(it.IdPessoa));

                // Each person costs one extra Count query, so N recipients mean N+1 round trips.
                // With no OrderBy, entry order follows whatever order the database returns.
                foreach (var item in queryDestinatarioUnicoID.ToList())
                {
                    int quantidadeResultado = query.Where(it => it.IdDestinatario == item.IdPessoa).Count();

                    lChave.Add(new ChaveValorDado
                    {
                        quant = quantidadeResultado,
                        quantVisivel = true,
                        id = id,
                        idInfo = item.IdPessoa,
                        chave = chaveDestinatario,
                        valor = item.Nome,
                    });
                    id++;
                }
            }
            #endregion

            #region analistaInicial null
            // Same pattern as the recipient group: one entry for orders with no initial analyst,
            // followed by one entry per distinct analyst.
            if (query.Any(it => it.IdAnalistaInicial == null))
            {
                int qtdSemAnalistaInicial = query.Where(it => it.IdAnalistaInicial == null).Count();

                lChave.Add(new ChaveValorDado
                {
                    quant = qtdSemAnalistaInicial,
                    quantVisivel = true,
                    id = id,
                    idInfo = 0,
                    chave = "Analista inicial",
                    valor = "Sem analista inicial",
                });
                id++;
            }
            #endregion

            #region analistaInicial 
            //foreach pega todas descricoes de analistaInicials.
            if (query.Any(it => it.IdAnalistaInicial != null))
            {
                string chaveAnalistaInicial = "Analista inicial";

                var queryAnalistaInicial = query.Where(it=>it.IdAnalistaInicial!=null).Select(it => it.IdAnalistaInicial).Distinct();
                var queryAnalistaInicialUnicoID = db.Pessoa.Where(it => queryAnalistaInicial.Contains(it.IdPessoa));


                foreach (var item in queryAnalistaInicialUnicoID.ToList())
                {
                    int quantidadeResultado = query.Where(it => it.IdAnalistaInicial == item.IdPessoa).Count();

                    lChave.Add(new ChaveValorDado
                    {
                        quant = quantidadeResultado,
                        quantVisivel = true,
                        id = id,
                        idInfo = item.IdPessoa,
                        chave = chaveAnalistaInicial,
                        valor = item.Nome,
                    });
                    id++;
                }
            }
            #endregion

            #region pessoarecebeu
            //foreach pega todas descricoes de pessoaRecebeus.
            if (query.Any(it => it.IdPessoaRecebeu != null))
            {
                // Unlike the recipient and analyst groups, orders with no receiving person get no
                // "without" entry here.
                string chavePessoaRecebeu = "Pessoa recebeu";

                var queryPessoaRecebeu = query.Where(it => it.IdPessoaRecebeu != null).Select(it => it.IdPessoaRecebeu).Distinct();
                var queryPessoaRecebeuUnicoID = db.Pessoa.Where(it => queryPessoaRecebeu.Contains(it.IdPessoa));

                foreach (var item in queryPessoaRecebeuUnicoID.ToList())
                {
                    int quantidadeResultado = query.Where(it => it.IdPessoaRecebeu == item.IdPessoa).Count();

                    lChave.Add(new ChaveValorDado
                    {
                        quant = quantidadeResultado,
                        quantVisivel = true,
                        id = id,
                        idInfo = item.IdPessoa,
                        chave = chavePessoaRecebeu,
                        valor = item.Nome,
                    });
                    id++;
                }
            }
            #endregion

            #region status 
            //foreach pega todas descricoes de status.
            {
                // This block has no Any guard; for an empty query the distinct status set is empty
                // and the loop adds nothing.
                string chaveStatus = "Status";

                var queryStatus = query.Select(it => it.IdStatusOrdemServico).Distinct();
                var queryStatusUnicoID = db.StatusOrdemServico.Where(it => queryStatus.Contains(it.IdStatusOrdemServico));

                foreach (var item in queryStatusUnicoID.ToList())
                {
                    // The entry's idInfo is the status id, and valor shows that status's
                    // Descricao.
                    int quantidadeResultado = query.Where(it => it.IdStatusOrdemServico == item.IdStatusOrdemServico).Count();

                    lChave.Add(new ChaveValorDado
                    {
                        quant = quantidadeResultado,
                        quantVisivel = true,
                        id = id,
                        idInfo = item.IdStatusOrdemServico,
                        chave = chaveStatus,
                        valor = item.Descricao,
                    });
                    id++;
                }
            }
            #endregion

            // The result holds the optional period entry first, then the recipient, analyst,
            // receiving person and status groups, in the order the code adds them.
            return lChave;

        }//fim mdl

        /// <summary> Prepara dados de OSGenerica
        /// </summary>
        public static ListaModelBase GetOrdemServicoGenerica(List<OrdemServicoGenerica> query, DadosContext db)
        {
            ListaModelBase resultado = new ListaModelBase();

            #region organizar/ filtrar
            resultado.organizar = new List<ChaveValorDado>();
            // These four entries with ids 0 to 3 only list the sort options offered; no sorting
            // happens in this method.
            resultado.organizar.Add(new ChaveValorDado { id = 0, valor = "Data decrescente" });
            resultado.organizar.Add(new ChaveValorDado { id = 1, valor = "Data crescente" });
            resultado.organizar.Add(new ChaveValorDado { id = 2, valor = "Valor crescente" });
            resultado.organizar.Add(new ChaveValorDado { id = 3, valor = "Valor decrescente" });



            // filtrar is left empty here; filter entries come from GetFiltrosOrdemServicoGenerica.
            resultado.filtrar = new List<ChaveValorDado>();

            #endregion

            #region Preenche Lista
            List<OrdemServicoGenericaDado> lista = new List<OrdemServicoGenericaDado>();

            // For an empty list, listaItens is still set to an empty, non-null list.
            if (query.Any())
            {
                #region Pessoa
                foreach (var it in query)
                {
                    // A null DataAbertura becomes the current time. The status navigation is read
                    // without a check, so every order must arrive with its status loaded.
                    OrdemServicoGenericaDado item = new OrdemServicoGenericaDado
                    {
                        id = it.IdOrdemServicoGenerica,
                        dataAbertura = it.DataAbertura ?? DateTime.Now,
                        dataConcluido = it.DataConcluido,
                        dataEntregue=it.DataEntregue,
                        total = it.Valor,
                        desconto=it.Desconto,
                        descricaoOcorrencia=it.DescricaoOcorrencia,
                        identManual=it.IdentManual,
                        idu=it.Idu,
                        status = it.IdStatusOrdemServicoNavigation.Descricao,
                        corStatus = it.IdStatusOrdemServicoNavigation.CorFonte
                    };

                    // This tests the foreign key and then reads the navigation, so a recipient id
                    // whose navigation was not loaded would throw here.
                    if (it.IdDestinatario != null)
                    {
                        item.destinatario = it.IdDestinatarioNavigation.Nome;
                    }

                    // The analyst test checks the navigation itself, so an unloaded analyst just
                    // leaves analistaInicial unset.
                    if (it.IdAnalistaInicialNavigation != null)
                    {
                        item.analistaInicial = it.IdAnalistaInicialNavigation.Nome;
                    }

                    lista.Add(item);
                }
                #endregion


            }//if

            // Items keep the order of the list passed in.
            resultado.listaItens = lista;
            #endregion

            return resultado;
        }

        #endregion Mdl
    }
}
