/*
 * Turns stored import records for electronic invoices (NF-e) into list models for display, with
 * fixed filter and sort options. The query from GetNotasImportadasByBusca can be materialized into
 * the list that GetNotasImportadas takes. GetNotasImportadas maps each record and reads the linked
 * invoice from the same DadosContext. GetFiltrosNotasImportadas builds the situation filter
 * entries separately.
 */
using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels;
using DorsaTix.MyModels.NotasImportadas;
using QuateRel.Models;
using System.Collections.Generic;
using System.Linq;

namespace QuateRel.Lib.NotasImportadas
{
    public class NotasImportadasLib
    {

        /// <summary>
        /// Returns the context's Nfeimportadas set as a query that has not run yet, so callers can
        /// add operators before it reaches the database.
        /// </summary>
        public static IQueryable<Nfeimportadas> GetNotasImportadasByBusca(int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<Nfeimportadas> query = null;
            query = db.Nfeimportadas;
            return query;
        }

        /// <summary>
        /// Builds three fixed "Situação" entries: ids 1 to 3 pair with idInfo 0 ("TODAS"), 1 ("COM
        /// SUCESSO") and 2 ("COM ERRO"), all blue, with counts hidden.
        /// </summary>
        public static List<ChaveValorDado> GetFiltrosNotasImportadas(IQueryable<Nfeimportadas> query, bool comPeriodo, DadosContext db)
        {
            List<ChaveValorDado> filtrosAplicados = new List<ChaveValorDado>();
            int id = 1;
            filtrosAplicados.Add(new ChaveValorDado() { quant = 0, quantVisivel = false, id = id, idInfo = 0, chave = "Situação", valor = "TODAS", corFonte = "Blue", totVisivel = true });
            id++;
            filtrosAplicados.Add(new ChaveValorDado() { quant = 0, quantVisivel = false, id = id, idInfo = 1, chave = "Situação", valor = "COM SUCESSO", corFonte = "Blue", totVisivel = true });
            id++;
            filtrosAplicados.Add(new ChaveValorDado() { quant = 0, quantVisivel = false, id = id, idInfo = 2, chave = "Situação", valor = "COM ERRO", corFonte = "Blue", totVisivel = true });
            id++;
            return filtrosAplicados;
        }

        /// <summary>
        /// Maps each record to a NotasImportadasDado and fills the invoice fields from its linked
        /// Nfe row. The result carries four sort options and an empty filter list.
        /// </summary>
        public static ListaModelBase GetNotasImportadas(List<Nfeimportadas> query, DadosContext db)
        {
            ListaModelBase listaRetorno = new ListaModelBase();
            listaRetorno.organizar = new List<ChaveValorDado>();
            listaRetorno.filtrar = new List<ChaveValorDado>();
            List<NotasImportadasDado> lista = new List<NotasImportadasDado>();
            // An empty input skips the mapping, but the sort options are still added below, so the
            // caller always gets a usable model.
            if (query.Any())
            {
                int id = 1;                
                {
                    foreach (Nfeimportadas item in query)
                    {
                        NotasImportadasDado notaImportadaDado = new NotasImportadasDado()
                        {
                            id = item.IdNfeimportadas,
                            idNfe = item.IdNfe ?? 0,
                            dataImportacao = item.Data,
                            resultado = item.Resultado,
                            corFonte = item.CorFonte,
                        };
                        // A null Ok is treated the same as false, so ok is never left unset.
                        if (item.Ok != null)
                        {
                            if (item.Ok == true)
                            {
                                notaImportadaDado.ok = true;
                            }
                            else
                            {
                                notaImportadaDado.ok = false;
                            }
                        }
                        else
                        {
                            notaImportadaDado.ok = false;
                        }

                        // Records without IdNfe keep idNfe 0 and leave every invoice field at its
                        // default.
                        if (item.IdNfe.HasValue)
                        {
                            // Runs one query per record that has a linked invoice, projecting only
                            // the needed columns plus the issuer's name and state code.
                            IQueryable<Nfe> queryNfe = db.Nfe.Include(it => it.IdPessoaEmitenteNavigation)
                                .Where(it => it.IdNfe == item.IdNfe.Value);
                            var nfe = queryNfe.Select(it => new { it.DataEmissao, it.TotalNota, it.Finalizada, it.Numero, it.ChaveAcesso, it.IdPessoaEmitenteNavigation.Nome, it.IdPessoaEmitenteNavigation.CodigoUf }).FirstOrDefault();

                            notaImportadaDado.dataEmissao = nfe.DataEmissao;
                            notaImportadaDado.total = nfe.TotalNota;
                            notaImportadaDado.finalizada = nfe.Finalizada;
                            // The format pads to nine digits, so number 1234 becomes "000001234".
                            notaImportadaDado.numero = nfe.Numero.ToString("000000000");
                            notaImportadaDado.chave = nfe.ChaveAcesso;
                            notaImportadaDado.emitente = nfe.Nome;
                            notaImportadaDado.ufEmitente = nfe.CodigoUf;
                        }

                        lista.Add(notaImportadaDado);                        
                    }
                }
            }
            // Sort ids 0 to 3 are the values that identify the chosen ordering: date descending,
            // date ascending, value ascending, value descending.
            listaRetorno.organizar.Add(new ChaveValorDado() { id = 0, valor = "Data decrescente" });
            listaRetorno.organizar.Add(new ChaveValorDado() { id = 1, valor = "Data crescente" });
            listaRetorno.organizar.Add(new ChaveValorDado() { id = 2, valor = "Valor crescente" });
            listaRetorno.organizar.Add(new ChaveValorDado() { id = 3, valor = "Valor decrescente" });
            listaRetorno.listaItens = lista;
            return listaRetorno;
        }

    }
}
