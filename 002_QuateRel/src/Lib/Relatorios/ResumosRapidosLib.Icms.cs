/*
 * Appends to listaListaDado one ListaDado per product type under each distinct ICMS rate, then
 * under each ECF tax situation code other than "00". Each entry carries the summed net value of
 * the period's items as currency text. Both passes reuse the same filtered item query and take
 * consecutive ids from idDado. The returned counter is the next free id, so a caller can add
 * further sections after it.
 */
using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels.ListaDado;
using QuateRel.Models;
using System.Collections.Generic;
using System.Linq;

namespace QuateRel.Lib.Relatorios
{
	public partial class ResumosRapidosLib
	{
		#region Métodos impostos

		/// <summary>
		/// Returns idDado advanced by the number of entries added; for example, starting at 10 and
		/// adding three rows returns 13.
		/// </summary>
		private static int TotalVendidoByICMS(
			DadosContext ObjectContext,
			List<ListaDado> listaListaDado,
			System.DateTime dInicio,
			System.DateTime dFim,
			int idDado)
		{
			// The query is deferred, so each later use runs it again against the database. It
			// keeps items in situation 1 whose coupon is in situation 1 or 200 and whose emission
			// start lies between dInicio and dFim, both ends included.
			var itensPeriodo =
				from it in ObjectContext.ItensCupomFiscal.Include(x => x.IdTipoProdutoNavigation)
				where
				(it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1 ||
				it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 200) &&
				it.IdSituacoesItens == 1
				where it.IdCupomFiscalVendaNavigation.DataInicioEmissao >= dInicio &&
				it.IdCupomFiscalVendaNavigation.DataInicioEmissao <= dFim
				select it;

			// ICMS....
			foreach (var item in
				(from it in itensPeriodo
				 select it.Aliquota).Distinct().ToList())
			{
				// Items with a null rate are left out of this first pass.
				if (item != null)
				{
					foreach (var itemAliqDist in
					(from it in itensPeriodo
					 where it.Aliquota == item
					 select it.IdTipoProduto).Distinct().ToList())
					{
						ListaDado ld = new ListaDado();
						ld.Id = idDado;
						idDado++;
						ld.Descricao = item.ToString() + " %";
						ld.Descricao2 = "0";

						if ((from it in itensPeriodo
							 where it.Aliquota == item
							 select it).Count() > 0)
						{
							// The "c2" format follows the current culture's currency symbol and
							// separators.
							ld.Descricao2 = (from it in itensPeriodo
											 where (it.Aliquota == item && it.IdTipoProduto == itemAliqDist)
											 select it.ValorTotalLiquido).Sum().ToString("c2");
						}

						string descrItem = "";
						// If the product type is not found, the label is empty, giving for example
						// " (18)".
						if ((from it in ObjectContext.TipoProduto
							 where it.IdTipoProduto == itemAliqDist
							 select it).Count() > 0)
						{
							descrItem = (from it in ObjectContext.TipoProduto
										 where it.IdTipoProduto == itemAliqDist
										 select it).First().Descricao;
						}

						ld.Descricao = descrItem + " (" + item.ToString() + ")";

						listaListaDado.Add(ld);
					}
				}
			}

			var situacoes =
				from it in ObjectContext.SituacaoTributariaEcf
				where it.CodigoSituacaoTributariaEcf != "00"
				select it;

			// This pass matches on the item's text rate code, not on the numeric rate.
			foreach (var item in situacoes.ToList())
			{
				foreach (var itemTiposDistintos in
					(from it in itensPeriodo
					 where it.AliquotaStr == item.CodigoSituacaoTributariaEcf
					 select it.IdTipoProduto).Distinct().ToList())
				{
					ListaDado ld = new ListaDado();
					ld.Id = idDado;
					idDado++;

					string descrItem = "";
					if ((from it in ObjectContext.TipoProduto
						 where it.IdTipoProduto == itemTiposDistintos
						 select it).Count() > 0)
					{
						descrItem = (from it in ObjectContext.TipoProduto
									 where it.IdTipoProduto == itemTiposDistintos
									 select it).First().Descricao;
					}

					ld.Descricao = descrItem + " (" + item.CodigoSituacaoTributariaEcf + ")";
					ld.Descricao2 = "0";

					if ((from it in itensPeriodo
						 where it.AliquotaStr == item.CodigoSituacaoTributariaEcf
						 select it).Count() > 0)
					{
						ld.Descricao2 = (from it in itensPeriodo
										 where (it.AliquotaStr == item.CodigoSituacaoTributariaEcf && it.IdTipoProduto == itemTiposDistintos)
										 select it.ValorTotalLiquido).Sum().ToString("c2");
					}

					listaListaDado.Add(ld);
				}
			}
			return idDado;
		}


		#endregion
	}
}
