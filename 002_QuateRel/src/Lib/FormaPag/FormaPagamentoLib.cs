/*
 * Builds per-payment-method totals for one ECF and shapes them for a list screen. It counts sales
 * payments and cash movements with IdSituacoesItens 1 that are not yet linked to a
 * MaloteCuponsFiscais. GetTotaisFormaPagamentoByCaixa first asks GetFormaPagamentoUltimasVendas
 * which payment methods to report. It then produces an opening cash row, one row per non-TEF
 * method, card rows grouped by Sitef modality or TEF-dial institution, and adjustments from
 * non-cash movements. GetTotFormaPagamento takes that list and adds an icon, a font colour and
 * sort options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels;
using QuateRel.Models;

namespace QuateRel.Lib.FormaPag
{
    /// <summary>
    /// Stateless helpers: every method is static and works only on the DadosContext and the
    /// arguments it receives.
    /// </summary>
    public class FormaPagamentoLib
    {
        /// <summary>
        /// Rows are built in a fixed order: cash, per-method sales, card groups, then movement
        /// adjustments. Later steps look up rows made by earlier ones. The cash row uses idInfo 0
        /// and totVisivel true. Other rows carry a payment method id, a Sitef modality number or an
        /// IdTefdial.
        /// </summary>
        public static List<ChaveValorDado> GetTotaisFormaPagamentoByCaixa(int idECF, DadosContext ObjectContext)
        {
            // This stays a deferred query, so each Where, Count and Sum on it below sends a new
            // query for this ECF's open sales. The Includes let the TEF loop read
            // IdTefdialNavigation and IdSitefNavigation.
            var listaPagamento = ObjectContext.PagamentosCupomFiscal
                .Include(it => it.IdTefdialNavigation).Include(it => it.IdSitefNavigation)
                .Where(it => it.IdCupomFiscalVendaNavigation.IdEcf == idECF
                             && it.IdCupomFiscalVendaNavigation.IdMaloteCuponsFiscais == null
                             && it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1);
            var listaImprimir = ObjectContext.PagamentosCupomFiscal
                .Where(it => it.IdCupomFiscalVendaNavigation.IdEcf == idECF
                             && it.IdCupomFiscalVendaNavigation.IdMaloteCuponsFiscais == null
                             && it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1)
                .Select(it => it.IdSitef).ToList();
            // Passing null asks for methods used by sales and movements not yet linked to a pouch.
            // A cash method is always in this set, so a cash sales row appears even with no cash
            // sales.
            var listaFp = FormaPagamentoLib.GetFormaPagamentoUltimasVendas(idECF, null, ObjectContext);
            var total = new List<ChaveValorDado>();

            // Every id flagged Dinheiro. These pick out cash movements, and movements with no
            // payment method also count as cash below.
            var formasPagamentoDinheiro = ObjectContext.FormaPagamento.Where(it => it.Dinheiro).Select(it => it.IdFormaPagamento).ToList();
            var totalInicialCaixa = new ChaveValorDado();
            totalInicialCaixa.chave = "TOTAL DINHEIRO MOVIMENTADO";
            totalInicialCaixa.idInfo = 0;
            var totalFinal = 0.0m;

            // This holds movements whose Suprimento flag is false, and its sum is the amount
            // subtracted when the opening figure is computed.
            var movSuprimento = ObjectContext.MaloteMovimentos.Where(it => it.IdEcf == idECF &&
                it.IdSituacoesItens == 1 &&
                it.IdMaloteCuponsFiscais == null &&
                !it.Suprimento &&
                (formasPagamentoDinheiro.Contains(it.IdFormaPagamento ?? 0) || !it.IdFormaPagamento.HasValue));
            var movSangria = ObjectContext.MaloteMovimentos.Where(it => it.IdEcf == idECF &&
                it.IdSituacoesItens == 1 &&
                it.IdMaloteCuponsFiscais == null &&
                it.Suprimento &&
                (formasPagamentoDinheiro.Contains(it.IdFormaPagamento ?? 0) || !it.IdFormaPagamento.HasValue));
                
            // Any is checked first, so an ECF with no such movements gets 0.0m rather than a sum
            // over an empty set.
            var totalSuprimento = movSuprimento.Any() ? movSuprimento.Sum(it => it.Valor) : 0.0m;
            var totalSangria = movSangria.Any() ? movSangria.Sum(it => it.Valor) : 0.0m;
            var listaUltimoMalote = MaloteMov.MaloteMovimentosLib.GetUltimoMaloteCuponsFiscais(idECF, ObjectContext);
            var ultimoMaloteCf = new MaloteCuponsFiscais();
            if (listaUltimoMalote != null)
            {
                ultimoMaloteCf = listaUltimoMalote.FirstOrDefault();
            }
            // GetTotFormaPagamento paints rows with totVisivel in purple, which here marks the
            // opening cash row.
            totalInicialCaixa.totVisivel = true;
            // Opening cash is the last pouch's TrocoFica plus movements with Suprimento false,
            // minus those with Suprimento true. For example, change of 50, 200 moved in and 80
            // moved out gives 170. If there is no earlier pouch, the default MaloteCuponsFiscais
            // leaves TrocoFica 0.
            totalFinal = totalInicialCaixa.total = totalFinal + totalSangria + ultimoMaloteCf.TrocoFica - totalSuprimento;
            total.Add(totalInicialCaixa);

            // These are running totals per Sitef modality and per TEF-dial institution.
            // totaisCartao collects the card rows built from them.
            var listaSitef = new List<Sitef>();
            var listaTefDial = new List<Tefdial>();
            var totaisCartao = new List<ChaveValorDado>();

            // ToList runs the method query once. Each method then takes one of two paths:
            // TEF-configured methods feed the card groups, and the others get their own row.
            foreach (var item in listaFp.ToList())
            {
                if (item.IdConfigTefNavigation != null)
                {
                    // Payments of this method within the open-sales query; every pass through this
                    // line queries the database again.
                    var listaTef = listaPagamento.Where(it => it.IdFormaPagamento == item.IdFormaPagamento);
                    foreach (var itemTef in listaTef.ToList())
                    {
                        // Tipo 1 routes the payment to TEF-dial grouping by Instituicao, and any
                        // other Tipo to Sitef grouping by ModalidadePagamento. A payment whose
                        // matching navigation is null adds nothing.
                        if (item.IdConfigTefNavigation.Tipo == 1)
                        {

                            if (itemTef.IdTefdialNavigation != null)
                            {

                                // The first Tefdial object seen for an institution becomes the
                                // running total, and later ones add their Valor into it. For
                                // example, payments of 40 and 60 at one institution leave one
                                // entry of 100. That object is the loaded entity, so its Valor is
                                // changed in place.
                                if (listaTefDial.Where(it => it.Instituicao == itemTef.IdTefdialNavigation.Instituicao).Count() > 0)
                                {
                                    listaTefDial.Where(it => it.Instituicao ==
                                                            itemTef.IdTefdialNavigation.Instituicao).FirstOrDefault().Valor += itemTef.IdTefdialNavigation.Valor;
                                }
                                else
                                {
                                    listaTefDial.Add(itemTef.IdTefdialNavigation);
                                }
                            }
                        }
                        else
                        {
                            if (itemTef.IdSitefNavigation != null)
                            {
                                // Same grouping for Sitef, keyed by ModalidadePagamento, with the
                                // first entity seen per modality holding the accumulated Valor.
                                if (listaSitef.Where(it => it.ModalidadePagamento == itemTef.IdSitefNavigation.ModalidadePagamento).Count() > 0)
                                {
                                    listaSitef.Where(it => it.ModalidadePagamento ==
                                                        itemTef.IdSitefNavigation.ModalidadePagamento).FirstOrDefault().Valor += itemTef.IdSitefNavigation.Valor;
                                }
                                else
                                {
                                    listaSitef.Add(itemTef.IdSitefNavigation);
                                }
                            }
                        }
                    }
                    // TEF methods get no row of their own; their money shows only in the card rows
                    // built after this loop.
                    continue;
                }
                // Sum of ValorPago for this method, staying 0 when it has no payments in the open
                // sales.
                var valorFP = 0.0m;
                var listaPC = listaPagamento.Where(it => it.IdFormaPagamento == item.IdFormaPagamento);
                if (listaPC != null && listaPC.Count() > 0)
                {
                    valorFP = listaPC.Sum(it => it.ValorPago);
                }
                // Cash sales raise the opening cash row, and the method still gets its own row.
                // For example, an opening of 170 and 300 in cash sales make the cash row 470, next
                // to a method row of 300.
                if (item.Dinheiro)
                {
                    totalFinal += valorFP;
                    totalInicialCaixa.total = totalFinal;
                }
                total.Add(new ChaveValorDado() { chave = item.Descricao, total = valorFP, idInfo = item.IdFormaPagamento });
            }
            // One row per Sitef modality. chave is the TipoCartao description, or the raw
            // TipoCartao value when no TipoCartao row matches. valor is the modality description,
            // with the same fallback.
            foreach (var itemListaSitef in listaSitef.ToList())
            {
                var nomeTipoCartao = "";
                var nomeModalidade = "";
                // Each description lookup runs its query twice, once to test for a match and once
                // to read Descricao.
                if (ObjectContext.TipoCartao.Where(it => it.IdTipoCartao == itemListaSitef.TipoCartao).FirstOrDefault() != null)
                {
                    nomeTipoCartao = ObjectContext.TipoCartao.Where(it => it.IdTipoCartao == itemListaSitef.TipoCartao).FirstOrDefault().Descricao;

                }
                else
                {
                    nomeTipoCartao = itemListaSitef.TipoCartao;
                }


                if (ObjectContext.ModalidadePagamento.Where(it => it.IdModalidadePagamento == itemListaSitef.ModalidadePagamento).FirstOrDefault() != null)
                {
                    nomeModalidade = ObjectContext.ModalidadePagamento.Where(it => it.IdModalidadePagamento == itemListaSitef.ModalidadePagamento).FirstOrDefault().Descricao;
                }
                else
                {
                    nomeModalidade = itemListaSitef.ModalidadePagamento;
                }
                // idInfo parses ModalidadePagamento with Convert.ToInt16, so a modality text that
                // is not a 16-bit number throws instead of producing a row.
                var chavaValorItem = new ChaveValorDado()
                {
                    chave = nomeTipoCartao,
                    valor = nomeModalidade,
                    total = itemListaSitef.Valor,
                    idInfo = Convert.ToInt16(itemListaSitef.ModalidadePagamento)
                };
                // Card rows go into both lists. Membership in totaisCartao is what keeps them out
                // of the idInfo matching in the movement adjustments.
                if (!total.Contains(chavaValorItem))
                {
                    total.Add(chavaValorItem);
                    totaisCartao.Add(chavaValorItem);
                }
            }
            // One row per TEF-dial institution. chave is Instituicao, and valor is the Transacao
            // description or the raw TipoTransacao. idInfo is the IdTefdial of the entity that
            // holds the group total.
            foreach (var itemListaTefDial in listaTefDial.ToList())
            {
                var nomeTransacao = "";
                if (ObjectContext.Transacao.Where(it => it.IdTransacao == itemListaTefDial.TipoTransacao).FirstOrDefault() != null)
                {
                    nomeTransacao = ObjectContext.Transacao.Where(it => it.IdTransacao == itemListaTefDial.TipoTransacao).FirstOrDefault().Descricao;

                }
                else
                {
                    nomeTransacao = itemListaTefDial.TipoTransacao;
                }
                var chavaValorItem = new ChaveValorDado()
                {
                    chave = itemListaTefDial.Instituicao,
                    valor = nomeTransacao,
                    total = itemListaTefDial.Valor,
                    idInfo = itemListaTefDial.IdTefdial
                };
                if (!total.Contains(chavaValorItem))
                {
                    total.Add(chavaValorItem);
                    totaisCartao.Add(chavaValorItem);
                }
            }
            // Non-cash movements with Suprimento true, added to their method's row. Cash movements
            // were already counted in the opening figure, and movements without a payment method
            // are left out.
            var movListaSoSuprimentoComTef = ObjectContext.MaloteMovimentos.Include(it => it.IdFormaPagamentoNavigation).Where(it => it.IdEcf == idECF &&
                it.IdSituacoesItens == 1 &&
                it.IdMaloteCuponsFiscais == null &&
                it.Suprimento &&
                it.IdFormaPagamentoNavigation != null && !it.IdFormaPagamentoNavigation.Dinheiro);
            if (movListaSoSuprimentoComTef.Any())
            {
                // Distinct method ids, so each method's movements are summed and applied once.
                var idsFpSoSup = movListaSoSuprimentoComTef.Select(it => it.IdFormaPagamento).Distinct();
                foreach (var item in idsFpSoSup.ToList())
                {
                    var valoritem = 0.0m;
                    var movItem = movListaSoSuprimentoComTef.Where(it => it.IdFormaPagamento == item);
                    if (movItem != null && movItem.Any())
                    {
                        valoritem = movItem.Sum(it => it.Valor);
                    }
                    // The row is matched by idInfo, skipping card-group rows whose modality number
                    // or IdTefdial could equal this payment method id.
                    var totalJaContem = total.FirstOrDefault(it => it.idInfo == item && !totaisCartao.Contains(it));
                    if (totalJaContem != null)
                    {
                        // If the adjusted total lands exactly on 0, the row is removed rather than
                        // shown empty.
                        totalJaContem.total += valoritem;
                        if (totalJaContem.total == 0)
                        {
                            total.Remove(totalJaContem);
                        }
                    }
                    else
                    {
                        // When no non-card row exists for this method, a new one is built from the
                        // FormaPagamento description with the summed value.
                        var fpMov = ObjectContext.FormaPagamento.FirstOrDefault(it => it.IdFormaPagamento == item);
                        var chaveValorItem = new ChaveValorDado()
                        {
                            chave = fpMov.Descricao,
                            total = valoritem,
                            idInfo = fpMov.IdFormaPagamento
                        };
                        total.Add(chaveValorItem);
                    }
                }
            }
            // Non-cash movements with Suprimento false, subtracted from their method's row with
            // the same matching rules as the block above.
            var movListaSoSangriaComTef = ObjectContext.MaloteMovimentos.Include(it => it.IdFormaPagamentoNavigation).Where(it => it.IdEcf == idECF &&
                it.IdSituacoesItens == 1 &&
        it.IdMaloteCuponsFiscais == null &&
        !it.Suprimento &&
        it.IdFormaPagamentoNavigation != null && !it.IdFormaPagamentoNavigation.Dinheiro);
            if (movListaSoSangriaComTef.Any())
            {
                var idsFpSoSan = movListaSoSangriaComTef.Select(it => it.IdFormaPagamento).Distinct();
               
                foreach (var item in idsFpSoSan.ToList())
                {
                    var valoritem = 0.0m;
                    var movItem = movListaSoSangriaComTef.Where(it => it.IdFormaPagamento == item);
                    if (movItem != null && movItem.Any())
                    {
                        valoritem = movItem.Sum(it => it.Valor);

                    }
                    var totalJaContem = total.FirstOrDefault(it => it.idInfo == item && !totaisCartao.Contains(it));
                    if (totalJaContem != null)
                    {
                        // For example, a row of 100 with 100 of these movements reaches 0 and is
                        // removed; with 30 it stays at 70.
                        totalJaContem.total -= valoritem;
                        if (totalJaContem.total == 0)
                        {
                            total.Remove(totalJaContem);
                        }
                    }
                    else
                    {
                        var fpMov = ObjectContext.FormaPagamento.FirstOrDefault(it => it.IdFormaPagamento == item);
                        // Without an existing row the method appears negative; for example, 30 of
                        // such movements give a row of -30.
                        var chaveValorItem = new ChaveValorDado()
                        {
                            chave = fpMov.Descricao,
                            total = valoritem * -1,
                            idInfo = fpMov.IdFormaPagamento
                        };
                        total.Add(chaveValorItem);
                    }
                }
            }
            // OrderBy is stable, so rows sharing an idInfo keep the order they were added in. The
            // cash row, with idInfo 0, sorts ahead of positive ids.
            return total.OrderBy(t => t.idInfo).ToList();
        }

        /// <summary>
        /// Returns a deferred FormaPagamento query limited to payment method ids from two sources
        /// for this ECF with IdSituacoesItens 1. The first is sales payments with CreditoDevolucao
        /// false; the second is movements. Both are either unlinked (idMaloteCupomFiscal null) or
        /// linked to the given id. The first method flagged Dinheiro is always added.
        /// </summary>
        public static IQueryable<FormaPagamento> GetFormaPagamentoUltimasVendas(int idECF, int? idMaloteCupomFiscal, DadosContext ObjectContext)
        {
            IQueryable<PagamentosCupomFiscal> pagamentoFormaPagamento = null;
            // Null selects the open period, where IdMaloteCuponsFiscais is null. A value selects
            // the sales linked to that MaloteCuponsFiscais.
            if (!idMaloteCupomFiscal.HasValue)
            {
                pagamentoFormaPagamento = ObjectContext.PagamentosCupomFiscal.Include(it => it.IdConfigTefNavigation)
                .Where(it => it.IdCupomFiscalVendaNavigation.IdEcf == idECF
                    && it.IdCupomFiscalVendaNavigation.IdMaloteCuponsFiscais == null
                    && it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1
                    && it.CreditoDevolucao == false);
            }
            else
            {
                pagamentoFormaPagamento = ObjectContext.PagamentosCupomFiscal.Include(it => it.IdConfigTefNavigation)
                .Where(it => it.IdCupomFiscalVendaNavigation.IdEcf == idECF
                    && it.IdCupomFiscalVendaNavigation.IdMaloteCuponsFiscais == idMaloteCupomFiscal
                    && it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1
                    && it.CreditoDevolucao == false);
            }
            var listaFP = new List<int>();
            // Enumerating runs the query and loads every matching payment row, and the Contains
            // check keeps each id once.
            foreach (var item in pagamentoFormaPagamento)
            {
                if (!listaFP.Contains(item.IdFormaPagamento))
                {
                    listaFP.Add(item.IdFormaPagamento);
                }
            }
            IQueryable<MaloteMovimentos> listaMalote = null;
            if (!idMaloteCupomFiscal.HasValue)
            {
                listaMalote = ObjectContext.MaloteMovimentos
                    .Where(it => it.IdEcf == idECF
                        && it.IdMaloteCuponsFiscais == null
                        && it.IdSituacoesItens == 1);
            }
            else
            {
                listaMalote = ObjectContext.MaloteMovimentos
                    .Where(it => it.IdEcf == idECF
                        && it.IdMaloteCuponsFiscais == idMaloteCupomFiscal
                        && it.IdSituacoesItens == 1);
            }
            // Movements without a payment method add nothing to the id list.
            foreach (var item in listaMalote.Where(it => it.IdFormaPagamento.HasValue))
            {
                if (!listaFP.Contains(item.IdFormaPagamento.Value))
                {
                    listaFP.Add(item.IdFormaPagamento.Value);
                }
            }
            // Only the first method flagged Dinheiro is forced in, so it is listed even when there
            // is no cash activity.
            var formaPagamentoDinheiro = ObjectContext.FormaPagamento.FirstOrDefault(it => it.Dinheiro == true);
            if (!listaFP.Contains(formaPagamentoDinheiro.IdFormaPagamento))
            {
                listaFP.Add(formaPagamentoDinheiro.IdFormaPagamento);
            }
            // listaFP is captured by the filter, so the query only runs when the caller enumerates
            // the result, for example with ToList.
            return ObjectContext.FormaPagamento.Where(it => listaFP.Contains(it.IdFormaPagamento));
        }

        /// <summary>
        /// Prepares totals for a list view. Each row gets the calc.png icon and a font colour:
        /// purple for rows with totVisivel and black otherwise. The returned rows are the same
        /// objects passed in, changed in place.
        /// </summary>
        public static ListaModelBase GetTotFormaPagamento(List<ChaveValorDado> query, DadosContext db)
        {

            ListaModelBase listaRet = new ListaModelBase();
            listaRet.organizar = new List<ChaveValorDado>();
            listaRet.filtrar = new List<ChaveValorDado>();
            var listaRetorno = new List<ChaveValorDado>();
            // An empty query yields an empty listaItens, while the sort options are still filled.
            if (query.Any())
            {
                foreach (var item in query)
                {
                    item.img = "calc.png";
                    if (item.totVisivel)
                    {
                        item.corFonte = "Purple";
                    }
                    else
                    {
                        item.corFonte = "Black";
                    }
                    listaRetorno.Add(item);
                }
            }
            // Sort choices with ids 0 to 3: by name ascending, name descending, value ascending
            // and value descending.
            listaRet.organizar.Add(new ChaveValorDado() { id = 0, valor = "Nome crescente" });
            listaRet.organizar.Add(new ChaveValorDado() { id = 1, valor = "Nome decrescente" });
            listaRet.organizar.Add(new ChaveValorDado() { id = 2, valor = "Valor crescente" });
            listaRet.organizar.Add(new ChaveValorDado() { id = 3, valor = "Valor decrescente" });
            listaRet.listaItens = listaRetorno;

            return listaRet;
        }
    }
}
