/*
 * Builds the data for a DuplicatasNfe listing bounded by due date. GetDuplicatasNfeByBusca
 * composes the deferred query, GetFiltrosDuplicatasNfe derives status filter entries with counts
 * from it, and GetDuplicatasNfe maps the loaded rows into display objects. GetDuplicatasNfe also
 * looks up each row's supplier name with separate queries. The caller shares the DadosContext and
 * the query, or its list, across the three calls.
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
using DorsaTix.MyModels.DuplicatasPagar;

namespace QuateRel.Lib.DupPagar {
    public class DuplicatasPagarLib {

        /// <summary>
        /// Keeps only rows whose NFe emitter has a null Empresas navigation, then bounds
        /// DataVencimento inclusively by the adjusted start and end dates. Only the status
        /// navigation is eager-loaded.
        /// </summary>
        public static IQueryable<DuplicatasNfe> GetDuplicatasNfeByBusca(DateTime dataInicio, DateTime dataFim, int tipoBusca, String valorBusca, int idECF, DadosContext db) {
            IQueryable<DuplicatasNfe> query = null;
            query = db.DuplicatasNfe
                .Include(it => it.IdStatusDuplicataNavigation)
                .Where(it => it.IdNfeNavigation.IdPessoaEmitenteNavigation.Empresas == null)
                ;
            
            DateTime dtini = UtilDatasCliServ.GetDataInicio(dataInicio);
            query = query.Where(it => it.DataVencimento >= dtini);
            DateTime dtfim = UtilDatasCliServ.GetDataFim(dataFim);
            query = query.Where(it => it.DataVencimento <= dtfim);
            
            return query;
        }

        /// <summary>
        /// Ids run from 1, as in DevolucoesLib: with comPeriodo true, Período takes id 1 and the
        /// first status takes 2. Each distinct IdStatusDuplicata found in the query becomes one
        /// entry whose idInfo is the status key and whose quant comes from its own COUNT query.
        /// </summary>
        public static List<ChaveValorDado> GetFiltrosDuplicatasNfe(IQueryable<DuplicatasNfe> query, bool comPeriodo, DadosContext db) {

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

            {
                string chave = "Status";
                IQueryable<byte?> ids = query.Select(it => it.IdStatusDuplicata).Distinct();
                IQueryable<StatusDuplicata> lis = db.StatusDuplicata.Where(it => ids.Contains(it.IdStatusDuplicata));
                foreach (var item in lis.ToList()) {
                    int quant = query.Where(it => it.IdStatusDuplicata == item.IdStatusDuplicata).Count();
                    filtrar.Add(new ChaveValorDado {
                        quant = quant,
                        quantVisivel = true,
                        id = id,
                        idInfo = item.IdStatusDuplicata,
                        chave = chave, valor = item.Descricao
                    });
                    id++;
                }
            }
            
            return filtrar;
        }

        /// <summary>
        /// Reads the status navigation that GetDuplicatasNfeByBusca eager-loads. The supplier name
        /// is not included there, so each row with an IdNfe costs two extra queries: one for the
        /// NFe emitter id and one for that person.
        /// </summary>
        public static ListaModelBase GetDuplicatasNfe(List<DuplicatasNfe> query, DadosContext db) {
            ListaModelBase lista = new ListaModelBase();
            lista.organizar = new List<ChaveValorDado>();
            lista.filtrar = new List<ChaveValorDado>();
            List<DuplicatasPagarDado> listaItens = new List<DuplicatasPagarDado>();
            if (query.Any()) {
                foreach (var item in query) {
                    DuplicatasPagarDado it = new DuplicatasPagarDado() {
                        id = item.IdDuplicatasNfe
                        , dataVencimento = item.DataVencimento ?? DateTime.Now
                        , dataPagamento = item.DataPagamento
                        , total = item.Valor
                        , referencia = item.Referencia
                        , localPag = item.LocalPag
                        , obs = item.Observacao
                        , numero = item.Numero
                    };
                    it.status = item.IdStatusDuplicataNavigation.Descricao;
                    // CodFonte feeds corStatus, while NaoContabilizar and AcaoPagar are copied
                    // unchanged from the status row.
                    it.corStatus = item.IdStatusDuplicataNavigation.CodFonte;
                    it.naoContabilizar = item.IdStatusDuplicataNavigation.NaoContabilizar;
                    it.acaoPagar = item.IdStatusDuplicataNavigation.AcaoPagar;
                    if (item.IdNfe!=null) {
                        int? idEmit = db.Nfe.Where(it1 => it1.IdNfe == item.IdNfe)
                            .Select(it1 => it1.IdPessoaEmitente).FirstOrDefault();
                        // forn stays unset when no NFe is linked or the NFe has no emitter.
                        if(idEmit != null) {
                            var pes = db.Pessoa.Where(it1 => it1.IdPessoa == idEmit).FirstOrDefault();
                            it.forn = pes.Nome;
                        }
                    }
                    listaItens.Add(it);
                }                
            }
            // Same fixed sort options as DevolucoesLib, ids 0 to 3, and filtrar is returned empty.
            lista.organizar.Add(new ChaveValorDado { id = 0, valor = "Data decrescente" });
            lista.organizar.Add(new ChaveValorDado { id = 1, valor = "Data crescente" });
            lista.organizar.Add(new ChaveValorDado { id = 2, valor = "Valor crescente" });
            lista.organizar.Add(new ChaveValorDado { id = 3, valor = "Valor decrescente" });
            lista.listaItens = listaItens;
            return lista;
        }

    }
}
