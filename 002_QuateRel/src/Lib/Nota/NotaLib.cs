/*
 * Builds the data behind an electronic invoice (Nfe) listing from a DadosContext. GetNotaByBusca
 * returns an unexecuted query limited to an emission-date range, with status, issuer and recipient
 * eagerly loaded. GetFiltrosNota takes such a query and builds facet entries, one per distinct
 * value of several fields, each with the count of matching invoices and a running id. GetNota
 * takes the materialized rows and flattens each into a NotaDado, then adds fixed sort options. The
 * usual order is to build the query, optionally derive filters from it, and then materialize it
 * and pass the list to GetNota.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using QuateRel.Models;
using DorsaTix.MyModels;
using DorsaTix.Helpers;
using DorsaTix.MyModels.Nota;

namespace QuateRel.Lib.Nota {
    public class NotaLib {
        /// <summary>
        /// Nothing runs against the database here; the caller composes or executes the returned
        /// IQueryable. The three Include calls load the navigations that GetNota later reads, and
        /// GetNota dereferences the status navigation without a null check. Both date bounds are
        /// inclusive.
        /// </summary>
        public static IQueryable<Models.Nfe> GetNotaByBusca(DateTime dataInicio, DateTime dataFim, int tipoBusca, string valorBusca, int idECF, DadosContext db) {
            IQueryable<Models.Nfe> query = null;

            query = db.Nfe
                .Include(it => it.IdStatusNfeNavigation)
                .Include(it => it.IdPessoaEmitenteNavigation)
                .Include(it => it.IdPessoaDestinatarioNavigation);
            // The bounds are computed into locals before the Where calls, so each expression
            // captures a plain DateTime value rather than a helper call that EF would have to
            // translate.
            DateTime dI = UtilDatasCliServ.GetDataInicio(dataInicio);
            query = query.Where(it => it.DataEmissao >= dI);
            DateTime dF = UtilDatasCliServ.GetDataFim(dataFim);
            query = query.Where(it => it.DataEmissao <= dF);

            return query;
        }

        /// <summary>
        /// Entries are appended in a fixed group order: period, recipient, issuer, carrier, status,
        /// emission form, document type, model and nature. Within each group, "none" entries come
        /// before named ones. The counter i gives every entry a unique, consecutive id. For
        /// example, with comPeriodo true and two invoices lacking a recipient, "Período" gets id 1
        /// and "Sem destinatário" gets id 2 with quant 2.
        /// </summary>
        public static List<ChaveValorDado> GetFiltrosNota(IQueryable<Nfe> query, bool comPeriodo, DadosContext db) {
            List<ChaveValorDado> filtros = new List<ChaveValorDado>();

            int i = 1;
            if (comPeriodo) {
                // The period entry carries no count (quant 0, quantVisivel false) and is the only
                // entry that sets totVisivel and a font colour.
                filtros.Add(new ChaveValorDado { quant = 0, quantVisivel = false, id = i, idInfo = 0, chave = "Período", valor = "", totVisivel = true, corFonte = "Blue" });
                i++;
            }
            // A "none" entry is added only when at least one row has no recipient; idInfo 0 marks
            // it as not tied to a person. Any followed by Count issues two separate database
            // queries.
            if (query.Any(it => it.IdPessoaDestinatario == null)) {
                int quant = query.Where(it => it.IdPessoaDestinatario == null).Count();
                filtros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, idInfo = 0, chave = "Destinatário", valor = "Sem destinatário" });
                i++;
            }
            if (query.Any(it => it.IdPessoaDestinatario != null)) {
                string chave = "Destinatário";
                // ids stays an IQueryable, so Contains becomes a subquery instead of loading the
                // ids into memory. A separate count query then runs for each person found. With no
                // OrderBy, named entries follow whatever order the database returns.
                var ids = query.Where(it => it.IdPessoaDestinatario != null).Select(it => it.IdPessoaDestinatario).Distinct();
                var db_Destinatarios = db.Pessoa.Where(it => ids.Contains(it.IdPessoa));
                foreach (var item in db_Destinatarios.ToList()) {
                    int quant = query.Where(it => it.IdPessoaDestinatario == item.IdPessoa).Count();
                    filtros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, idInfo = item.IdPessoa, chave = chave, valor = item.Nome });
                    i++;
                }
            }

            // Same pattern as the recipient groups, keyed on the issuer column.
            if (query.Any(it => it.IdPessoaEmitente == null)) {
                int quant = query.Where(it => it.IdPessoaEmitente == null).Count();
                filtros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, idInfo = 0, chave = "Emitente", valor = "Sem emitente" });
                i++;
            }
            if (query.Any(it => it.IdPessoaEmitente != null)) {
                string chave = "Emitente";
                var ids = query.Where(it => it.IdPessoaEmitente != null).Select(it => it.IdPessoaEmitente).Distinct();
                var db_Emitentes = db.Pessoa.Where(it => ids.Contains(it.IdPessoa));
                foreach (var item in db_Emitentes.ToList()) {
                    int quant = query.Where(it => it.IdPessoaEmitente == item.IdPessoa).Count();
                    filtros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, idInfo = item.IdPessoa, chave = chave, valor = item.Nome });
                    i++;
                }
            }
            // The carrier groups only compare foreign keys, so they work even though
            // GetNotaByBusca does not include the carrier navigation.
            if (query.Any(it => it.IdPessoaTransportadora == null)) {
                int quant = query.Where(it => it.IdPessoaTransportadora == null).Count();
                filtros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, idInfo = 0, chave = "Transportadora", valor = "Sem transportadora" });
                i++;
            }
            if (query.Any(it => it.IdPessoaTransportadora != null)) {
                string chave = "Transportadora";
                var ids = query.Where(it => it.IdPessoaTransportadora != null).Select(it => it.IdPessoaTransportadora).Distinct();
                var db_Pessoas = db.Pessoa.Where(it => ids.Contains(it.IdPessoa));
                foreach (var item in db_Pessoas.ToList()) {
                    int quant = query.Where(it => it.IdPessoaTransportadora == item.IdPessoa).Count();
                    filtros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, idInfo = item.IdPessoa, chave = chave, valor = item.Nome });
                    i++;
                }
            }

            {
                // The status, emission-form and document-type blocks have no Any guard; an empty
                // query yields empty ids, and these blocks add nothing. idInfo holds the lookup
                // row's key, and valor holds its description.
                string chave = "Status";
                var ids = query.Select(it => it.IdStatusNfe).Distinct();
                var db_lista = db.StatusNfe.Where(it => ids.Contains(it.IdStatusNfe));
                foreach (var item in db_lista.ToList()) {
                    int quant = query.Where(it => it.IdStatusNfe == item.IdStatusNfe).Count();
                    filtros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, idInfo = item.IdStatusNfe, chave = chave, valor = item.Descricao });
                    i++;
                }
            }
            {
                string chave = "Forma emissão";
                var ids = query.Select(it => it.IdFormaEmissaoNfe).Distinct();
                var db_lista = db.FormaEmissaoNfe.Where(it => ids.Contains(it.IdFormaEmissaoNfe));
                foreach (var item in db_lista.ToList()) {
                    int quant = query.Where(it => it.IdFormaEmissaoNfe == item.IdFormaEmissaoNfe).Count();
                    filtros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, idInfo = item.IdFormaEmissaoNfe, chave = chave, valor = item.Descricao });
                    i++;
                }
            }
            {
                string chave = "Tipo documento";
                var ids = query.Select(it => it.IdTipoDocumentoNfe).Distinct();
                var db_lista = db.TipoDocumentoNfe.Where(it => ids.Contains(it.IdTipoDocumentoNfe));
                foreach (var item in db_lista.ToList()) {
                    int quant = query.Where(it => it.IdTipoDocumentoNfe == item.IdTipoDocumentoNfe).Count();
                    filtros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, idInfo = item.IdTipoDocumentoNfe, chave = chave, valor = item.Descricao });
                    i++;
                }
            }
            // Model values are plain strings, not lookup rows, so the distinct values themselves
            // become the entries. idInfo keeps its default, and each count matches rows on exact
            // string equality.
            if (query.Any(it => it.Modelo != null)) {
                string chave = "Modelo";
                var ids = query.Where(it => it.Modelo != null).Select(it => it.Modelo).Distinct().ToList();
                foreach (var item in ids.ToList()) {
                    int quant = query.Where(it => it.Modelo == item).Count();
                    filtros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, chave = chave, valor = item });
                    i++;
                }
            }
            // Distinct here is on the exact text, so two natures that differ only in spelling or
            // case produce separate entries, depending on the database collation.
            if (query.Any(it => it.DescricaoNatureza != null)) {
                string chave = "Natureza Operação";
                var ids = query.Where(it => it.DescricaoNatureza != null).Select(it => it.DescricaoNatureza).Distinct().ToList();
                foreach (var item in ids.ToList()) {
                    int quant = query.Where(it => it.DescricaoNatureza == item).Count();
                    filtros.Add(new ChaveValorDado { quant = quant, quantVisivel = true, id = i, chave = chave, valor = item });
                    i++;
                }
            }
            return filtros;
        }

        public static ListaModelBase GetNota(List<Models.Nfe> query, DadosContext db) {
            var model = new ListaModelBase();
            model.organizar = new List<ChaveValorDado> { };
            model.filtrar = new List<ChaveValorDado> { };

            List<NotaDado> listaItens = new List<NotaDado> { };
            // For an empty list, listaItens stays empty, but the model is still returned with its
            // sort options.
            if (query.Any()) {
                int i = 1;

                foreach (var item in query) {
                    var itemNovo = new NotaDado {
                        id = item.IdNfe,
                        dataEmissao = item.DataEmissao,
                        total = item.TotalNota,
                        desconto = item.TotalDesconto,
                        outrasDesp = item.TotalOutrasDespesas,
                        frete = item.TotalFrete,
                        finalizada = item.Finalizada,
                        chave = item.ChaveAcesso,
                        modelo = item.Modelo,
                        serie = item.Serie,
                        numero = item.Numero,
                        natureza = item.DescricaoNatureza,
                        importada = item.Importada,
                    };
                    itemNovo.status = item.IdStatusNfeNavigation.Descricao;
                    itemNovo.corStatus = item.IdStatusNfeNavigation.CorFonte;
                    if (item.IdPessoaDestinatarioNavigation != null) {
                        itemNovo.destinatario = item.IdPessoaDestinatarioNavigation.Nome;
                    }
                    if (item.IdPessoaEmitenteNavigation != null) {
                        itemNovo.emitente = item.IdPessoaEmitenteNavigation.Nome;
                    }
                    listaItens.Add(itemNovo);
                }
            }



            // The sort options are always the same four entries with ids 0 to 3, whatever the rows
            // contain.
            model.organizar.Add(new ChaveValorDado { id = 0, valor = "Data decrescente" });
            model.organizar.Add(new ChaveValorDado { id = 1, valor = "Data crescente" });
            model.organizar.Add(new ChaveValorDado { id = 2, valor = "Valor crescente" });
            model.organizar.Add(new ChaveValorDado { id = 3, valor = "Valor decrescente" });
            model.listaItens = listaItens;
            return model;
        }
    }
}
