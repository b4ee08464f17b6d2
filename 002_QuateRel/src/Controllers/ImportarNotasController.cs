/*
 * Serves a paged search over imported invoices. A base query from NotasImportadasLib is narrowed
 * by the selected filter chips. That filtered query is then used three times: to rebuild the
 * filter list shown on screen, to count matches, and, after sorting and paging, to build the
 * result. The filters and totals ride back on the result object, so the client can redraw its
 * chips and record count alongside the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels;
using QuateRel.Models;
using DorsaTix.MyModels.CadCli;
using QuateRel.Lib.Helpers;
using DorsaTix.MyModels.NotasImportadas;
using QuateRel.Lib.NotasImportadas;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class ImportarNotasController : Controller 
    {
		private readonly DadosContext db;
        public ImportarNotasController(DadosContext _db)
        {
            db = _db;
        }

		[HttpPost("GetNotasImportadasByBusca")]
		public ListaModelBase GetNotasImportadasByBusca(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody] List<ChaveValorDado> listaFiltros, int take = 50)
		{
			var query = NotasImportadasLib.GetNotasImportadasByBusca(tipoBusca, valor,idECF, this.db);
			// Filters apply only when at least one chip is selected. Otherwise the base search
			// result is used unchanged.
			if (listaFiltros.Any (it => it.sel)) {
				///Separar por grupo
				if (listaFiltros.Any (it => it.chave == "Situação")) {
					List<int> listaIds = listaFiltros
						.Where (it => it.chave == "Situação" && it.sel)
						.Select (it => it.idInfo)
						.Distinct().ToList ();
					
					// Situação id 1 keeps Ok notes and id 2 keeps not-Ok ones. When both or
					// neither are selected, no condition is added, so selecting both means all
					// notes.
					if (listaIds.Any (it => it == 1) && !listaIds.Any (it => it == 2)) {
						///Ok critica
						query = query.Where (it =>it.Ok ==  true);
					}
					if (listaIds.Any (it => it == 2) && !listaIds.Any (it => it == 1)) {
						///Ok critica
						query = query.Where (it =>it.Ok == false);
					}				
				}
                if (listaFiltros.Any(it => it.sel && it.chave == "Emitente"))
                {
                    List<int> listaIds = listaFiltros
                        .Where(it => it.sel && it.chave == "Emitente")
                        .Select(it => it.idInfo)
                        .Distinct().ToList();

                    // Emitente id 0 stands for notes without an issuer, so notes with a null
                    // issuer are kept as well. The ?? 0 makes a null issuer compare as 0 inside
                    // Contains.
                    if (listaIds.Any(it => it == 0))
                    {
                        /// Emitente não
                        query = query.Where(it => listaIds.Contains(it.IdNfeNavigation.IdPessoaEmitente ?? 0) || it.IdNfeNavigation.IdPessoaEmitente == null);
                    }
                    else
                    {
                        // Without id 0 in the list, notes with no issuer are dropped, since their
                        // 0 never matches.
                        query = query.Where(it => listaIds.Contains(it.IdNfeNavigation.IdPessoaEmitente ?? 0));
                    }
                }
                if (listaFiltros.Any(it => it.sel && it.chave == "Natureza Operação"))
                {
                    // Natureza Operação chips match on their text value rather than idInfo,
                    // compared against the note's operation description.
                    List<string> listaIds = listaFiltros
                        .Where(it => it.sel && it.chave == "Natureza Operação")
                        .Select(it => it.valor)
                        .Distinct().ToList();

                    
                        query = query.Where(it => listaIds.Contains(it.IdNfeNavigation.DescricaoNatureza));
                }
			}
			/// #########################################################################################################

			/// Lista De Filtros para apresentar na Tela ##############################

			var queryFiltros = NotasImportadasLib.GetFiltrosNotasImportadas (query, true, this.db);
			// The chips returned to the screen come from the already filtered query, combined with
			// the submitted list by Util.UnificarFiltros.
			listaFiltros = Util.UnificarFiltros (queryFiltros, listaFiltros);

			/// ########################################################################################

			///    Aqui Entrar com a Query na lista de Totais
			List<ChaveValorDado> listaTotais = new List<ChaveValorDado> ();
			// This count runs before paging, so Registros is the full match count rather than the
			// page size. The n0 format adds group separators in the current culture.
			int total = query.Count ();
			listaTotais.Add (new ChaveValorDado (){ chave = "Registros", valor = total.ToString ("n0"), total = (decimal)total, corFonte = "Black"});


			// skip is a page number: with skip 2 and take 50, rows 100 to 149 are returned. Orders
			// 0 and 1 sort by date, newest and oldest first. Orders 2 and 3 sort by note total,
			// ascending and descending.
			if (orderby == 0) {

				query = query.OrderByDescending (it => it.Data).Skip (skip * take).Take (take);

			} else if (orderby == 1) {

				query = query.OrderBy (it => it.Data).Skip (skip * take).Take (take);

			} else if (orderby == 2) {

				query = query.OrderBy (it => it.IdNfeNavigation.TotalNota).Skip (skip * take).Take (take);

			} else if (orderby == 3) {

				query = query.OrderByDescending (it => it.IdNfeNavigation.TotalNota).Skip (skip * take).Take (take);

			} 



			// The paged query runs here, and NotasImportadasLib maps the rows into the
			// ListaModelBase that carries the filters and totals back.
			var result = NotasImportadasLib.GetNotasImportadas(query.ToList(), this.db);
            result.filtrar = listaFiltros;
			result.totais = listaTotais;
			return result;
		}
    }
}
