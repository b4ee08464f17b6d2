/*
 * Builds a date-bounded query of transfers, derives grouped filter entries with counts from such a
 * query, and projects loaded transfers into a list model. GetTransferenciasByBusca returns an
 * unexecuted query that also loads the situation, origin and destination records.
 * GetFiltrosTransferencias composes further database queries on top of that query.
 * GetTransferencias works on the materialized list and reads the loaded related records for
 * display text.
 */
using Microsoft.EntityFrameworkCore;
using DorsaTix.Helpers;
using DorsaTix.MyModels;
using QuateRel.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuateRel.Lib.Transf
{
    public class TransferenciasLib
    {
        /// <summary>
        /// The includes load the related records whose descriptions GetTransferencias reads.
        /// Nothing runs here: the caller enumerates or refines the returned query.
        /// </summary>
        public static IQueryable<Transferencias> GetTransferenciasByBusca(DateTime dataInicio, DateTime dataFim, int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<Transferencias> query = null;

            query = db.Transferencias.Include(it => it.IdSituacoesItensNavigation).Include(it => it.IdEmpresaSincOrigemNavigation).Include(it => it.IdEmpresaSincDestinoNavigation);

            var dtIni = UtilDatasCliServ.GetDataInicio(dataInicio);
            // Both bounds are inclusive. They compare DataAbertura with the values
            // UtilDatasCliServ derives from the given dates.
            query = query.Where(it => it.DataAbertura >= dtIni);
            var dtFim = UtilDatasCliServ.GetDataFim(dataFim);
            query = query.Where(it => it.DataAbertura <= dtFim);
            return query;
        }

        /// <summary>
        /// Each entry's id comes from one counter that runs through the period entry, origins,
        /// destinations and situations in that order. For example, with comPeriodo true, two
        /// origins, one destination and one situation, the ids are 1 for the period, 2–3 for the
        /// origins, 4 for the destination and 5 for the situation. An empty query yields only the
        /// optional period entry.
        /// </summary>
        public static List<ChaveValorDado> GetFiltrosTransferencias(IQueryable<Transferencias> query, bool comPeriodo, DadosContext db)
        {
            var filtros = new List<ChaveValorDado>();
            int i = 1;

            if (comPeriodo)
            {
                // The period entry shows no count (quantVisivel false) and has idInfo 0 and an
                // empty valor.
                filtros.Add(new ChaveValorDado
                {
                    quant = 0,
                    quantVisivel = false,
                    id = i,
                    idInfo = 0,
                    chave = "Período",
                    valor = "",
                    totVisivel = true,
                    corFonte = "Blue"
                });

                i++;
            }

            string gOrigem = "Origem";

            // The distinct ids stay a query, so Contains composes them into the EmpresaSinc lookup
            // instead of loading them first.
            var idsO = query.Select(it => it.IdEmpresaSincOrigem).Distinct();
            var origens = db.EmpresaSinc.Where(it => idsO.Contains(it.IdEmpresaSinc));
            foreach (var origem in origens.ToList())
            {
                // Each Count is a separate database round trip over the full filtered query, so
                // the number of queries grows with the number of distinct origins.
                var qOrigem = query.Where(it => it.IdEmpresaSincOrigem == origem.IdEmpresaSinc).Count();

                filtros.Add(new ChaveValorDado
                {
                    quant = qOrigem,
                    quantVisivel = true,
                    id = i,
                    idInfo = origem.IdEmpresaSinc,
                    chave = gOrigem,
                    valor = origem.Descricao
                });
                i++;
            }

            string gDestino = "Destino";

            var idsD = query.Select(it => it.IdEmpresaSincDestino).Distinct();
            var destinos = db.EmpresaSinc.Where(it => idsD.Contains(it.IdEmpresaSinc));
            foreach (var dest in destinos.ToList())
            {
                // Same pattern as origins, keyed on the destination company id.
                var qDest = query.Where(it => it.IdEmpresaSincDestino == dest.IdEmpresaSinc).Count();

                filtros.Add(new ChaveValorDado
                {
                    quant = qDest,
                    quantVisivel = true,
                    id = i,
                    idInfo = dest.IdEmpresaSinc,
                    chave = gDestino,
                    valor = dest.Descricao
                });
                i++;
            }

            string gO = "Situação";

            // Situations follow the same pattern, with idInfo holding the situation id.
            var ids = query.Select(it => it.IdSituacoesItens).Distinct();
            var gos = db.SituacoesItens.Where(it => ids.Contains(it.IdSituacoesItens));
            foreach (var rf in gos.ToList())
            {
                var q = query.Where(it => it.IdSituacoesItens == rf.IdSituacoesItens).Count();

                filtros.Add(new ChaveValorDado
                {
                    quant = q,
                    quantVisivel = true,
                    id = i,
                    idInfo = rf.IdSituacoesItens,
                    chave = gO,
                    valor = rf.Descricao
                });
                i++;
            }

            return filtros;
        }

        /// <summary>
        /// The four sort options have fixed ids 0–3, and filtrar starts empty. An empty input still
        /// gives a non-null, empty listaItens.
        /// </summary>
        public static ListaModelBase GetTransferencias(List<Transferencias> query, DadosContext db)
        {
            var lista = new ListaModelBase();
            lista.organizar = new List<ChaveValorDado>();
            lista.organizar.Add(new ChaveValorDado { id = 0, valor = "Data decrescente" });
            lista.organizar.Add(new ChaveValorDado { id = 1, valor = "Data crescente" });
            lista.organizar.Add(new ChaveValorDado { id = 2, valor = "Valor crescente" });
            lista.organizar.Add(new ChaveValorDado { id = 3, valor = "Valor decrescente" });
            lista.filtrar = new List<ChaveValorDado>();
            var itens = new List<DorsaTix.MyModels.Trransf.TransferenciaDado>();

            if (query.Any())
            {
                foreach (var it in query)
                {
                    var opD = new DorsaTix.MyModels.Trransf.TransferenciaDado
                    {
                        id = it.IdTransferencias,
                        dataAbertura = it.DataAbertura,
                        dataFechamento = it.DataFechamento,
                        total = it.Total.GetValueOrDefault(),
                        custo = it.TotalCusto.GetValueOrDefault(),
                        obs = it.Observacao,
                        finalizada = it.Finalizada
                    };

                    opD.situacao = it.IdSituacoesItensNavigation.Descricao;
                    opD.corSituacao = it.IdSituacoesItensNavigation.CorFonte;

                    // If a transfer has no origin or destination record, origem or destino keeps
                    // the value TransferenciaDado gives it on construction.
                    if (it.IdEmpresaSincOrigemNavigation != null)
                    {
                        opD.origem = it.IdEmpresaSincOrigemNavigation.Descricao;
                    }
                    if (it.IdEmpresaSincDestinoNavigation != null)
                    {
                        opD.destino = it.IdEmpresaSincDestinoNavigation.Descricao;
                    }

                    itens.Add(opD);
                }
            }

            lista.listaItens = itens;
            return lista;
        }
    }
}
