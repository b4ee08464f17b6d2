/*
 * Turns an open pre-sale (PreVendas) and a list of payments into a saved sale receipt
 * (CupomFiscalVenda) with items and payments, cancels receipts it supersedes, adjusts stock
 * through EstoqueLib, and builds report lists from receipts or receipt items already loaded.
 * GerarVendaByPreVenda finds the pre-sale by reference, refreshes its totals with
 * AtualizarTotalPreVenda, copies it into a new receipt and attaches payments. It then hands the
 * receipt to FinalizarVenda, which normalizes, deduplicates and persists it, and only after that
 * is printing attempted. Every method works on the DadosContext it is given, but FinalizarVenda
 * also opens further contexts through ContextUtil.GetContext and saves them on their own, so those
 * writes commit independently of the caller's context. The report builders share one shape: group,
 * sum value, quantity and cost, derive margin and average, and return a ListaModelBase with its
 * sort choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.EntityFrameworkCore;
using DorsaTix;
using DorsaTix.MyModels.ListaDado;
using DorsaTix.MyModels;
using DorsaTix.MyModels.Pessoa;
using QuateRel.Models;
using QuateRel.Lib.CupomVenda;
using QuateRel.Lib.Helpers;
using QuateRel.Lib.PreVendas;
using DorsaTix.Helpers;
using DorsaTix.MyModels.CupomVenda;
using QuateRel.Lib.Estoque;
using QuateRel.Lib.ImpNaoFiscal;

namespace QuateRel.Lib.CupomVenda
{
    using PreVendas = QuateRel.Models.PreVendas;

    /// <summary>
    /// Holds no fields; all state lives in the contexts passed in or opened by the methods, so
    /// calls do not affect each other except through the database.
    /// </summary>
    public class CupomFiscalVendaLib
    {
        /// <summary>
        /// Builds a deferred query over the receipts with the given Idu; nothing runs against the
        /// database until the caller enumerates it, and FirstOrDefault on it yields null when no
        /// receipt matches. FinalizarVenda calls it on separately opened contexts, so the loaded
        /// receipt is tracked and saved by that context.
        /// </summary>
        public static IQueryable<CupomFiscalVenda> GetCupomFiscalVendaByIDU(string iduCupomFiscalVenda, DadosContext ObjectContext)
        {
            IQueryable<CupomFiscalVenda> query = ObjectContext.CupomFiscalVenda;

            query = query.Where(it => it.Idu == iduCupomFiscalVenda);

            return query;
        }

        /// <summary>
        /// Recomputes the pre-sale totals from its active items only, then applies the company's
        /// automatic surcharge or discount. Nothing is saved here, so the caller must call
        /// SaveChanges on the context that tracks the pre-sale, and ItensPreVenda must already be
        /// loaded. Example: active items 2 × 10.00 and 1 × 5.50 plus one cancelled item give
        /// Subtotal 25.50.
        /// </summary>
        public static void AtualizarTotalPreVenda(PreVendas _pre, DadosContext db)
        {
            var temp1 = _pre.ItensPreVenda.Where(i => i.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo).Sum(d => (d.Quantidade * d.ValorUnitario));
            _pre.Subtotal = Math.Round(temp1, 2);

            // Item taxes may be null; they count as zero, and the sum is rounded to two places
            // like the subtotal.
            var temp1t = _pre.ItensPreVenda.Where(i => i.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo).Sum(d => d.VTotTrib ?? 0m);
            _pre.VTotTrib = Math.Round(temp1t, 2);

            // The net total uses each item's own ValorTotalLiquido rather than Quantidade ×
            // ValorUnitario, then adds the pre-sale's stored Acrescimo and subtracts its stored
            // Desconto; it is computed again further down once those two may have changed.
            decimal temp = _pre.ItensPreVenda.Where(it => it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo).Sum(it => it.ValorTotalLiquido);

            _pre.ValorTotalLiquido = temp + _pre.Acrescimo - _pre.Desconto;

            // Only the first Empresas row drives the automatic rule; with no row, the totals above
            // stand and the stored surcharge and discount are kept.
            Empresas emp = db.Empresas.FirstOrDefault();
            if (emp != null)
            {
                // The automatic percentage applies only when it is positive, the pre-sale is not a
                // delivery and its reference, lowercased with null read as empty, does not contain
                // "viagem".
                if (!(_pre.NomeReferencia ?? "").ToLower().Contains("viagem") && (emp.AcreDescAutomatico > 0 && !_pre.Delivery))
                {
                    var subtt = _pre.ItensPreVenda.Where(i => i.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo).Sum(d => (d.Quantidade * d.ValorUnitario));
                    _pre.Subtotal = Math.Round(subtt, 2);

                    // TipoAcreDesc false turns the percentage into a discount, true into a
                    // surcharge; each branch sets only one of the two fields and leaves the other
                    // as stored. Example: Subtotal 25.50 and AcreDescAutomatico 10 give 25.50 × 10
                    // / 100 = 2.55.
                    if (!emp.TipoAcreDesc)
                    {
                        var _valor10 = Math.Round(_pre.Subtotal * emp.AcreDescAutomatico / 100, 2);
                        _pre.Desconto = _valor10;
                    }
                    else
                    {
                        decimal __2 = 0;
                        // Active items flagged NaoContabilizarNoAcrescimo are taken out of the
                        // surcharge base: their net totals are subtracted from the gross subtotal.
                        // Example: Subtotal 100.00, flagged items netting 30.00 and rate 10 give
                        // (100.00 − 30.00) × 10 / 100 = 7.00.
                        if (_pre.ItensPreVenda.Any(it => it.NaoContabilizarNoAcrescimo == true && it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo))
                        {
                            var soma_que_nao_tem_acre = _pre.ItensPreVenda.Where(it => it.NaoContabilizarNoAcrescimo == true && it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo).Sum(it => it.ValorTotalLiquido);

                            var val2 = (_pre.Subtotal - soma_que_nao_tem_acre);
                            __2 = Math.Round(val2 * emp.AcreDescAutomatico / 100, 2);

                            _pre.Acrescimo = __2;
                        }
                        else
                        {
                            // Without flagged items the whole subtotal is the base.
                            __2 = Math.Round(_pre.Subtotal * emp.AcreDescAutomatico / 100, 2);
                            _pre.Acrescimo = __2;
                        }
                    }

                    // Recomputed so the net total reflects the surcharge or discount just set:
                    // active items netting 100.00 with Acrescimo 7.00 and Desconto 0 give 107.00.
                    temp = _pre.ItensPreVenda.Where(it => it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo).Sum(it => it.ValorTotalLiquido);
                    _pre.ValorTotalLiquido = temp + _pre.Acrescimo - _pre.Desconto;
                }
                else
                {
                    // Reached when the automatic rule does not apply; only a "viagem" reference
                    // with a positive rate clears both surcharge and discount, while a delivery or
                    // a zero rate keeps the stored values.
                    if (emp != null)
                    {
                        if (emp.AcreDescAutomatico > 0)
                        {
                            if ((_pre.NomeReferencia ?? "").ToLower().Contains("viagem"))
                            {
                                _pre.Desconto = 0;
                                _pre.Acrescimo = 0;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Looks up the pre-sale by reference and returns the stored net total, the id as text and
        /// the reference name of the first match, or null when none is found; totals are not
        /// recomputed here.
        /// </summary>
        public static ListaDado GetPreVendaCupomInfo(string referencia, DadosContext db, int idECF = 0)
        {
            var pre_vendas = PreVendasLib.GetPreVendasByReferecia(referencia, db, idECF);
            if (pre_vendas != null && pre_vendas.Any())
            {
                PreVendas _pre = pre_vendas.FirstOrDefault();

                return new ListaDado() { Valor = _pre.ValorTotalLiquido, IdInfo = _pre.IdPreVendas.ToString(), IdInfo2 = _pre.NomeReferencia };
            }
            return null;
        }

        /// <summary>
        /// Cancels a receipt: marks it Excluido with the reason and the current time, and adjusts
        /// stock when its previous situation calls for it. An id that matches nothing leaves
        /// cupomFiscalVenda null, and the first assignment below throws.
        /// </summary>
        public static void DelVenda(int idVenda, string motivo, DadosContext db)
        {
            // An untracked snapshot taken before any change keeps the receipt's previous
            // situation, which the tracked copy loaded next loses once it is edited.
            var temp_it = db.CupomFiscalVenda.AsNoTracking().Include(it => it.ItensCupomFiscal).Include(it => it.PagamentosCupomFiscal).FirstOrDefault(it => it.IdCupomFiscalVenda == idVenda);

            var cupomFiscalVenda = db.CupomFiscalVenda.Include(it => it.ItensCupomFiscal).Include(it => it.PagamentosCupomFiscal).FirstOrDefault(it => it.IdCupomFiscalVenda == idVenda);
            cupomFiscalVenda.IdSituacoesItens = (int)SituacoesItensLib.SituacoesItens.Excluido;
            cupomFiscalVenda.MotivoCancelamento = motivo;
            cupomFiscalVenda.DataCancelamento = DateTime.Now;

            // The stock branches compare the new situation with the snapshot's old one. Since the
            // receipt was just set to Excluido, stock is adjusted only when it was Ativo before
            // this call; a receipt that was Pendente or already cancelled is saved without
            // touching stock.
            if (cupomFiscalVenda.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo && temp_it.IdSituacoesItens != (int)SituacoesItensLib.SituacoesItens.Pendente && temp_it.IdSituacoesItens != (int)SituacoesItensLib.SituacoesItens.Ativo)
            {
                EstoqueLib.AtualizaEstoqueVenda(cupomFiscalVenda, db);
            }
            else if (cupomFiscalVenda.IdSituacoesItens != (int)SituacoesItensLib.SituacoesItens.Ativo && cupomFiscalVenda.IdSituacoesItens != (int)SituacoesItensLib.SituacoesItens.Pendente && temp_it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo)
            {
                EstoqueLib.AtualizaEstoqueVenda(cupomFiscalVenda, db);
            }

            // A single save commits the cancellation fields together with whatever EstoqueLib
            // changed on the same context.
            db.SaveChanges();
        }

        /// <summary>
        /// Issues a receipt for the pre-sale found by reference on the given terminal, using the
        /// payments in listaPag, where IdInfo2 is the payment kind and Valor the amount. Returns
        /// null on success and an ErroValidacaoDado when the reference is empty or unknown; it
        /// throws when the pre-sale is in a situation that cannot be issued or was already issued.
        /// </summary>
        public static ErroValidacaoDado GerarVendaByPreVenda(string referenciaInfo, int idECF, List<ListaDado> listaPag, DadosContext db)
        {
            ErroValidacaoDado err_cup = null;

            string vendaIdent = referenciaInfo;
            // An empty or null reference is reported, not thrown, with titulo "v" and a message.
            if (string.IsNullOrEmpty(vendaIdent))
            {
                err_cup = new ErroValidacaoDado();
                err_cup.titulo = "v";
                err_cup.erros = "MESA NÃO INFORMADA";
                return err_cup;
            }

            var _id = vendaIdent;
            int _Num = 0;
            // Numeric references are normalized so lookups use the plain digits: "007" becomes
            // "7", and surrounding whitespace such as " 12 " becomes "12"; anything else is looked
            // up as given.
            if (int.TryParse(referenciaInfo, out _Num))
            {
                _id = _Num.ToString();
                referenciaInfo = _id;
            }

            long id = 0;
            PreVendas v = null;
            // Several pre-sales may share a reference; only the first one returned is used.
            var pres = PreVendasLib.GetPreVendasByReferecia(_id, db, idECF);

            if (pres == null || pres.Count == 0)
            {
                id = 0;
            }
            else
            {
                v = pres.FirstOrDefault();
                id = v.IdPreVendas;
            }

            if (v == null)
            {
                return new ErroValidacaoDado() { erros = "Mesa não localizada" };
            }

            // The terminal row can be null for an unknown idECF; reading ecf.IdEcf inside the try
            // below then throws, and the error surfaces as a plain Exception.
            PontoVenda ecf = db.PontoVenda.Where(it => it.IdEcf == idECF).FirstOrDefault();

            // Totals are refreshed before the state checks and the copy so the receipt carries
            // current sums; the changes to v are tracked by db and saved by FinalizarVenda's
            // SaveChanges on the same context.
            AtualizarTotalPreVenda(v, db);

            // Only Ativo, PendenteOrcamento and Finalizado may be issued; the message names the
            // situation's description when that navigation is loaded. A pre-sale with Coo set
            // counts as already issued, so a Finalizado pre-sale passes only while its Coo is
            // null.
            if (v.IdSituacoesItens != (int)SituacoesItensLib.SituacoesItens.Ativo && v.IdSituacoesItens != (int)SituacoesItensLib.SituacoesItens.PendenteOrcamento && v.IdSituacoesItens != (int)SituacoesItensLib.SituacoesItens.Finalizado)
            {
                if (v.IdSituacoesItensNavigation != null)
                {
                    throw new Exception("Essa Pré-Venda não pode ser Impressa, pois se encontra " + v.IdSituacoesItensNavigation.Descricao);
                }
                else
                {
                    throw new Exception("Essa Pré-Venda não pode ser Impressa, pois não esta com a situação ativa");
                }
            }
            else if (v.Coo.HasValue)
            {
                throw new Exception("Pré-Venda ja emitida");
            }

            // Any failure while issuing is rethrown as a new Exception carrying only the message,
            // so callers cannot tell failure types apart.
            try
            {
                // The receipt starts from the pre-sale's header: situation, totals, customer and
                // seller are copied, surcharge and discount are fixed as values ("V"), Coo is 0
                // and the start time is now.
                CupomFiscalVenda cover = new CupomFiscalVenda()
                {
                    Idu = UtilCliServ.GetIDU(),
                    Acrescimo = v.Acrescimo,

                    Desconto = v.Desconto,
                    CancelamentoAcrescimo = v.CancelamentoAcrescimo,
                    IdClientes = v.IdClientes,
                    IdSituacoesItens = v.IdSituacoesItens,
                    IdVendedor = v.IdVendedor,
                    OrdemAplicacao = v.OrdemAplicacao,
                    Subtotal = v.Subtotal,
                    TipoAcrescimo = "V",
                    TipoDesconto = "V",
                    ValorTotalLiquido = v.ValorTotalLiquido,
                    Coo = 0,
                    IdEcf = ecf.IdEcf,
                    DataInicioEmissao = DateTime.Now,
                    NomeReferenciaPreVenda = v.NomeReferencia,
                    IduOrdemServico = v.IduOrdemServico,
                    IduOrdemServicoGenerica = v.IduOrdemServicoGenerica,
                    IdDevolucoes = v.IdDevolucoes,
                    CreditoPessoa = v.CreditoPessoa,
                    IdParceiro = v.IdParceiro,
                    ObsVenda = v.Observacao,
                    Info = v.Info,
                    Validada = v.Validada,
                    VTotTrib = v.VTotTrib,
                    Totalizada = v.Totalizada,
                    IdDevices = v.IdDevices,
                    Delivery = v.Delivery,
                    Viagem = v.Viagem,
                    IduVendaModificada = v.IduVendaModificada
                };

                // The pre-sale's own start time is kept only when it falls on today's date; a
                // pre-sale opened late yesterday gets the current time instead.
                if (v.DataInicioEmissao.Date == DateTime.Now.Date)
                {
                    cover.DataInicioEmissao = v.DataInicioEmissao;
                }

                // The default parameters row, when present with a sale nature of operation, gives
                // the receipt its IdNaturezaOperacaoNfe.
                ParametrosGerais param_padrao = db.ParametrosGerais.Where(it => it.Padrao).FirstOrDefault();
                if (param_padrao != null)
                {
                    if (param_padrao.IdNaturezaOpeVenda != null)
                    {
                        cover.IdNaturezaOperacaoNfe = param_padrao.IdNaturezaOpeVenda;
                    }
                }

                Empresas empPDVProdutos = db.Empresas.FirstOrDefault();
                // ChaveNfe is set to "0" only when the first company row has both Nfce and
                // Nfcetodas enabled.
                if (empPDVProdutos != null && empPDVProdutos.Nfce && empPDVProdutos.Nfcetodas)
                {
                    cover.ChaveNfe = "0";
                }


                // FinalizarVenda uses this link to update the pre-sale's Coo and to find sibling
                // receipts of the same pre-sale.
                if (v.IdPreVendas > 0)
                    cover.IdPreVendas = v.IdPreVendas;

                // Every pre-sale item is copied, cancelled ones included, each with its own
                // situation, so the receipt mirrors the pre-sale line for line; a null EAN becomes
                // an empty string.
                foreach (ItensPreVenda item in v.ItensPreVenda)
                {
                    ItensCupomFiscal item_cup = new ItensCupomFiscal()
                    {
                        Acrescimo = item.Acrescimo,
                        Iat = item.Iat,
                        Ippt = item.Ippt,
                        CancelamentoAcrescimo = item.CancelamentoAcrescimo,
                        CasasDecimaisQuantidade = item.CasasDecimaisQuantidade,
                        CasasDecimaisValorUnitario = item.CasasDecimaisValorUnitario,
                        CodigoProduto = item.CodigoProduto,
                        CodigoUnidade = item.CodigoUnidade,
                        Desconto = item.Desconto,
                        IdProdutos = item.IdProdutos,
                        Descricao = item.Descricao,
                        NumeroItem = item.NumeroItem,
                        IdSituacoesItens = item.IdSituacoesItens,
                        Quantidade = item.Quantidade,
                        QuantidadeCancelada = item.QuantidadeCancelada,
                        TotalizadorParcial = item.TotalizadorParcial,
                        ValorCancelado = item.ValorCancelado,
                        ValorTotalLiquido = item.ValorTotalLiquido,
                        ValorUnitario = item.ValorUnitario,
                        IdCategoriaPagamento = item.IdCategoriasPagamento,
                        Aliquota = item.Aliquota,
                        IdTipoProduto = item.IdTipoProduto,
                        AliquotaStr = item.AliquotaStr,
                        ValorCusto = item.ValorCusto,
                        Comissao = item.Comissao,
                        TabelaProdutos = item.TabelaProdutos,
                        DescontoMaximoProd = item.DescontoMaximoProd,
                        TagImp = item.TagImp,
                        Composicao = item.Composicao,
                        PadraoComposicao = item.PadraoComposicao,
                        ImpNaoFiscal = item.ImpNaoFiscal,
                        NaoImprimirCupom = item.NaoImprimirCupom,
                        VTotTrib = item.VTotTrib,
                        ImpostoIbpt = item.ImpostoIbpt,
                        ProdComNota = item.ProdComNota,
                        Tamanho = item.Tamanho,
                        DataInclusao = item.DataInclusao,
                        DataExclusao = item.DataExclusao,
                        MotivoExclusao = item.MotivoExclusao,
                        UsuarioExclusao = item.UsuarioExclusao,
                        IdTamanhos = item.IdTamanhos,
                        IdCores = item.IdCores,
                        NaoContabilizarNoAcrescimo = item.NaoContabilizarNoAcrescimo,
                        PrecoCad = item.PrecoCad,
                        IdDevices = item.IdDevices,
                        CodigoFornecedor = item.CodigoFornecedor,
                        CodigoEan = item.CodigoEan ?? ""
                    };

                    cover.ItensCupomFiscal.Add(item_cup);
                }

                // The pre-sale is closed before saving, as Finalizado with Coo 0, so a second call
                // for the same reference now throws "Pré-Venda ja emitida" unless FinalizarVenda
                // reopens it.
                cover.SeqSeg = 0;
                v.IdSituacoesItens = (int)SituacoesItensLib.SituacoesItens.Finalizado;
                v.Coo = 0;

                // These hold the amount of the last credit entry and the last debit entry; each
                // new entry of the same kind replaces the earlier value rather than adding to it.
                decimal valorCartCredito = 0;
                decimal valorCartDebito = 0;

                // IdInfo2 picks the payment form. "din" takes the first cash form and flags the
                // payment as cash; "cred" takes the first card form with CreditoAvista; "deb" the
                // first card form with Debito. Any other value takes the first cash form without
                // the cash flag, so that payment is not adjusted for change below. When no form
                // matches, fpag is null and the assignments after the if chain throw.
                foreach (ListaDado li in listaPag)
                {
                    PagamentosCupomFiscal nFormasPagto = new PagamentosCupomFiscal() { IndicadorEstorno = "N", ValorEstornado = 0 };

                    FormaPagamento fpag = null;
                    if (li.IdInfo2 == "din")
                    {
                        fpag = db.FormaPagamento.Where(it => it.Dinheiro).FirstOrDefault();
                        nFormasPagto.Dinheiro = true;
                    }
                    else if (li.IdInfo2 == "cred")
                    {
                        fpag = db.FormaPagamento.Where(it => it.Cartao && it.CreditoAvista).FirstOrDefault();
                        valorCartCredito = li.Valor;
                    }
                    else if (li.IdInfo2 == "deb")
                    {
                        fpag = db.FormaPagamento.Where(it => it.Cartao && it.Debito).FirstOrDefault();
                        valorCartDebito = li.Valor;
                    }
                    else
                    {
                        fpag = db.FormaPagamento.Where(it => it.Dinheiro).FirstOrDefault();
                    }

                    // The payment copies its behaviour settings from the chosen form, so later
                    // processing reads them from the payment itself.
                    nFormasPagto.MeioPagamento = fpag.DescricaoPagEcf;
                    nFormasPagto.IdFormaPagamento = fpag.IdFormaPagamento;
                    // One installment when the form allows installments, otherwise zero.
                    nFormasPagto.Parcelas = (byte)(fpag.PermiteParcelamento ? 1 : 0);
                    nFormasPagto.ValorPago = li.Valor;

                    nFormasPagto.IdConfigTef = fpag.IdConfigTef;
                    nFormasPagto.CreditoDevolucao = fpag.CreditoDevolucao;
                    nFormasPagto.CreditoVenda = fpag.CreditoVenda;
                    nFormasPagto.GerarCupomFiscal = fpag.GerarCupomFiscal;
                    nFormasPagto.IdTipoContaPessoa = fpag.IdTipoContaCliente;
                    nFormasPagto.CreditarOutraOs = fpag.CreditarOutraOs;
                    nFormasPagto.ApenasCalcularOutraOs = fpag.ApenasCalcularOutraOs;
                    nFormasPagto.PercentualDesconto = fpag.PercentualDesconto;
                    nFormasPagto.ViasImpressao = fpag.ViasImpressao;
                    nFormasPagto.DebCreditoPessoa = fpag.DebCreditoPessoa;
                    nFormasPagto.DescontoMaximo = fpag.DescontoMaximo;

                    // Forms that do not capture a date leave DataReferencia null.
                    if (!fpag.CapturaData)
                    {
                        nFormasPagto.DataReferencia = null;
                    }
                    cover.PagamentosCupomFiscal.Add(nFormasPagto);
                }

                // When payments exceed the net total, the difference becomes change, and the first
                // cash-flagged payment is cut to what cash actually covers. Example: total 50.00,
                // "din" 100.00 and "cred" 20.00 give Troco 70.00 and a cash payment of 50.00 −
                // 20.00 − 0 = 30.00; card amounts above the total clamp the cash part to 0.
                decimal valorTotalPagto = listaPag.Sum(it => it.Valor);
                if (valorTotalPagto > cover.ValorTotalLiquido)
                {
                    cover.Troco = valorTotalPagto - cover.ValorTotalLiquido;
                    decimal valDinheiro = cover.ValorTotalLiquido - valorCartCredito - valorCartDebito;
                    if (valDinheiro < 0)
                    {
                        valDinheiro = 0;
                    }
                    var pagCup = cover.PagamentosCupomFiscal.Where(it => it.Dinheiro == true).FirstOrDefault();
                    if (pagCup != null)
                    {
                        pagCup.ValorPago = valDinheiro;
                    }
                }

                // FinalizarVenda saves the receipt, so IdCupomFiscalVenda is set by the time
                // printing needs it.
                FinalizarVenda(cover, db);

                // Printing runs after the sale is saved, and any error in it is swallowed, so a
                // printer failure never undoes the sale. ViasPdv 1 prints once; 2 or more print
                // twice.
                try
                {
                    var impNFisc = Util.GetImpNaoFiscal(idECF, db);
                    if (impNFisc.ViasPdv > 0)
                    {
                        ImpNaoFiscalLib.ImprimirCupomFiscal(cover.IdCupomFiscalVenda, impNFisc.IdImpNaoFiscais, 0, db);
                        if (impNFisc.ViasPdv > 1)
                        {
                            ImpNaoFiscalLib.ImprimirCupomFiscal(cover.IdCupomFiscalVenda, impNFisc.IdImpNaoFiscais, 0, db);
                        }
                    }
                }
                catch (Exception)
                {
                }

                // Null tells the caller the sale was issued.
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Normalizes and persists a receipt, then reconciles related data: it cancels a receipt
        /// this one replaces, cancels sibling receipts of the same pre-sale in bar mode, fills
        /// costs, detects resends of an Idu already stored, reopens or trims the pre-sale, and
        /// saves. ItensCupomFiscal must be loaded. Some steps save on their own contexts before the
        /// final SaveChanges on ObjectContext, so they stay committed if a later step throws.
        /// </summary>
        public static void FinalizarVenda(CupomFiscalVenda cupomFiscalVenda, DadosContext ObjectContext)
        {
            // Change above this value is treated as invalid and reset to zero below.
            int valMaxTroco = 1000000;

            // A receipt not yet saved gets the current time here, replacing any start time set by
            // the caller.
            if (cupomFiscalVenda.IdCupomFiscalVenda == 0)
            {
                cupomFiscalVenda.DataInicioEmissao = DateTime.Now;
            }

            // A missing order defaults to "D" and missing surcharge or discount types to "V", the
            // values GerarVendaByPreVenda also uses for the types.
            if (cupomFiscalVenda.OrdemAplicacao == null)
                cupomFiscalVenda.OrdemAplicacao = "D";

            if (cupomFiscalVenda.TipoAcrescimo == null)
                cupomFiscalVenda.TipoAcrescimo = "V";

            if (cupomFiscalVenda.TipoDesconto == null)
                cupomFiscalVenda.TipoDesconto = "V";

            // Clamping applies only to receipts that are neither Ativo nor Pendente. Negative
            // totals, discounts and surcharges become 0, and a discount larger than the subtotal
            // is cut down to it; for example, Desconto 30.00 on Subtotal 25.00 becomes 25.00.
            if (cupomFiscalVenda.IdSituacoesItens != (int)SituacoesItensLib.SituacoesItens.Ativo && cupomFiscalVenda.IdSituacoesItens != (int)SituacoesItensLib.SituacoesItens.Pendente)
            {
                if (cupomFiscalVenda.ValorTotalLiquido < 0)
                    cupomFiscalVenda.ValorTotalLiquido = 0;

                if (cupomFiscalVenda.Desconto < 0)
                    cupomFiscalVenda.Desconto = 0;

                if (cupomFiscalVenda.Acrescimo < 0)
                    cupomFiscalVenda.Acrescimo = 0;

                if (cupomFiscalVenda.Desconto > cupomFiscalVenda.Subtotal)
                    cupomFiscalVenda.Desconto = cupomFiscalVenda.Subtotal;
            }

            if (cupomFiscalVenda.Troco > valMaxTroco)
                cupomFiscalVenda.Troco = 0;

            // The default parameters row is read once here and reused in the VendaFunc step
            // further down.
            ParametrosGerais param1 = ObjectContext.ParametrosGerais.Where(it => it.Padrao).FirstOrDefault();
            // When sale dates may be changed, a DataRef sets both the start and the end of
            // emission to that value.
            if (param1 != null && param1.PemitirAterarDataVenda == true)
            {
                if (cupomFiscalVenda.DataRef.HasValue)
                {
                    cupomFiscalVenda.DataInicioEmissao = cupomFiscalVenda.DataRef.Value;
                    cupomFiscalVenda.DataTerminoEmissao = cupomFiscalVenda.DataRef.Value;
                }
            }

            // A receipt that replaces another cancels the old one, found by IduVendaModificada, in
            // a separate context. If the old one is still Ativo or Pendente, it becomes Excluido
            // with a reason naming the new Idu and its stock is adjusted. In every case its
            // IduVendaModificada is overwritten with "ok => " plus the new Idu. That context is
            // saved at once, before this receipt is stored. An Idu that matches no receipt leaves
            // cupomModif null and throws.
            if (!string.IsNullOrEmpty(cupomFiscalVenda.IduVendaModificada) == true)
            {
                DadosContext db_2 = ContextUtil.GetContext();
                CupomFiscalVenda cupomModif = GetCupomFiscalVendaByIDU(cupomFiscalVenda.IduVendaModificada, db_2).FirstOrDefault();
                if (cupomModif.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo || cupomModif.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Pendente)
                {
                    cupomModif.DataCancelamento = System.DateTime.Now;

                    cupomModif.MotivoCancelamento = "Modificação da Venda para a Venda " + cupomFiscalVenda.Idu;
                    cupomModif.IdSituacoesItens = (int)SituacoesItensLib.SituacoesItens.Excluido;

                    EstoqueLib.AtualizaEstoqueVenda(cupomModif, db_2);
                }
                cupomModif.IduVendaModificada = "ok => " + cupomFiscalVenda.Idu;
                db_2.SaveChanges();
            }

            // For an Ativo or Pendente receipt without marked items, the pre-sale takes the
            // receipt's Coo, which is 0 when the receipt comes from GerarVendaByPreVenda; the
            // change is saved by the final SaveChanges.
            if (cupomFiscalVenda.IdPreVendas.HasValue)
            {
                if (cupomFiscalVenda.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo || cupomFiscalVenda.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Pendente)
                {
                    if (!cupomFiscalVenda.ItensCupomFiscal.Any(it => it.Marcar))
                    {
                        PreVendas pv = ObjectContext.PreVendas.Where(it => it.IdPreVendas == cupomFiscalVenda.IdPreVendas).FirstOrDefault();

                        if (pv != null)
                        {
                            pv.Coo = cupomFiscalVenda.Coo;
                        }
                    }
                }
            }

            // In bar or restaurant mode, a new receipt supersedes the other Ativo receipts of the
            // same pre-sale, unless a stored item of any of that pre-sale's receipts is marked.
            // Each one is reloaded in its own context, cancelled with a reason naming the new Idu,
            // has its stock adjusted and is saved before moving on. For a receipt not yet saved
            // this finds only earlier receipts, since it is added further down.
            if (cupomFiscalVenda.IdPreVendas.HasValue)
            {
                if (ObjectContext.CupomFiscalVenda.Any(it => it.IdPreVendas == cupomFiscalVenda.IdPreVendas && it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo))
                {
                    if (ObjectContext.Empresas.Any(it => it.BarRestaurante))
                    {
                        if (!ObjectContext.ItensCupomFiscal.Include(it => it.IdCupomFiscalVendaNavigation)
                            .Any(it => it.Marcar && it.IdCupomFiscalVendaNavigation.IdPreVendas == cupomFiscalVenda.IdPreVendas))
                        {
                            var cups = ObjectContext.CupomFiscalVenda.Where(it => it.IdPreVendas == cupomFiscalVenda.IdPreVendas && it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo);

                            foreach (var cupItem in cups)
                            {
                                DadosContext db_2 = ContextUtil.GetContext();
                                CupomFiscalVenda cupomModif = GetCupomFiscalVendaByIDU(cupItem.Idu, db_2).FirstOrDefault();

                                if (cupomModif.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo)
                                {
                                    cupomModif.DataCancelamento = System.DateTime.Now;
                                    cupomModif.MotivoCancelamento = "Incluida outra venda da mesma mesa " + cupomFiscalVenda.Idu;
                                    cupomModif.IdSituacoesItens = (int)SituacoesItensLib.SituacoesItens.Excluido;

                                    EstoqueLib.AtualizaEstoqueVenda(cupomModif, db_2);
                                }
                                db_2.SaveChanges();
                            }
                        }
                    }
                }
            }

            // Costs are filled only when the receipt has none yet and has an active item. Each
            // item with no positive cost gets ValorCusto × Quantidade rounded to two places, with
            // a null ValorCusto counting as zero; for example, 3.333 × 3 = 9.999 becomes 10.00.
            // The header then sums active items only.
            if (cupomFiscalVenda.CustoTotalLiquido == null || cupomFiscalVenda.CustoTotalLiquido <= 0)
            {
                if (cupomFiscalVenda.ItensCupomFiscal.Any(it => it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo))
                {
                    foreach (var item in cupomFiscalVenda.ItensCupomFiscal)
                    {
                        if (item.CustoTotalLiquido <= 0)
                        {
                            item.CustoTotalLiquido = Math.Round(item.ValorCusto.GetValueOrDefault() * item.Quantidade, 2);
                        }
                    }

                    var temp_1 = cupomFiscalVenda.ItensCupomFiscal.Where(it => it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo).Sum(it => it.CustoTotalLiquido);
                    cupomFiscalVenda.CustoTotalLiquido = Math.Round(temp_1, 2);
                }
            }

            // A fresh context checks whether a receipt with this Idu is already stored. Each
            // stored match is compared: a different net total sets soJaExiste, and so does an
            // equal total with a stored item number that is missing here or holds another product.
            // If no stored match differs, this receipt is taken as a repeat of one already saved.
            DadosContext db_1 = ContextUtil.GetContext();
            if (db_1.CupomFiscalVenda.Any(it => it.Idu == cupomFiscalVenda.Idu))
            {
                var soJaExiste = false;
                var cupomsExiste = db_1.CupomFiscalVenda.Include(it => it.ItensCupomFiscal).Where(it => it.Idu == cupomFiscalVenda.Idu);
                foreach (var objCup in cupomsExiste)
                {
                    if (objCup.ValorTotalLiquido != cupomFiscalVenda.ValorTotalLiquido)
                    {
                        soJaExiste = true;
                    }
                    else if (objCup.ItensCupomFiscal.Count > 0 && cupomFiscalVenda.ItensCupomFiscal.Count > 0)
                    {
                        foreach (ItensCupomFiscal itemCup in objCup.ItensCupomFiscal.OrderBy(it => it.NumeroItem))
                        {
                            var item = cupomFiscalVenda.ItensCupomFiscal.Where(it => it.NumeroItem == itemCup.NumeroItem).FirstOrDefault();
                            if (item == null || item.IdProdutos != itemCup.IdProdutos)
                            {
                                soJaExiste = true;
                            }
                        }
                    }
                }

                // With soJaExiste set, the receipt is stored as a sale of its own, marked with
                // ObsVenda "*", and stock is adjusted after the save so the new ids exist.
                if (soJaExiste)
                {
                    cupomFiscalVenda.ObsVenda = "*";

                    ObjectContext.CupomFiscalVenda.Add(cupomFiscalVenda);
                    ObjectContext.SaveChanges();
                    EstoqueLib.AtualizaEstoqueVenda(cupomFiscalVenda, ObjectContext);
                }
                else
                {
                    // A repeat is still stored, but as Inativo with a reason and the current time,
                    // and stock is not touched, so stock and sale totals count the sale once.
                    cupomFiscalVenda.MotivoCancelamento = "TENTATIVA DE INCLUIR UMA VENDA JÁ EXISTENTE...POR PROBLEMAS NA INTERNET/CONECTIVIDADE\nVENDA DEFINIDA AUTOMATICAMENTE COMO INATIVA SEM ALTERAR ESTOQUES E VALORES DE VENDA";
                    cupomFiscalVenda.DataCancelamento = DateTime.Now;
                    cupomFiscalVenda.IdSituacoesItens = (int)SituacoesItensLib.SituacoesItens.Inativo;

                    ObjectContext.CupomFiscalVenda.Add(cupomFiscalVenda);
                    ObjectContext.SaveChanges();
                }
            }
            else
            {
                // A new Idu is stored and saved first, then stock is adjusted for it.
                ObjectContext.CupomFiscalVenda.Add(cupomFiscalVenda);
                ObjectContext.SaveChanges();
                EstoqueLib.AtualizaEstoqueVenda(cupomFiscalVenda, ObjectContext);
            }

            // A receipt stored as Inativo releases its pre-sale: the pre-sale becomes Ativo again
            // with Coo cleared, so it can be issued anew. A missing pre-sale row leaves preVen
            // null and throws. The change is saved by the final SaveChanges.
            if (cupomFiscalVenda.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Inativo)
            {
                if (cupomFiscalVenda.IdPreVendas.HasValue)
                {
                    PreVendas preVen = ObjectContext.PreVendas.Where(it => it.IdPreVendas == cupomFiscalVenda.IdPreVendas.Value).FirstOrDefault();
                    preVen.IdSituacoesItens = (int)SituacoesItensLib.SituacoesItens.Ativo;
                    preVen.Coo = null;
                }
            }

            // VendaFunc receipts become PendenteOrcamento, and every item's cost is scaled by 1 +
            // IndiceFuncVend / 100, evaluated in the type of IndiceFuncVend; the header cost then
            // sums active items only. This runs after the receipt is stored, so the new values
            // reach the database only through the final SaveChanges. The new situation also keeps
            // the marked-item step below from running.
            if (cupomFiscalVenda.VendaFunc && param1 != null && param1.IndiceFuncVend > 0)
            {
                cupomFiscalVenda.IdSituacoesItens = (int)SituacoesItensLib.SituacoesItens.PendenteOrcamento;

                decimal indiceMult = 1 + (param1.IndiceFuncVend / 100);

                if (cupomFiscalVenda.ItensCupomFiscal.Any(it => it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo))
                {
                    foreach (var item in cupomFiscalVenda.ItensCupomFiscal)
                    {
                        item.ValorCusto = item.ValorCusto * indiceMult;
                        item.CustoTotalLiquido = item.ValorCusto.GetValueOrDefault() * item.Quantidade;
                    }

                    cupomFiscalVenda.CustoTotalLiquido = Math.Round(cupomFiscalVenda.ItensCupomFiscal.Where(it => it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo).Sum(it => it.CustoTotalLiquido), 2);
                }
            }

            // For an Ativo receipt with marked items, the items it covers are taken off its
            // pre-sale in a separate context. If the pre-sale is still Ativo, its Coo is cleared,
            // and for each marked item the first pre-sale item with the same product, quantity,
            // unit price and net total is removed. VerificaAcrescimoAutomatico then runs on the
            // trimmed pre-sale, and that context is saved.
            if (cupomFiscalVenda.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo)
            {
                if (cupomFiscalVenda.IdPreVendas.HasValue)
                {
                    if (cupomFiscalVenda.ItensCupomFiscal.Any(it => it.Marcar))
                    {
                        DadosContext db_2 = ContextUtil.GetContext();
                        var preVd = PreVendasLib.GetPreVendasById(cupomFiscalVenda.IdPreVendas.Value, db_2).FirstOrDefault();
                        if (preVd != null && preVd.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo)
                        {
                            preVd.Coo = null;
                            foreach (var item in cupomFiscalVenda.ItensCupomFiscal.Where(it => it.Marcar))
                            {
                                ItensPreVenda itemPvaux1 = preVd.ItensPreVenda.Where(it =>
                                            it.IdProdutos == item.IdProdutos &&
                                            it.Quantidade == item.Quantidade &&
                                            it.ValorUnitario == item.ValorUnitario &&
                                            it.ValorTotalLiquido == item.ValorTotalLiquido).FirstOrDefault();

                                if (itemPvaux1 != null)
                                {
                                    db_2.ItensPreVenda.Remove(itemPvaux1);
                                }
                            }

                            PreVendasLib.VerificaAcrescimoAutomatico(preVd, db_2);
                            db_2.SaveChanges();
                        }
                    }
                }
            }

            // Commits the changes still pending on ObjectContext: the pre-sale Coo, a reopened
            // pre-sale and the VendaFunc adjustments.
            ObjectContext.SaveChanges();
        }

        /// <summary>
        /// Returns a deferred query of the active items of active receipts of one terminal that are
        /// not yet assigned to a malote (IdMaloteCuponsFiscais null). It returns null when idECF is
        /// 0, so callers must handle null.
        /// </summary>
        public static IQueryable<ItensCupomFiscal> GetItensCupomFiscalVendaByCaixa(int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<ItensCupomFiscal> query = null;

            query = db.ItensCupomFiscal;

            if (idECF == 0)
                return null;

            query = query.Where(it => it.IdCupomFiscalVendaNavigation.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo &&
            it.IdCupomFiscalVendaNavigation.IdEcf == idECF
                 && it.IdCupomFiscalVendaNavigation.IdMaloteCuponsFiscais == null
                 && it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo);

            int valorInt = 0;
            int.TryParse(valorBusca, out valorInt);

            return query;
        }

        /// <summary>
        /// Returns a deferred query of one terminal's receipts with situation, customer, seller and
        /// payments loaded, or null when idECF is 0.
        /// </summary>
        public static IQueryable<CupomFiscalVenda> GetCupomFiscalVendaByCaixa(int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<CupomFiscalVenda> query = null;

            query = db.CupomFiscalVenda.Include(it => it.IdSituacoesItensNavigation)
                .Include(it => it.IdClientesNavigation)
                .Include(it => it.IdVendedorNavigation)
                .Include(it => it.IdVendedorNavigation.IdFuncionariosNavigation)
                .Include(it => it.PagamentosCupomFiscal);


            if (idECF == 0)
                return null;

            query = query.Where(it => it.IdEcf == idECF);

            // valorBusca is read as a number for the seller and customer searches; text that does
            // not parse gives 0, which drops that filter.
            int valorInt = 0;
            int.TryParse(valorBusca, out valorInt);


            // tipoBusca 0 filters by seller, 1 by customer and 4 by reference text, and each of
            // these keeps only Ativo or Pendente receipts not yet in a malote. Any other value
            // returns every receipt of the terminal, in any situation.
            switch (tipoBusca)
            {
                case 0: //por vendedor
                    {
                        if (valorInt == 0)
                        {
                            query = query.Where(it => it.IdMaloteCuponsFiscais == null && (it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo || it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Pendente));
                        }
                        else
                        {
                            query = query.Where(it => it.IdMaloteCuponsFiscais == null && it.IdVendedor == valorInt && (it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo || it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Pendente));
                        }
                        break;
                    }
                case 1: //por cliente
                    {
                        if (valorInt == 0)
                        {
                            query = query.Where(it => it.IdMaloteCuponsFiscais == null && (it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo || it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Pendente));
                        }
                        else
                        {
                            query = query.Where(it => it.IdMaloteCuponsFiscais == null && it.IdClientes == valorInt && (it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo || it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Pendente));
                        }
                        break;
                    }
                case 4: //por referencia (mesa,comanda,nome)
                    {
                        // With no search text, the reference search returns receipts that have no
                        // reference at all; otherwise it matches references containing the text.
                        if (string.IsNullOrEmpty(valorBusca))
                        {
                            query = query.Where(it => it.IdMaloteCuponsFiscais == null && (it.NomeReferenciaPreVenda == null || it.NomeReferenciaPreVenda == "") && (it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo || it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Pendente));
                        }
                        else
                        {
                            query = query.Where(it => it.IdMaloteCuponsFiscais == null && it.NomeReferenciaPreVenda.Contains(valorBusca) && (it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Ativo || it.IdSituacoesItens == (int)SituacoesItensLib.SituacoesItens.Pendente));
                        }
                        break;
                    }
            }

            return query;
        }

        /// <summary>
        /// Builds one report row per distinct product in the given items: quantity, cost and net
        /// value summed over the items, plus margin and average price per unit. Products are read
        /// from db, so ids with no Produtos row produce no row. Rows are numbered in the order the
        /// database returns them; the organizar entries only list sort choices, and the list itself
        /// is not sorted here.
        /// </summary>
        public static ListaModelBase GetItensProdCupomFiscalVendas(List<ItensCupomFiscal> query, DadosContext db)
        {
            ListaModelBase listaModelBase = new ListaModelBase();
            listaModelBase.organizar = new List<ChaveValorDado>();
            listaModelBase.filtrar = new List<ChaveValorDado>();

            List<RelatCupomFiscalVendaDado> l = new List<RelatCupomFiscalVendaDado>();

            if (query.Any())
            {
                int cnt = 1;
                // The distinct ids drive a single database query for all products instead of one
                // query per product.
                var idsProds = query.Select(it => it.IdProdutos).Distinct();

                var objR1 = db.Produtos.Include(it => it.IdProdutosBaseNavigation).Include(it => it.IdDepartamentosNavigation).Where(it => idsProds.Contains(it.IdProdutos));
                foreach (var item in objR1)
                {
                    RelatCupomFiscalVendaDado obj = new RelatCupomFiscalVendaDado() { id = cnt, id1 = item.IdProdutos, info1 = item.IdProdutosNavigation.IdProdutosBaseNavigation.Codigo, info2 = item.IdProdutosNavigation.IdProdutosBaseNavigation.Descricao };
                    if (item.IdDepartamentosNavigation != null)
                    {
                        obj.info4 = item.IdDepartamentosNavigation.Descricao;
                    }

                    // The three sums rescan the in-memory items for each product.
                    var valor = query.Where(it => it.IdProdutos == item.IdProdutos).Sum(it => it.ValorTotalLiquido);
                    var quantidade = query.Where(it => it.IdProdutos == item.IdProdutos).Sum(it => it.Quantidade);
                    var vCusto = query.Where(it => it.IdProdutos == item.IdProdutos).Sum(it => it.CustoTotalLiquido);

                    obj.tot1 = quantidade;
                    obj.tot2 = vCusto;
                    obj.tot3 = valor;

                    decimal porcent = 0;
                    decimal valorSu = 0;
                    // Margin is value minus cost, shown with its share of value; for example,
                    // value 200.00 and cost 150.00 give 50.00 (25%). Rows with no positive value
                    // leave info3 unset. Currency formatting follows the current culture.
                    if (valor > 0)
                    {
                        valorSu = valor - vCusto;
                        porcent = (valorSu / valor) * 100;
                        porcent = Math.Round(porcent, 2);
                        obj.info3 = valorSu.ToString("c2") + " (" + porcent + "%)";
                    }

                    // The average is value per unit, so 200.00 over 8 units gives 25.00; a zero
                    // quantity keeps 0. info5 shows the average followed by the quantity in
                    // parentheses with a percent sign.
                    decimal ticket = 0;
                    if (quantidade != 0)
                    {
                        ticket = valor / quantidade;
                    }
                    obj.info5 = ticket.ToString("c2") + " (" + quantidade + "%)";

                    l.Add(obj);
                    cnt++;
                }
            }

            listaModelBase.organizar.Add(new ChaveValorDado() { id = 0, valor = "Descrição crescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 1, valor = "Descrição decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 2, valor = "Quantidade decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 3, valor = "Quantidade crescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 4, valor = "Valor decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 5, valor = "Valor crescente" });

            listaModelBase.listaItens = l;


            return listaModelBase;
        }
        /// <summary>
        /// Maps each receipt to a list row with date, totals, reference, notes, NF-e key,
        /// situation, customer and seller. The situation navigation must be loaded, as
        /// GetCupomFiscalVendaByCaixa does, because it is read without a null check. Customer and
        /// seller stay empty when they are absent or not loaded.
        /// </summary>
        public static ListaModelBase GetCupomFiscalVendas(List<CupomFiscalVenda> query, DadosContext db)
        {
            ListaModelBase listaModelBase = new ListaModelBase();
            listaModelBase.organizar = new List<ChaveValorDado>();
            listaModelBase.filtrar = new List<ChaveValorDado>();


            List<CupomFiscalVendaDado> l = new List<CupomFiscalVendaDado>();

            if (query.Any())
            {
                int cnt = 1;

                foreach (CupomFiscalVenda item in query)
                {
                    CupomFiscalVendaDado obj = new CupomFiscalVendaDado() { id = item.IdCupomFiscalVenda, data = item.DataInicioEmissao, total = item.ValorTotalLiquido, desconto = item.Desconto, acrescimo = item.Acrescimo, referencia = item.NomeReferenciaPreVenda, obs = item.ObsVenda,chaveNota = item.ChaveNfe };

                    obj.situacao = item.IdSituacoesItensNavigation.Descricao;
                    obj.corSituacao = item.IdSituacoesItensNavigation.CorFonte;

                    if (item.IdClientesNavigation != null)
                    {
                        obj.cliente = item.IdClientesNavigation.Nome;
                    }
                    if (item.IdVendedorNavigation != null && item.IdVendedorNavigation.IdFuncionariosNavigation != null)
                    {
                        obj.vendedor = item.IdVendedorNavigation.IdFuncionariosNavigation.Nome;
                    }

                    l.Add(obj);
                }
            }

            // Sort choices offered to the caller; the rows keep the order of the input list.
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 0, valor = "Data decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 1, valor = "Data crescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 2, valor = "Valor crescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 3, valor = "Valor decrescente" });

            listaModelBase.listaItens = l;


            return listaModelBase;
        }


        /// <summary>
        /// Groups receipts by the calendar day of DataInicioEmissao and, for each day, sums net
        /// value, receipt count and cost, using UtilDatasCliServ.GetDataInicio and GetDataFim to
        /// bound the day. Example: a day with three receipts totalling 90.00 and costing 60.00
        /// gives a margin of 30.00 (33.33%) and an average ticket of 30.00.
        /// </summary>
        public static ListaModelBase GetDatasCupomFiscalVendas(List<CupomFiscalVenda> query, DadosContext db)
        {
            ListaModelBase listaModelBase = new ListaModelBase();
            listaModelBase.organizar = new List<ChaveValorDado>();
            listaModelBase.filtrar = new List<ChaveValorDado>();

            List<RelatCupomFiscalVendaDado> l = new List<RelatCupomFiscalVendaDado>();

            if (query.Any())
            {
                int cnt = 1;

                var datas = query.Select(it => it.DataInicioEmissao.Date).Distinct();

                foreach (var dataItem in datas)
                {
                    // The row label is the day formatted as dd/MM/yyyy.
                    RelatCupomFiscalVendaDado obj = new RelatCupomFiscalVendaDado() { id = cnt, info2 = dataItem.ToString("dd/MM/yyyy") };

                    var dI = UtilDatasCliServ.GetDataInicio(dataItem);
                    var dF = UtilDatasCliServ.GetDataFim(dataItem);

                    var valor = query.Where(it => it.DataInicioEmissao >= dI && it.DataInicioEmissao <= dF).Sum(it => it.ValorTotalLiquido);
                    // Here quantity is the number of receipts in the day, so the average below is
                    // value per receipt.
                    var quantidade = query.Where(it => it.DataInicioEmissao >= dI && it.DataInicioEmissao <= dF).Count();
                    // Receipts without a stored cost add nothing to the cost sum.
                    var vCusto = query.Where(it => it.DataInicioEmissao >= dI && it.DataInicioEmissao <= dF).Sum(it => it.CustoTotalLiquido) ?? 0;

                    obj.tot1 = quantidade;
                    obj.tot2 = vCusto;
                    obj.tot3 = valor;

                    decimal porcent = 0;
                    decimal valorSu = 0;
                    if (valor > 0)
                    {
                        valorSu = valor - vCusto;
                        porcent = (valorSu / valor) * 100;
                        porcent = Math.Round(porcent, 2);
                        obj.info3 = valorSu.ToString("c2") + " (" + porcent + "%)";
                    }

                    decimal ticket = 0;
                    if (quantidade != 0)
                    {
                        ticket = valor / quantidade;
                    }
                    obj.info5 = ticket.ToString("c2") + " (" + quantidade + "%)";

                    l.Add(obj);

                    cnt++;
                }
            }

            listaModelBase.organizar.Add(new ChaveValorDado() { id = 0, valor = "Descrição crescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 1, valor = "Descrição decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 2, valor = "Quantidade decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 3, valor = "Quantidade crescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 4, valor = "Valor decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 5, valor = "Valor crescente" });

            listaModelBase.listaItens = l;


            return listaModelBase;
        }

        /// <summary>
        /// Groups receipts by seller: one row per seller found in Pessoa, labelled with id and
        /// name, plus one "Sem vendedor" row for receipts without a seller. Seller ids with no
        /// Pessoa row are not reported. Totals, margin and average follow the same formulas as the
        /// other reports, with the receipt count as quantity.
        /// </summary>
        public static ListaModelBase GetVendsCupomFiscalVendas(List<CupomFiscalVenda> query, DadosContext db)
        {
            ListaModelBase listaModelBase = new ListaModelBase();
            listaModelBase.organizar = new List<ChaveValorDado>();
            listaModelBase.filtrar = new List<ChaveValorDado>();

            List<RelatCupomFiscalVendaDado> l = new List<RelatCupomFiscalVendaDado>();

            if (query.Any())
            {
                int cnt = 1;
                var idsVends = query.Select(it => it.IdVendedor).Distinct();

                var objR1 = db.Pessoa.Where(it => idsVends.Contains(it.IdPessoa));
                foreach (var item in objR1)
                {
                    RelatCupomFiscalVendaDado obj = new RelatCupomFiscalVendaDado() { id = cnt, id1 = item.IdPessoa, info2 = "(" + item.IdPessoa + ") " + item.Nome };

                    var valor = query.Where(it => it.IdVendedor == item.IdPessoa).Sum(it => it.ValorTotalLiquido);
                    var quantidade = query.Where(it => it.IdVendedor == item.IdPessoa).Count();
                    var vCusto = query.Where(it => it.IdVendedor == item.IdPessoa).Sum(it => it.CustoTotalLiquido) ?? 0;

                    obj.tot1 = quantidade;
                    obj.tot2 = vCusto;
                    obj.tot3 = valor;

                    decimal porcent = 0;
                    decimal valorSu = 0;
                    if (valor > 0)
                    {
                        valorSu = valor - vCusto;
                        porcent = (valorSu / valor) * 100;
                        porcent = Math.Round(porcent, 2);
                        obj.info3 = valorSu.ToString("c2") + " (" + porcent + "%)";
                    }

                    decimal ticket = 0;
                    if (quantidade != 0)
                    {
                        ticket = valor / quantidade;
                    }
                    obj.info5 = ticket.ToString("c2") + " (" + quantidade + "%)";

                    l.Add(obj);
                    cnt++;
                }

                // Receipts without a seller are gathered in a last row, numbered after the named
                // sellers.
                if (query.Any(it => !it.IdVendedor.HasValue))
                {
                    RelatCupomFiscalVendaDado obj = new RelatCupomFiscalVendaDado() { id = cnt, info2 = "Sem vendedor" };

                    var valor = query.Where(it => !it.IdVendedor.HasValue).Sum(it => it.ValorTotalLiquido);
                    var quantidade = query.Where(it => !it.IdVendedor.HasValue).Count();
                    var vCusto = query.Where(it => !it.IdVendedor.HasValue).Sum(it => it.CustoTotalLiquido) ?? 0;

                    obj.tot1 = quantidade;
                    obj.tot2 = vCusto;
                    obj.tot3 = valor;

                    decimal porcent = 0;
                    decimal valorSu = 0;
                    if (valor > 0)
                    {
                        valorSu = valor - vCusto;
                        porcent = (valorSu / valor) * 100;
                        porcent = Math.Round(porcent, 2);
                        obj.info3 = valorSu.ToString("c2") + " (" + porcent + "%)";
                    }

                    decimal ticket = 0;
                    if (quantidade != 0)
                    {
                        ticket = valor / quantidade;
                    }
                    obj.info5 = ticket.ToString("c2") + " (" + quantidade + "%)";

                    l.Add(obj);
                    cnt++;
                }
            }

            listaModelBase.organizar.Add(new ChaveValorDado() { id = 0, valor = "Descrição crescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 1, valor = "Descrição decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 2, valor = "Quantidade decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 3, valor = "Quantidade crescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 4, valor = "Valor decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 5, valor = "Valor crescente" });

            listaModelBase.listaItens = l;


            return listaModelBase;
        }

        /// <summary>
        /// Same grouping by customer: one row per customer found in Pessoa, and receipts lacking a
        /// customer collected under "Cliente não identificado"; customer ids with no Pessoa row are
        /// not reported.
        /// </summary>
        public static ListaModelBase GetClientesCupomFiscalVendas(List<CupomFiscalVenda> query, DadosContext db)
        {
            ListaModelBase listaModelBase = new ListaModelBase();
            listaModelBase.organizar = new List<ChaveValorDado>();
            listaModelBase.filtrar = new List<ChaveValorDado>();

            List<RelatCupomFiscalVendaDado> l = new List<RelatCupomFiscalVendaDado>();

            if (query.Any())
            {
                int cnt = 1;
                var idsClientes = query.Select(it => it.IdClientes).Distinct();

                var objR1 = db.Pessoa.Where(it => idsClientes.Contains(it.IdPessoa));
                foreach (var item in objR1)
                {
                    RelatCupomFiscalVendaDado obj = new RelatCupomFiscalVendaDado() { id = cnt, id1 = item.IdPessoa, info2 = "(" + item.IdPessoa + ") " + item.Nome };

                    var valor = query.Where(it => it.IdClientes == item.IdPessoa).Sum(it => it.ValorTotalLiquido);
                    var quantidade = query.Where(it => it.IdClientes == item.IdPessoa).Count();
                    var vCusto = query.Where(it => it.IdClientes == item.IdPessoa).Sum(it => it.CustoTotalLiquido) ?? 0;

                    obj.tot1 = quantidade;
                    obj.tot2 = vCusto;
                    obj.tot3 = valor;

                    decimal porcent = 0;
                    decimal valorSu = 0;
                    if (valor > 0)
                    {
                        valorSu = valor - vCusto;
                        porcent = (valorSu / valor) * 100;
                        porcent = Math.Round(porcent, 2);
                        obj.info3 = valorSu.ToString("c2") + " (" + porcent + "%)";
                    }

                    decimal ticket = 0;
                    if (quantidade != 0)
                    {
                        ticket = valor / quantidade;
                    }
                    obj.info5 = ticket.ToString("c2") + " (" + quantidade + "%)";

                    l.Add(obj);
                    cnt++;
                }

                // The unidentified-customer row is added only when at least one receipt has no
                // customer, and is numbered after the named ones.
                if (query.Any(it => !it.IdClientes.HasValue))
                {
                    RelatCupomFiscalVendaDado obj = new RelatCupomFiscalVendaDado() { id = cnt, info2 = "Cliente não identificado" };

                    var valor = query.Where(it => !it.IdClientes.HasValue).Sum(it => it.ValorTotalLiquido);
                    var quantidade = query.Where(it => !it.IdClientes.HasValue).Count();
                    var vCusto = query.Where(it => !it.IdClientes.HasValue).Sum(it => it.CustoTotalLiquido) ?? 0;

                    obj.tot1 = quantidade;
                    obj.tot2 = vCusto;
                    obj.tot3 = valor;

                    decimal porcent = 0;
                    decimal valorSu = 0;
                    if (valor > 0)
                    {
                        valorSu = valor - vCusto;
                        porcent = (valorSu / valor) * 100;
                        porcent = Math.Round(porcent, 2);
                        obj.info3 = valorSu.ToString("c2") + " (" + porcent + "%)";
                    }

                    decimal ticket = 0;
                    if (quantidade != 0)
                    {
                        ticket = valor / quantidade;
                    }
                    obj.info5 = ticket.ToString("c2") + " (" + quantidade + "%)";

                    l.Add(obj);
                    cnt++;
                }
            }

            listaModelBase.organizar.Add(new ChaveValorDado() { id = 0, valor = "Descrição crescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 1, valor = "Descrição decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 2, valor = "Quantidade decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 3, valor = "Quantidade crescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 4, valor = "Valor decrescente" });
            listaModelBase.organizar.Add(new ChaveValorDado() { id = 5, valor = "Valor crescente" });

            listaModelBase.listaItens = l;


            return listaModelBase;
        }
    }
}
