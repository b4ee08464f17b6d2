using Microsoft.AspNetCore.Mvc;
using DorsaTix.Helpers;
using Microsoft.AspNetCore.Authorization;
using DorsaTix.MyModels.PreVendaOrcamento;
using DorsaTix.MyModels.PreVendas;
using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels;
using DorsaTix.Validations.PreVenda;
using QuateRel.Models;
using System;
using System.Collections.Generic;
using System.Linq;
namespace QuateRel.Lib.PreVendas
{
    /// <summary>
    /// Holds no state: every member is static and works only through the DadosContext passed in, so
    /// the caller owns the context's lifetime and any pending changes it carries when one of these
    /// methods calls SaveChanges.
    /// </summary>
    public class PreVendasLib
    {

        public static IQueryable<Models.PreVendas> GetPreVendasById(long idPreVendas, DadosContext ObjectContext)
        {
            // Returns a deferred query, so nothing reaches the database until the caller
            // enumerates it. Items are included whatever their situation, unlike
            // GetPreVendasByReferecia, which strips inactive ones.
            var ven = ObjectContext.PreVendas.Include(it => it.ItensPreVenda).Where(it => it.IdPreVendas == idPreVendas);
            return ven;
        }



        /// <summary>
        /// Lists open pre-sales as reference entries tagged with an age color. The ECF filter
        /// applies only when idECF is non-zero and the default parameters row exists with
        /// UsaProdPdv set; otherwise open pre-sales from every ECF are returned.
        /// </summary>
        public static List<NumeroPrevendaDado> GetNumeroPrevendaDado(int idECF, DadosContext db)
        {
            IQueryable<Models.PreVendas> preVendasCol = null;
            var param = db.ParametrosGerais.FirstOrDefault(it => it.Padrao);

            if (idECF != 0 && param != null && param.UsaProdPdv)
            {
                preVendasCol = db.PreVendas.Where(it => it.Coo == null && it.IdSituacoesItens == 1 && it.IdEcf == idECF);
            }
            else
                preVendasCol = db.PreVendas.Where(it => it.Coo == null && it.IdSituacoesItens == 1);
            List<NumeroPrevendaDado> lista = new List<NumeroPrevendaDado>();

            // Enumerating the IQueryable runs the query here, and each row is mapped without
            // loading its items.
            foreach (var it in preVendasCol)
            {
                NumeroPrevendaDado itCad = null;
                int cod = 0;
                // Numeric references are shown in canonical integer form, so '007' becomes '7',
                // matching the normalisation VerificaReferenciaPreVenda applies when saving.
                // Non-numeric references are kept as typed, and a null or empty reference produces
                // no entry at all.
                if (int.TryParse(it.NomeReferencia, out cod))
                {

                    itCad = new NumeroPrevendaDado
                    {
                        id = cod.ToString(),
                        idPreVenda = it.IdPreVendas,
                    };
                    lista.Add(itCad);

                }
                else
                {
                    if (!string.IsNullOrEmpty(it.NomeReferencia))
                    {
                        itCad = new NumeroPrevendaDado
                        {
                            id = it.NomeReferencia,
                            idPreVenda = it.IdPreVendas,
                        };
                        lista.Add(itCad);
                    }

                }


                // Age is measured from DataInicioEmissao to the local clock in four bands: up to
                // 20 minutes, up to 45, up to 120, and beyond. Example: a pre-sale opened 30
                // minutes ago fails the first test and takes the second color; one opened 3 hours
                // ago falls through to the last. A DataInicioEmissao in the future gives a
                // negative span and lands in the first band.
                if (itCad != null)
                {
                    var diff = DateTime.Now - it.DataInicioEmissao;
                    if (diff.TotalMinutes <= 20)
                    {
                        itCad.cor = "#FF4CA5FF";
                    }
                    else if (diff.TotalMinutes <= 45)
                    {
                        itCad.cor = "#FF4C4CFF";
                    }
                    else if (diff.TotalMinutes > 45 && diff.TotalMinutes <= 120)
                    {
                        itCad.cor = "#FFFFB64C";
                    }
                    else
                    {
                        itCad.cor = "#FFFF4C4C";
                    }
                }

            }

            return lista;
        }

        /// <summary>
        /// Loads open pre-sales with the given reference, with their items, as a materialised list.
        /// The reference is compared exactly as passed, so a caller holding '07' does not find a
        /// pre-sale saved as '7'. The ECF filter follows the same rule as in GetNumeroPrevendaDado
        /// but needs idECF greater than zero.
        /// </summary>
        public static List<Models.PreVendas> GetPreVendasByReferecia(string referencia, DadosContext db, int idECF = 0)
        {
            IQueryable<Models.PreVendas> query;

            var param = db.ParametrosGerais.FirstOrDefault(it => it.Padrao);

            if (idECF > 0 && param != null && param.UsaProdPdv)
            {
                query = db.PreVendas.Include(it => it.ItensPreVenda).Where(it => it.IdEcf == idECF);
            }
            else
            {
                query = db.PreVendas.Include(it => it.ItensPreVenda);
            }



            // The open-pre-sale conditions are added after the optional ECF filter, so both
            // branches end with the same reference, Coo and situation conditions.
            query = query.Where(it => it.NomeReferencia == referencia && it.Coo == null && it.IdSituacoesItens == 1);

            var lista = query.ToList();
            // Items whose situation is not 1 are taken out of each loaded pre-sale, so callers see
            // only active items. The inner loop walks a ToList copy because removing from the
            // collection being enumerated would throw.
            foreach (var it in lista)
            {
                foreach (var item in it.ItensPreVenda.ToList())
                {
                    if (item.IdSituacoesItens != 1)
                    {
                        it.ItensPreVenda.Remove(item);
                        // Detaching the removed item stops the context from tracking it, so a
                        // later SaveChanges on this context does not persist its removal from the
                        // collection.
                        db.Entry(item).State = EntityState.Detached;
                    }
                }
            }



            return lista;
        }

        /// <summary>
        /// Issues the next ticket number of the day. With UsaProdPdv set, the counter lives on the
        /// PontoVenda row of idECF; otherwise it lives on the default ParametrosGerais row. A
        /// missing row yields id 0 and saves nothing. The SaveChanges here writes every pending
        /// change in the context, not only the counter.
        /// </summary>
        public static ChaveValorDado GetProximaSenhaRestaurante(DadosContext db, int idECF = 0)
        {

            ChaveValorDado result = new ChaveValorDado();

            var param = db.ParametrosGerais.FirstOrDefault(it => it.Padrao);
            if (param != null && param.UsaProdPdv)
            {
                PontoVenda pv = db.PontoVenda.FirstOrDefault(it => it.IdEcf == idECF);
                if (pv == null)
                {
                    result.id = 0;
                }
                else
                {
                    // Counter rule: the first call on a new calendar day resets the counter to 1,
                    // and later calls that day add 1. Example: UltimaSenha 14 with DataUltSenha
                    // yesterday gives 1, and the next call today gives 2. With no stored date, the
                    // stored number (0 if null) is incremented instead of reset.
                    if (pv.DataUltSenha != null)
                    {
                        if (pv.DataUltSenha.Value.Date != DateTime.Now.Date)
                        {
                            pv.DataUltSenha = DateTime.Now;
                            pv.UltimaSenha = 1;
                        }
                        else
                        {
                            pv.DataUltSenha = DateTime.Now;
                            pv.UltimaSenha = pv.UltimaSenha.GetValueOrDefault() + 1;
                        }

                    }
                    else
                    {
                        pv.DataUltSenha = DateTime.Now;
                        pv.UltimaSenha = pv.UltimaSenha.GetValueOrDefault() + 1;
                    }
                    result.id = pv.UltimaSenha.GetValueOrDefault();
                    db.SaveChanges();
                }
            }
            else
            {
                if (param == null)
                {
                    result.id = 0;
                }
                else
                {
                    // Same daily reset and increment as the point-of-sale branch, applied to
                    // SeqVenda and DataSeqVenda of the shared parameters row, so every caller in
                    // this mode draws from one sequence.
                    if (param.DataSeqVenda != null)
                    {
                        if (param.DataSeqVenda.Value.Date != DateTime.Now.Date)
                        {
                            param.DataSeqVenda = DateTime.Now;
                            param.SeqVenda = 1;
                        }
                        else
                        {
                            param.DataSeqVenda = DateTime.Now;
                            param.SeqVenda = param.SeqVenda.GetValueOrDefault() + 1;
                        }

                    }
                    else
                    {
                        param.DataSeqVenda = DateTime.Now;
                        param.SeqVenda = param.SeqVenda.GetValueOrDefault() + 1;
                    }
                    result.id = param.SeqVenda.GetValueOrDefault();
                    db.SaveChanges();
                }
            }


            return result;

        }


        /// <summary>
        /// Appends a duplicate-reference message to erros and returns the combined text; the
        /// pre-sale itself is not saved. As a side effect, a reference that parses as an integer is
        /// rewritten on preVendas in canonical form, e.g. ' 12' or '012' become '12'.
        /// </summary>
        public static string VerificaReferenciaPreVenda(Models.PreVendas preVendas, string erros, DadosContext db)
        {

            var idRef = 0;
            Models.PreVendas local = null;
            var param = db.ParametrosGerais.FirstOrDefault(it => it.Padrao);
            // The lookup seeks another open pre-sale (Coo null, situation 1) with the same
            // reference, excluding this one by IdPreVendas. Under UsaProdPdv the search is limited
            // to the same IdEcf, so two ECFs can each hold the same reference.
            if (int.TryParse(preVendas.NomeReferencia, out idRef))
            {
                if (param != null && param.UsaProdPdv)
                {
                    preVendas.NomeReferencia = idRef.ToString();
                    local = db.PreVendas.FirstOrDefault(it => it.NomeReferencia == preVendas.NomeReferencia && it.Coo == null && it.IdSituacoesItens == 1 && it.IdPreVendas != preVendas.IdPreVendas && it.IdEcf == preVendas.IdEcf);
                }
                else
                {
                    preVendas.NomeReferencia = idRef.ToString();
                    local = db.PreVendas.FirstOrDefault(it => it.NomeReferencia == preVendas.NomeReferencia && it.Coo == null && it.IdSituacoesItens == 1 && it.IdPreVendas != preVendas.IdPreVendas);
                }
            }
            else
            {
                if (param != null && param.UsaProdPdv)
                {
                    local = db.PreVendas.FirstOrDefault(it => it.NomeReferencia == preVendas.NomeReferencia && it.Coo == null && it.IdSituacoesItens == 1 && it.IdPreVendas != preVendas.IdPreVendas && it.IdEcf == preVendas.IdEcf);
                }
                else
                {
                    local = db.PreVendas.FirstOrDefault(it => it.NomeReferencia == preVendas.NomeReferencia && it.Coo == null && it.IdSituacoesItens == 1 && it.IdPreVendas != preVendas.IdPreVendas);
                }
            }

            // A conflict is reported only when the pre-sale being checked is itself active, so one
            // saved with another situation can share a reference. The message names the other
            // pre-sale's id and its total, formatted as currency in the current culture.
            if (local != null && preVendas.IdSituacoesItens == 1)
            {
                erros += "Nome de referência já cadastrado para outra pré-venda."
                 + " ID: " + local.IdPreVendas + " VALOR: " + local.ValorTotalLiquido.ToString("c2") + "\n";
            }
            return erros;
        }


        /// <summary>
        /// Adds one product line to a pre-sale, creating the pre-sale first when ficha.idPreVenda
        /// is 0, then recomputes totals and saves. Errors come back as an ErroValidacaoDado with
        /// titulo 'v' and the message text; on success entidade holds ficha with the item and
        /// pre-sale ids filled in.
        /// </summary>
        public static ErroValidacaoDado PostAddItemMesaDado(ItemMesaDado ficha, DadosContext db)
        {
            // Divisor that turns the IBPT percentage into a fraction.
            Int32 limitePercentualAproxTribut = 100;
            string erro = "";
            // The pre-sale is loaded before the branch; when idPreVenda is 0 the result is
            // replaced by a new instance below.
            Models.PreVendas preVenda = db.PreVendas
                 .Include(it => it.ItensPreVenda)
                 .FirstOrDefault(it => it.IdPreVendas == ficha.idPreVenda);

            if (ficha.idPreVenda != 0)
            {
                if (preVenda == null)
                {
                    erro += "Pré-Venda não localizada\n";
                    return new ErroValidacaoDado()
                    {
                        titulo = "v",
                        erros = erro
                    };
                }
                // Existing pre-sale: it must still be open, and the net total the client sent must
                // equal the stored one exactly, so the addition is refused if the total changed
                // after the client read it. Both messages are collected before returning.
                if (preVenda.IdSituacoesItens != 1 || preVenda.Coo != null)
                {
                    erro += "Pré-Venda não esta ativa\n";
                }
                if (preVenda.ValorTotalLiquido != ficha.totLiquidoPreVenda)
                {
                    erro += "Conflito na Pré-Venda COMPARAÇÃO DE TOTAL LIQUIDO não confere\n";
                }
                if (erro != "")
                    return new ErroValidacaoDado() { titulo = "v", erros = erro };

            }
            else
            {

                // New pre-sale: a missing reference is recorded as an error, but processing goes
                // on so the reference check below can append its own message, and both are
                // returned together.
                if (string.IsNullOrEmpty(ficha.referencia))
                {
                    erro += "Informe uma referência\n";
                }
                // Defaults for a new header: TipoAcrescimo and TipoDesconto 'V', application order
                // 'D', open situation, opened now on the requesting ECF.
                preVenda = new Models.PreVendas()
                {
                    TipoAcrescimo = "V",
                    TipoDesconto = "V",
                    OrdemAplicacao = "D",
                    IdSituacoesItens = 1,
                    DataInicioEmissao = DateTime.Now,
                    IdEcf = ficha.idECF,
                };

                // Taking a ticket saves the counter through SaveChanges before this pre-sale is
                // added to the context, so the counter advances even when validation below then
                // fails.
                var senha = GetProximaSenhaRestaurante(db, ficha.idECF);

                if (senha != null)
                {
                    preVenda.Observacao = "SENHA: " + senha.id;
                }



                preVenda.Validada = true;
                // Add starts tracking the pre-sale, but nothing is written until the SaveChanges
                // at the end. The reference is assigned before the duplicate check so
                // VerificaReferenciaPreVenda can normalise it in place.
                db.PreVendas.Add(preVenda);
                preVenda.Idu = UtilCliServ.GetIDU();
                preVenda.NomeReferencia = ficha.referencia;

                erro = VerificaReferenciaPreVenda(preVenda, erro, db);

                if (erro != "")
                {
                    return new ErroValidacaoDado()
                    {
                        titulo = "v",
                        erros = erro
                    };
                }

            }


            // The product comes with its base record, which supplies the description, unit, code
            // and decimal places copied below.
            var prod = db.Produtos
               .Include(it => it.IdProdutosBaseNavigation)
               .FirstOrDefault(it => it.IdProdutos == ficha.idProdutos);

            if (prod == null)
            {
                return new ErroValidacaoDado()
                {
                    titulo = "v",
                    erros = "Produto não encontrado"
                };
            }

            // A zero or negative quantity is refused; no upper bound is checked.
            if (ficha.quant <= 0)
            {
                return new ErroValidacaoDado()
                {
                    titulo = "v",
                    erros = "Quantidade precisa ser maior que zero"
                };
            }
            var preDet = new Models.ItensPreVenda()
            {
                IdSituacoesItens = 1,
                TotalizadorParcial = "a",
            };

            if (string.IsNullOrEmpty(ficha.idu))
            {
                preDet.Idu = UtilCliServ.GetIDU();
            }
            else
            {
                preDet.Idu = ficha.idu;
            }
            // The unit price is chosen in three layers, each later one overriding the earlier: the
            // price table (empty or 'V' takes ValorVenda, 'A' ValorAtacado, 'P' ValorPromocional),
            // then a size price when that size has a positive price, then ficha.valorUnitProd when
            // positive. Example: table 'A' at 8.00 with size 'G' priced 12.00 gives 12.00;
            // valorUnitProd 11.00 then gives 11.00. Any other table code sets no price from the
            // table.
            if (string.IsNullOrEmpty(ficha.tabelaProd))
            {
                preDet.TabelaProdutos = "V";
                preDet.ValorUnitario = prod.ValorVenda;
            }
            else
            {
                preDet.TabelaProdutos = ficha.tabelaProd;
                if (ficha.tabelaProd == "V")
                {
                    preDet.ValorUnitario = prod.ValorVenda;
                }
                else if (ficha.tabelaProd == "A")
                {
                    preDet.ValorUnitario = prod.ValorAtacado;
                }
                else if (ficha.tabelaProd == "P")
                {
                    preDet.ValorUnitario = prod.ValorPromocional;
                }
            }

            // Tamanho is recorded only when its price is used, so a size with no positive price
            // leaves both the price and Tamanho as they were and the description without a suffix.
            if (!string.IsNullOrEmpty(ficha.tamanho))
            {
                if (ficha.tamanho == "B" && prod.PrecoB > 0)
                {
                    preDet.ValorUnitario = prod.PrecoB;
                    preDet.Tamanho = ficha.tamanho;
                }
                else if (ficha.tamanho == "P" && prod.PrecoP > 0)
                {
                    preDet.ValorUnitario = prod.PrecoP;
                    preDet.Tamanho = ficha.tamanho;
                }
                else if (ficha.tamanho == "M" && prod.PrecoM > 0)
                {
                    preDet.ValorUnitario = prod.PrecoM;
                    preDet.Tamanho = ficha.tamanho;
                }
                else if (ficha.tamanho == "G" && prod.PrecoG > 0)
                {
                    preDet.ValorUnitario = prod.PrecoG;
                    preDet.Tamanho = ficha.tamanho;
                }
                else if (ficha.tamanho == "F" && prod.PrecoF > 0)
                {
                    preDet.ValorUnitario = prod.PrecoF;
                    preDet.Tamanho = ficha.tamanho;
                }
            }

            if (ficha.valorUnitProd > 0)
            {
                preDet.ValorUnitario = ficha.valorUnitProd;
            }

            preDet.UsuarioExclusao = ficha.usuario;
            preDet.Quantidade = ficha.quant;
            preDet.Desconto = 0;
            preDet.Acrescimo = 0;
            // The description comes from the base product and gets the size code appended when a
            // size was applied, e.g. 'PIZZA' with 'G' becomes 'PIZZA G'.
            preDet.Descricao = prod.IdProdutosBaseNavigation.Descricao;
            if (!string.IsNullOrEmpty(preDet.Tamanho))
            {
                preDet.Descricao = preDet.Descricao + " " + preDet.Tamanho;
            }
            preDet.IdProdutos = prod.IdProdutos;
            preDet.CodigoUnidade = prod.IdProdutosBaseNavigation.UnidadeEstoque;
            preDet.CodigoProduto = prod.IdProdutosBaseNavigation.Codigo;
            preDet.Iat = prod.IdProdutosBaseNavigation.Iat;
            preDet.Ippt = prod.IdProdutosBaseNavigation.Ippt;
            preDet.CasasDecimaisQuantidade = prod.IdProdutosBaseNavigation.CasasDecimaisQuantidade;
            preDet.CasasDecimaisValorUnitario = prod.IdProdutosBaseNavigation.CasasDecimaisValor;
            preDet.IdCategoriasPagamento = prod.IdCategoriasPagamento;
            preDet.ValorCusto = prod.ValorCusto;
            preDet.Comissao = prod.Comissao;
            preDet.DescontoMaximoProd = prod.DescontoMaximo;
            preDet.IdTipoProduto = prod.IdTipoProduto;
            preDet.AliquotaStr = prod.CodigoSituacaoTributariaEcf;
            if (prod.IdTamanhos != null)
            {
                preDet.IdTamanhos = prod.IdTamanhos;
            }
            if (prod.IdCores != null)
            {
                preDet.IdCores = prod.IdCores;
            }
            preDet.NaoContabilizarNoAcrescimo = prod.NaoContabilizarNoAcrescimo;
            preDet.Composicao = ficha.composicaoStr;
            preDet.NaoImprimirCupom = prod.NaoImprimirCupom;
            preDet.ProdComNota = prod.ComNota;

            // VTotTrib is quantity × unit price × IBPT rate / 100, left unrounded here. Example: 2
            // × 10.00 at rate 12 gives 2.40. With no rate, VTotTrib stays unset, and
            // AtualizarTotalPreVenda counts it as 0.
            preDet.ImpostoIbpt = prod.ImpostoIbpt;
            if (preDet.ImpostoIbpt != null)
            {
                preDet.VTotTrib = preDet.Quantidade * preDet.ValorUnitario * (preDet.ImpostoIbpt / limitePercentualAproxTribut);
            }
            // The ISSQN rate takes precedence over the ICMS rate when both exist; with neither,
            // Aliquota keeps its default.
            if (prod.ProdutosIssqn != null && prod.ProdutosIssqn.Aliquota != null)
            {
                preDet.Aliquota = prod.ProdutosIssqn.Aliquota.GetValueOrDefault();
            }
            else if (prod.ProdutosIcms != null && prod.ProdutosIcms.Aliquota != null)
            {
                preDet.Aliquota = prod.ProdutosIcms.Aliquota.GetValueOrDefault();
            }

            // The new line carries no discount or surcharge, so its net total is unit price ×
            // quantity rounded to 2 places with Math.Round's default to-even rounding. Example: 3
            // × 4.175 = 12.525 rounds to 12.52.
            var totLiq = Math.Round(preDet.ValorUnitario * preDet.Quantidade + preDet.Acrescimo - preDet.Desconto, 2);
            preDet.ValorTotalLiquido = totLiq;
            preDet.TagImp = 1;
            preDet.ImpNaoFiscal = prod.ImpNaoFiscal;
            preDet.DataInclusao = DateTime.Now;
            // A positive idECF also moves an existing pre-sale to the requesting ECF.
            if (ficha.idECF > 0)
            {
                preVenda.IdEcf = ficha.idECF;
            }



            preVenda.ItensPreVenda.Add(preDet);

            // NumeroItem is the collection count after adding, and cancelled items count too, so a
            // pre-sale with 3 lines (one cancelled) gives the new item number 4.
            preDet.NumeroItem = preVenda.ItensPreVenda.Count;


            // The vendor is overwritten on every addition; idVend 0 is stored as null.
            if (ficha.idVend == 0)
            {
                preVenda.IdVendedor = null;
            }
            else
            {
                preVenda.IdVendedor = ficha.idVend;
            }

            // Totals are recomputed only after the item is in the collection, because
            // AtualizarTotalPreVenda sums ItensPreVenda.
            AtualizarTotalPreVenda(db, preVenda);

            // One SaveChanges writes the new header (if any), the item and the totals; the
            // database-generated ids are read back only after it.
            db.SaveChanges();
            ficha.idItensPreVenda = preDet.IdItensPreVenda;
            ficha.idPreVenda = preVenda.IdPreVendas;
            return new ErroValidacaoDado() { entidade = ficha };
        }

        /// <summary>
        /// Recomputes the header from active items (situation 1): Subtotal as the rounded sum of
        /// quantity × unit price, VTotTrib as the rounded sum of item taxes with null as 0, and a
        /// provisional net total that VerificaAcrescimoAutomatico then recomputes. Subtotal ignores
        /// per-item discount and surcharge, while the net total sums each item's ValorTotalLiquido,
        /// which includes them. Example: 2 × 10.00 with a 1.00 item discount plus 1 × 5.00 give
        /// Subtotal 25.00 and an item sum of 24.00. Nothing is saved here.
        /// </summary>
        public static void AtualizarTotalPreVenda(DadosContext db, Models.PreVendas preVenda)
        {


            preVenda.Subtotal = Math.Round(preVenda.ItensPreVenda.Where(i => i.IdSituacoesItens == 1)
                                    .Sum(d => d.Quantidade * d.ValorUnitario), 2);


            preVenda.VTotTrib = Math.Round(preVenda.ItensPreVenda.Where(i => i.IdSituacoesItens == 1)
                              .Sum(d => d.VTotTrib ?? 0), 2);




            var totLiq = preVenda.ItensPreVenda.Where(it => it.IdSituacoesItens == 1).Sum(it => it.ValorTotalLiquido);

            preVenda.ValorTotalLiquido = totLiq + preVenda.Acrescimo - preVenda.Desconto;

            VerificaAcrescimoAutomatico(preVenda, db);
        }

        /// <summary>
        /// Cancels a whole item or lowers its quantity, then recomputes totals and the automatic
        /// surcharge or discount inline and saves. Returns null on success, or an ErroValidacaoDado
        /// with titulo 'v' when the pre-sale is missing, no longer open, or lacks the item.
        /// </summary>
        public static ErroValidacaoDado DeleteItemMesaDado(long idPreVenda, int idItensPreVenda, string motivo, string usuario, decimal quant, DadosContext db)
        {
            Models.PreVendas preVenda = db.PreVendas
                .Include(it => it.ItensPreVenda)
                .FirstOrDefault(it => it.IdPreVendas == idPreVenda);
            if (preVenda == null)
            {
                return new ErroValidacaoDado()
                {
                    titulo = "v",
                    erros = "Pré-Venda não localizada"
                };
            }
            if (preVenda.IdSituacoesItens != 1 || preVenda.Coo != null)
            {
                return new ErroValidacaoDado()
                {
                    titulo = "v",
                    erros = "Pré-Venda não pode ser alteradaa"
                };
            }

            var det = preVenda.ItensPreVenda.FirstOrDefault(it => it.IdItensPreVenda == idItensPreVenda);
            if (det == null)
            {
                return new ErroValidacaoDado()
                {
                    titulo = "v",
                    erros = "Item da Pré-Venda não localizado"
                };
            }

            // A partial removal happens only when quant is strictly between 0 and the current
            // quantity: quantity 5 with quant 2 leaves 3, and the net total and VTotTrib are
            // recomputed for 3 units, VTotTrib rounded to 2 places. A quant of 0 or less, or of 5
            // or more, cancels the whole line instead. Both paths record the date, reason and user
            // of the exclusion.
            if (quant > 0 && quant < det.Quantidade)
            {
                det.Quantidade = det.Quantidade - quant;
                det.ValorTotalLiquido = Math.Round(det.Quantidade * det.ValorUnitario + det.Acrescimo - det.Desconto, 2);
                if (det.ImpostoIbpt != null)
                {
                    det.VTotTrib = Math.Round(det.Quantidade * det.ValorUnitario * det.ImpostoIbpt.Value / 100, 2);
                }
                det.DataExclusao = DateTime.Now;
                det.MotivoExclusao = motivo;
                det.UsuarioExclusao = usuario;
            }
            else
            {
                // Cancelling sets situation 0 and keeps the row with its exclusion data, so it
                // drops out of every active-item sum below.
                det.IdSituacoesItens = 0;
                det.DataExclusao = DateTime.Now;
                det.MotivoExclusao = motivo;
                det.UsuarioExclusao = usuario;
            }

            // From here the code repeats the arithmetic of AtualizarTotalPreVenda and
            // VerificaAcrescimoAutomatico, so a change to the totalling or surcharge rules has to
            // be made in both places.
            preVenda.Subtotal = Math.Round(preVenda.ItensPreVenda.Where(i => i.IdSituacoesItens == 1)
                                 .Sum(d => d.Quantidade * d.ValorUnitario), 2);

            //IMPOSTO IBPT
            preVenda.VTotTrib = Math.Round(preVenda.ItensPreVenda.Where(i => i.IdSituacoesItens == 1)
                             .Sum(d => d.VTotTrib ?? 0), 2);

            var totLiq = preVenda.ItensPreVenda.Where(it => it.IdSituacoesItens == 1).Sum(it => it.ValorTotalLiquido);
            preVenda.ValorTotalLiquido = totLiq + preVenda.Acrescimo - preVenda.Desconto;

            // FirstOrDefault with no ordering takes whichever company row the database returns
            // first; with no row, the header keeps the totals computed above.
            var emp = db.Empresas.FirstOrDefault();

            if (emp != null)
            {

                // References containing 'viagem' in any letter case, e.g. 'Viagem 3', are exempt
                // from the automatic rate; with a positive rate their discount and surcharge are
                // both zeroed.
                if (!(preVenda.NomeReferencia ?? "").ToLower().Contains("viagem"))
                {
                    if (emp.AcreDescAutomatico > 0)
                    {
                        preVenda.Subtotal = Math.Round(preVenda.ItensPreVenda.Where(i => i.IdSituacoesItens == 1)
                                            .Sum(d => d.Quantidade * d.ValorUnitario), 2);
                        // TipoAcreDesc false applies the rate as a discount on the subtotal. True
                        // applies it as a surcharge on the subtotal minus the net totals of active
                        // items flagged NaoContabilizarNoAcrescimo. Example: rate 10, subtotal
                        // 100.00 and flagged items worth 20.00 give Acrescimo 8.00. Whichever of
                        // the two fields is not set keeps its previous value.
                        if (!emp.TipoAcreDesc)
                        {
                            decimal desc = Math.Round(preVenda.Subtotal * emp.AcreDescAutomatico / 100, 2);
                            preVenda.Desconto = desc;

                        }
                        else
                        {
                            if (preVenda.ItensPreVenda.Any(it => it.NaoContabilizarNoAcrescimo == true && it.IdSituacoesItens == 1))
                            {

                                decimal itensNaoContabilizarNoAcrescimo = preVenda.ItensPreVenda.Where(it => it.NaoContabilizarNoAcrescimo == true && it.IdSituacoesItens == 1).Sum(it => it.ValorTotalLiquido);
                                var diff = preVenda.Subtotal - itensNaoContabilizarNoAcrescimo;

                                decimal porc = Math.Round(diff * emp.AcreDescAutomatico / 100, 2);

                                preVenda.Acrescimo = porc;
                            }
                            else
                            {
                                decimal acres = Math.Round(preVenda.Subtotal * emp.AcreDescAutomatico / 100, 2);
                                preVenda.Acrescimo = acres;
                            }


                        }

                        // The net total is recomputed because the surcharge or discount has just
                        // changed.
                        totLiq = preVenda.ItensPreVenda.Where(it => it.IdSituacoesItens == 1).Sum(it => it.ValorTotalLiquido);
                        preVenda.ValorTotalLiquido = totLiq + preVenda.Acrescimo - preVenda.Desconto;
                    }
                }
                else
                {
                    if (emp.AcreDescAutomatico > 0)
                    {
                        if ((preVenda.NomeReferencia ?? "").ToLower().Contains("viagem"))
                        {
                            preVenda.Desconto = 0;
                            preVenda.Acrescimo = 0;
                        }
                    }
                }

            }

            db.SaveChanges();

            return null;
        }

        /// <summary>
        /// Applies the company's automatic rate to a pre-sale in memory, then recomputes
        /// ValorTotalLiquido as the active items' net sum plus Acrescimo minus Desconto; nothing is
        /// saved. The rules match the inline block in DeleteItemMesaDado, but here the net total is
        /// recomputed on every path, including the exempt and no-company cases.
        /// </summary>
        public static void VerificaAcrescimoAutomatico(Models.PreVendas preVenda, DadosContext db)
        {
            var emp = db.Empresas.FirstOrDefault();

            if (emp != null)
            {
                if (!(preVenda.NomeReferencia ?? "").ToLower().Contains("viagem"))
                {
                    if (emp.AcreDescAutomatico > 0)
                    {
                        // Worked example in discount mode with rate 10: active items of 50.00 and
                        // 30.00 give Subtotal 80.00 and Desconto 8.00; if their net totals also
                        // sum to 80.00 and Acrescimo is 0, ValorTotalLiquido ends at 72.00.
                        preVenda.Subtotal = Math.Round(preVenda.ItensPreVenda.Where(i => i.IdSituacoesItens == 1)
                                             .Sum(d => d.Quantidade * d.ValorUnitario), 2);
                        if (!emp.TipoAcreDesc)
                        {
                            decimal desc = Math.Round(preVenda.Subtotal * emp.AcreDescAutomatico / 100, 2);
                            preVenda.Desconto = desc;

                        }
                        else
                        {
                            if (preVenda.ItensPreVenda.Any(it => it.NaoContabilizarNoAcrescimo == true && it.IdSituacoesItens == 1))
                            {

                                decimal itensNaoContabilizarNoAcrescimo = preVenda.ItensPreVenda.Where(it => it.NaoContabilizarNoAcrescimo == true && it.IdSituacoesItens == 1).Sum(it => it.ValorTotalLiquido);
                                var diff = preVenda.Subtotal - itensNaoContabilizarNoAcrescimo;

                                decimal porc = Math.Round(diff * emp.AcreDescAutomatico / 100, 2);

                                preVenda.Acrescimo = porc;
                            }
                            else
                            {
                                decimal acres = Math.Round(preVenda.Subtotal * emp.AcreDescAutomatico / 100, 2);
                                preVenda.Acrescimo = acres;
                            }


                        }

                    }
                }
                else
                {
                    // Exempt references with a positive rate have both fields zeroed, which
                    // removes a rate applied while the reference was different; with rate 0 their
                    // values are left as they were.
                    if (emp.AcreDescAutomatico > 0)
                    {
                        if ((preVenda.NomeReferencia ?? "").ToLower().Contains("viagem"))
                        {
                            preVenda.Desconto = 0;
                            preVenda.Acrescimo = 0;
                        }
                    }
                }

            }
            var totLiq = preVenda.ItensPreVenda.Where(it => it.IdSituacoesItens == 1).Sum(it => it.ValorTotalLiquido);
            preVenda.ValorTotalLiquido = totLiq + preVenda.Acrescimo - preVenda.Desconto;
        }


        /// <summary>
        /// Renames the open pre-sale whose reference equals nomeAtual exactly. A positive numeric
        /// new name is stored in canonical form ('08' becomes '8'), and zero, negative or
        /// non-numeric text is stored as given. Neither lookup is limited to an ECF, and any open
        /// pre-sale already holding the new name, including the one being renamed, blocks the
        /// change. On success entidade carries the stored name.
        /// </summary>
        public static ErroValidacaoDado GetAlterarNomeMesa(string nomeAtual, string nomeNovo, DadosContext db)
        {
            var preVenda = db.PreVendas.FirstOrDefault(it => it.NomeReferencia == nomeAtual && it.Coo == null && it.IdSituacoesItens == 1);
            if (preVenda == null)
            {
                return new ErroValidacaoDado()
                {
                    titulo = "v",
                    erros = "PRÉ-VENDA NÃO LOCALIZADA"
                };
            }


            int cod = 0;
            int.TryParse(nomeNovo, out cod);

            string nomeRef = nomeNovo;

            if (cod > 0)
            {
                nomeRef = cod.ToString();
            }

            if (db.PreVendas.Any(it => it.NomeReferencia == nomeRef && it.Coo == null && it.IdSituacoesItens == 1))
            {
                return new ErroValidacaoDado()
                {
                    titulo = "v",
                    erros = "JÁ EXISTE UMA PRÉ-VENDA COM O NOME"
                };
            }
            preVenda.NomeReferencia = nomeRef;
            db.SaveChanges();

            return new ErroValidacaoDado() { entidade = nomeRef };

        }

        /// <summary>
        /// Returns a deferred query over pre-sales with the navigations GetPreVendas reads. The
        /// date range is the filter applied here: when dataInicio differs from today's date, both
        /// bounds come from UtilDatasCliServ.GetDataInicio and GetDataFim; when it equals today, no
        /// date filter is added.
        /// </summary>
        public static IQueryable<Models.PreVendas> GetPreVendasByBusca(DateTime dataInicio, DateTime dataFim,
                int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<Models.PreVendas> query = null;

            query = db.PreVendas
                .Include(it => it.IdSituacoesItensNavigation)
                .Include(it => it.IdClientesNavigation)

                .Include(it => it.IdVendedorNavigation)
                .Include(it => it.IdVendedorNavigation.IdFuncionariosNavigation);


            // DateTime.Now.Date is midnight today, so a dataInicio carrying a time of day on
            // today's date still differs and gets filtered.
            if (dataInicio != DateTime.Now.Date)
            {
                DateTime dI = UtilDatasCliServ.GetDataInicio(dataInicio);
                query = query.Where(it => it.DataInicioEmissao >= dI);
                DateTime dF = UtilDatasCliServ.GetDataFim(dataFim);
                query = query.Where(it => it.DataInicioEmissao <= dF);
            }

            return query;



        }

        /// <summary>
        /// Builds the filter panel entries for a pre-sale query, each with a running id from 1 in
        /// the order added: one Período entry, four fixed Status entries, then grouped entries by
        /// vendor, client, reference, payment form and situation. Grouped entries other than
        /// payment forms carry their row count in quant, and each count is its own database query,
        /// so round trips grow with the number of distinct values.
        /// </summary>
        public static List<ChaveValorDado> GetFiltrosPreVendas(IQueryable<Models.PreVendas> query, bool comPeriodo, DadosContext db)
        {
            List<ChaveValorDado> filtro = new List<ChaveValorDado>();

            int idFiltro = 1;

            // comPeriodo only decides totVisivel on the Período entry; the entry is added either
            // way, so the ids of the entries that follow do not shift.
            if (comPeriodo)
            {
                filtro.Add(new ChaveValorDado()
                {
                    quant = 0,
                    quantVisivel = false,
                    id = idFiltro,
                    idInfo = 0,
                    chave = "Período",
                    valor = "",
                    totVisivel = true,
                    corFonte = "Blue"
                });
                idFiltro++;
            }
            else
            {
                filtro.Add(new ChaveValorDado()
                {
                    quant = 0,
                    quantVisivel = false,
                    id = idFiltro,
                    idInfo = 0,
                    chave = "Período",
                    valor = "",
                    totVisivel = false,
                    corFonte = "Blue"
                });
                idFiltro++;
            }

            // Status entries use idInfo 0 PENDENTES, 1 CONCLUÍDAS, 2 CANCELADAS and 3 TODAS, with
            // no count; these codes differ from the idStatus values 1 to 3 that GetPreVendas
            // assigns.
            filtro.Add(new ChaveValorDado()
            {
                quantVisivel = false,
                id = idFiltro,
                idInfo = 0,
                chave = "Status",
                valor = "PENDENTES",
            });
            idFiltro++;
            filtro.Add(new ChaveValorDado()
            {
                quantVisivel = false,
                id = idFiltro,
                idInfo = 1,
                chave = "Status",
                valor = "CONCLUÍDAS",
            });
            idFiltro++;
            filtro.Add(new ChaveValorDado()
            {
                quantVisivel = false,
                id = idFiltro,
                idInfo = 2,
                chave = "Status",
                valor = "CANCELADAS",
            });
            idFiltro++;
            filtro.Add(new ChaveValorDado()
            {
                quantVisivel = false,
                id = idFiltro,
                idInfo = 3,
                chave = "Status",
                valor = "TODAS",
            });
            idFiltro++;



            // Rows without a vendor share one 'Sem vendedor' entry with idInfo 0. Vendor names
            // come from Pessoa rows whose IdPessoa matches IdVendedor, with the id list passed to
            // the database as a subquery through Contains.
            if (query.Any(it => it.IdVendedor == null))
            {
                int count = query.Where(it => it.IdVendedor == null).Count();
                filtro.Add(new ChaveValorDado()
                {
                    quant = count,
                    quantVisivel = true,
                    id = idFiltro,
                    idInfo = 0,
                    chave = "Vendedor",
                    valor = "Sem vendedor",
                });
                idFiltro++;
            }

            if (query.Any(it => it.IdVendedor != null))
            {
                var chave = "Vendedor";

                var ids = query.Where(it => it.IdVendedor != null).Select(it => it.IdVendedor).Distinct();
                var dados = db.Pessoa.Where(it => ids.Contains(it.IdPessoa));
                foreach (var item in dados.ToList())
                {
                    var count = query.Where(it => it.IdVendedor == item.IdPessoa).Count();

                    filtro.Add(new ChaveValorDado()
                    {
                        quant = count,
                        quantVisivel = true,
                        id = idFiltro,
                        idInfo = item.IdPessoa,
                        chave = chave,
                        valor = item.Nome,
                    });

                    idFiltro++;
                }

            }

            // Clients follow the same pattern as vendors: one 'Cliente não identificado' entry for
            // rows without a client, then one entry per Pessoa matched by IdClientes.
            if (query.Any(it => it.IdClientes == null))
            {
                int count = query.Where(it => it.IdClientes == null).Count();
                filtro.Add(new ChaveValorDado()
                {
                    quant = count,
                    quantVisivel = true,
                    id = idFiltro,
                    idInfo = 0,
                    chave = "Cliente",
                    valor = "Cliente não identificado",
                });
                idFiltro++;
            }
            if (query.Any(it => it.IdClientes != null))
            {
                var chave = "Cliente";

                var ids = query.Where(it => it.IdClientes != null).Select(it => it.IdClientes).Distinct();
                var dados = db.Pessoa.Where(it => ids.Contains(it.IdPessoa));
                foreach (var item in dados.ToList())
                {
                    var count = query.Where(it => it.IdClientes == item.IdPessoa).Count();

                    filtro.Add(new ChaveValorDado()
                    {
                        quant = count,
                        quantVisivel = true,
                        id = idFiltro,
                        idInfo = item.IdPessoa,
                        chave = chave,
                        valor = item.Nome,
                    });

                    idFiltro++;
                }
            }


            // Null and empty references are grouped together as 'Sem referência'. Only the first
            // 50 distinct non-empty references get their own entry; the distinct list is loaded in
            // full before Take, and with no ordering the database decides which 50 those are.
            if (query.Any(it => it.NomeReferencia == null || it.NomeReferencia == ""))
            {
                int count = query.Where(it => it.NomeReferencia == null || it.NomeReferencia == "").Count();
                filtro.Add(new ChaveValorDado()
                {
                    quant = count,
                    quantVisivel = true,
                    id = idFiltro,
                    idInfo = 0,
                    chave = "Referência",
                    valor = "Sem referência",
                });
                idFiltro++;
            }
            if (query.Any(it => it.NomeReferencia != null && it.NomeReferencia != ""))
            {
                var chave = "Referência";
                var nomes = query.Where(it => it.NomeReferencia != null && it.NomeReferencia != "").Select(it => it.NomeReferencia).Distinct().ToList();
                foreach (var item in nomes.Take(50))
                {
                    var count = query.Where(it => it.NomeReferencia == item).Count();

                    filtro.Add(new ChaveValorDado()
                    {
                        quant = count,
                        quantVisivel = true,
                        id = idFiltro,
                        idInfo = 0,
                        chave = chave,
                        valor = item,
                    });

                    idFiltro++;
                }
            }

            // Payment forms are listed from the whole FormaPagamento table, not just those used in
            // the query, and carry no count; the block runs only if some pre-sale in the query has
            // a payment form.
            if (query.Any(it => it.IdFormaPagamento != null))
            {
                var chave = "Forma pagamento";
                var ids = db.FormaPagamento.ToList();
                foreach (var item in ids)
                {

                    filtro.Add(new ChaveValorDado()
                    {
                        quant = 0,
                        quantVisivel = false,
                        id = idFiltro,
                        idInfo = item.IdFormaPagamento,
                        chave = chave,
                        valor = item.Descricao,
                    });

                    idFiltro++;
                }


            }

            {
                // This block runs unconditionally: one entry per SituacoesItens row whose id
                // appears in the query, with idInfo set to that situation id.
                var chave = "Situação";
                var ids = query.Select(it => it.IdSituacoesItens).Distinct();
                var dados = db.SituacoesItens.Where(it => ids.Contains(it.IdSituacoesItens));
                foreach (var item in dados.ToList())
                {
                    var count = query.Where(it => it.IdSituacoesItens == item.IdSituacoesItens).Count();

                    filtro.Add(new ChaveValorDado()
                    {
                        quant = count,
                        quantVisivel = true,
                        id = idFiltro,
                        idInfo = item.IdSituacoesItens,
                        chave = chave,
                        valor = item.Descricao
                    });

                    idFiltro++;
                }
            }

            return filtro;

        }




        /// <summary>
        /// Maps already-loaded pre-sales to PreVendaDado rows and attaches the four fixed sort
        /// options; filtrar is returned empty. Each pre-sale needs IdSituacoesItensNavigation
        /// loaded, as GetPreVendasByBusca does, or reading its Descricao throws; client and vendor
        /// names are optional.
        /// </summary>
        public static ListaModelBase GetPreVendas(List<Models.PreVendas> query, DadosContext db)
        {

            ListaModelBase listaFinal = new ListaModelBase();

            listaFinal.organizar = new List<ChaveValorDado>();

            listaFinal.filtrar = new List<ChaveValorDado>();


            List<PreVendaDado> listaRetorno = new List<PreVendaDado>();



            if (query.Any())
            {
                foreach (var it in query)
                {


                    PreVendaDado pv = new PreVendaDado
                    {
                        id = it.IdPreVendas,
                        data = it.DataInicioEmissao,
                        total = it.ValorTotalLiquido,
                        desconto = it.Desconto,
                        acrescimo = it.Acrescimo,
                        referencia = it.NomeReferencia,
                        obs = it.Observacao,
                    };

                    pv.situacao = it.IdSituacoesItensNavigation.Descricao;
                    pv.corSituacao = it.IdSituacoesItensNavigation.CorFonte;

                    if (it.IdClientesNavigation != null)
                    {
                        pv.cliente = it.IdClientesNavigation.Nome;
                    }

                    if (it.IdVendedorNavigation != null && it.IdVendedorNavigation.IdFuncionariosNavigation != null)
                    {
                        pv.vendedor = it.IdVendedorNavigation.IdFuncionariosNavigation.Nome;
                    }


                    // Status follows the open rule: situation 1 without Coo is pending (1),
                    // situation 1 with Coo is concluded (2), and situation 0 is cancelled (3). Any
                    // other situation leaves status and idStatus at their defaults.
                    if (it.IdSituacoesItens == 1 && it.Coo == null)
                    {
                        pv.status = "PENDENTE";
                        pv.idStatus = 1;
                    }
                    else if (it.IdSituacoesItens == 1 && it.Coo != null)
                    {
                        pv.status = "CONCLUÍDA";
                        pv.idStatus = 2;
                    }
                    else if (it.IdSituacoesItens == 0)
                    {
                        pv.status = "CANCELADA";
                        pv.idStatus = 3;
                    }



                    listaRetorno.Add(pv);
                }
            }

            // Sort option ids are 0 date descending, 1 date ascending, 2 value ascending and 3
            // value descending; no sorting is applied here.
            listaFinal.organizar.Add(new ChaveValorDado() { id = 0, valor = "Data decrescente" });
            listaFinal.organizar.Add(new ChaveValorDado() { id = 1, valor = "Data crescente" });
            listaFinal.organizar.Add(new ChaveValorDado() { id = 2, valor = "Valor crescente" });
            listaFinal.organizar.Add(new ChaveValorDado() { id = 3, valor = "Valor decrescente" });
            listaFinal.listaItens = listaRetorno;





            return listaFinal;
        }



        /// <summary>
        /// Saves a whole pre-sale from the client in one transaction: header fields, reference
        /// check, deletion of items the client no longer sends, upsert of each item, renumbering
        /// and totals. Returns null after commit, titulo 'v' with text for validation errors, or
        /// titulo 'e' with the caught exception after a rollback. Header Acrescimo and Desconto
        /// come straight from ficha; VerificaAcrescimoAutomatico is not applied here.
        /// </summary>
        public static ErroValidacaoDado PostPreOrcaDado(PreOrcaDado ficha, DadosContext db)
        {
            Int32 limitePercentualAproxTribut = 100;
            // Validation by UtilPreOrca.ValidarPreOrcaDado runs before any database access, and a
            // non-empty result returns without opening a transaction.
            var erro = UtilPreOrca.ValidarPreOrcaDado(ficha);
            if (!string.IsNullOrEmpty(erro))
            {
                return new ErroValidacaoDado()
                {
                    titulo = "v",
                    erros = erro
                };
            }
            using (var transaction = db.Database.BeginTransaction())
            {
                Models.PreVendas obj = null;
                try
                {
                    obj = db.PreVendas
                        .Include(it => it.ItensPreVenda)
                        .FirstOrDefault(it => it.IdPreVendas == ficha.id);
                    // A ficha.id with no matching row, 0 included, creates a new pre-sale, which
                    // is added to the context only after the ticket and observation are set.
                    if (obj == null)
                    {
                        obj = new Models.PreVendas
                        {
                            TipoAcrescimo = "V",
                            TipoDesconto = "V",
                            OrdemAplicacao = "D",
                            IdSituacoesItens = 1,
                            DataInicioEmissao = ficha.data,
                            Idu = ficha.idu,
                            Validada = true,
                        };
                        obj.DataInicioEmissao = DateTime.Now;
                        if (string.IsNullOrEmpty(obj.Idu))
                        {
                            obj.Idu = UtilCliServ.GetIDU();
                        }
                        var emp = db.Empresas.FirstOrDefault();
                        // When the company row has BarRestaurante set and the header has a
                        // positive Acrescimo and a client id, the client's Bairro is looked up by
                        // exact name in Bairros, created in upper case when absent, and given the
                        // Acrescimo as Taxa1.
                        if (obj.Acrescimo > 0 && obj.IdClientes != null && obj.IdClientes > 0 && emp != null && emp.BarRestaurante)
                        {
                            Models.Pessoa pessoa = db.Pessoa.FirstOrDefault(it => it.IdPessoa == obj.IdClientes);
                            if (pessoa != null && !string.IsNullOrEmpty(pessoa.Bairro))
                            {
                                var bairro = db.Bairros.FirstOrDefault(it => it.Nome == pessoa.Bairro);
                                if (bairro == null)
                                {
                                    bairro = new Bairros() { Nome = pessoa.Bairro.ToUpper() };
                                    db.Bairros.Add(bairro);
                                }
                                bairro.Taxa1 = obj.Acrescimo;
                            }
                        }


                        // Only companies with BarRestaurante set get a ticket.
                        // GetProximaSenhaRestaurante saves its counter inside this transaction, so
                        // a later rollback also undoes the counter.
                        if (emp != null && emp.BarRestaurante)
                        {
                            var senha = GetProximaSenhaRestaurante(db, ficha.idECF);

                            if (senha != null)
                            {
                                obj.Observacao = obj.Observacao + " SENHA: " + senha.id;
                            }
                        }


                        db.PreVendas.Add(obj);
                    }

                    // Header fields are overwritten from ficha on every save, and an id of 0 for
                    // client, vendor or payment form is stored as null.
                    obj.IdClientes = ficha.idCli;
                    if (obj.IdClientes == 0)
                    {
                        obj.IdClientes = null;
                    }
                    obj.IdVendedor = ficha.idVend;
                    if (obj.IdVendedor == 0)
                    {
                        obj.IdVendedor = null;
                    }
                    obj.Acrescimo = ficha.acrescimo;
                    obj.Desconto = ficha.desconto;
                    obj.IdFormaPagamento = ficha.idFornmaPag;
                    if (obj.IdFormaPagamento == 0)
                    {
                        obj.IdFormaPagamento = null;
                    }
                    obj.Parcelas = ficha.parcelas;
                    obj.Subtotal = ficha.subTot;
                    obj.ValorTotalLiquido = ficha.tot;
                    obj.Operador = ficha.usuario;

                    // On a new pre-sale the client's observation is appended after the ticket text
                    // with a space between; on an existing one it replaces the whole observation,
                    // ticket text included.
                    if (obj.IdPreVendas == 0)
                    {
                        if (!string.IsNullOrEmpty(obj.Observacao))
                        {
                            obj.Observacao += " ";
                        }
                        obj.Observacao += ficha.obs;
                    }
                    else
                    {
                        obj.Observacao = ficha.obs;
                    }
                    obj.NomeReferencia = ficha.referencia;


                    obj.Validada = true;

                    // The reference is assigned first so VerificaReferenciaPreVenda can normalise
                    // it in place. Any result other than the empty string rolls back and is
                    // returned as the error text.
                    erro = VerificaReferenciaPreVenda(obj, erro, db);

                    if (erro != "")
                    {
                        transaction.Rollback();
                        return new ErroValidacaoDado()
                        {
                            titulo = "v",
                            erros = erro
                        };
                    }


                    // Stored items whose id is not in ficha.listaItens are removed from the
                    // collection and deleted from the table, not cancelled as in
                    // DeleteItemMesaDado. The deletion is saved before any item is written.
                    var idsItensFicha = ficha.listaItens.Select(it => it.id).Distinct();
                    var itensParaApagar = obj.ItensPreVenda.Where(it => !idsItensFicha.Contains(it.IdItensPreVenda));
                    foreach (var add in itensParaApagar.ToList())
                    {
                        obj.ItensPreVenda.Remove(add);
                        db.ItensPreVenda.Remove(add);
                    }
                    db.SaveChanges();


                    foreach (var item in ficha.listaItens)
                    {
                        Models.ItensPreVenda det = null;
                        // Only a positive id is looked up, and only among this pre-sale's own
                        // items; an id not found there is treated as a new item.
                        if (item.id > 0)
                        {
                            det = obj.ItensPreVenda.FirstOrDefault(it => it.IdItensPreVenda == item.id);
                        }
                        if (det == null)
                        {
                            //detalhe novo, cria e atribui valores...
                            det = new ItensPreVenda()
                            {
                                IdSituacoesItens = 1,
                                TotalizadorParcial = "a",
                                Idu = item.idu,

                            };
                            if (string.IsNullOrEmpty(item.idu))
                            {
                                det.Idu = UtilCliServ.GetIDU();
                            }
                        }



                        //Pega do cadastro de produtos
                        var prod = db.Produtos
                            .Include(it => it.IdProdutosBaseNavigation)
                            .Include(it => it.IdProdutosBaseNavigation.ProdutosInfo)
                            .Include(it => it.ProdutosIcms)
                            .FirstOrDefault(it => it.IdProdutos == item.idProd);


                        //Verifica se o produto ainda esta no cadastro
                        if (prod != null)
                        {
                            // When the product still exists, its catalogue data (codes,
                            // description, unit, tax fields, flags) is copied onto the item,
                            // overwriting earlier values; when it does not, an existing item keeps
                            // what it had and a new item gets none of it.
                            det.IdProdutos = prod.IdProdutos;
                            det.CodigoProduto = prod.IdProdutosBaseNavigation.Codigo;
                            det.Descricao = prod.IdProdutosBaseNavigation.Descricao;
                            det.Iat = prod.IdProdutosBaseNavigation.Iat;
                            det.Ippt = prod.IdProdutosBaseNavigation.Ippt;
                            det.CasasDecimaisQuantidade = prod.IdProdutosBaseNavigation.CasasDecimaisQuantidade;
                            det.CasasDecimaisValorUnitario = prod.IdProdutosBaseNavigation.CasasDecimaisValor;
                            det.Descricao = prod.IdProdutosBaseNavigation.Descricao;
                            det.CodigoUnidade = prod.IdProdutosBaseNavigation.UnidadeEstoque;
                            if (prod.ProdutosIcms != null)
                            {
                                det.Aliquota = prod.ProdutosIcms.Aliquota ?? 0;
                            }
                            det.AliquotaStr = prod.CodigoSituacaoTributariaEcf;
                            det.IdCategoriasPagamento = prod.IdCategoriasPagamento;
                            det.IdTipoProduto = prod.IdTipoProduto;
                            det.ValorCusto = prod.ValorCusto;
                            det.Comissao = prod.Comissao;
                            det.DescontoMaximoProd = prod.DescontoMaximo;
                            det.PadraoComposicao = prod.PadraoComposicao;
                            det.ImpNaoFiscal = prod.ImpNaoFiscal;
                            det.NaoImprimirCupom = prod.NaoImprimirCupom;
                            det.PrecoFixo = prod.NaoMudarPrecoProd;
                            det.PermiteAlterarPreco = prod.PermiteAlterarPreco;
                            det.ImpostoIbpt = prod.ImpostoIbpt;
                            det.IdPlanos = prod.IdPlanos;
                            det.PedirValidade = prod.PedirValidade;
                            det.ProdComNota = prod.ComNota;
                            det.IdTamanhos = prod.IdTamanhos;
                            det.IdCores = prod.IdCores;
                            det.NaoContabilizarNoAcrescimo = prod.NaoContabilizarNoAcrescimo;
                            det.PrecoCad = prod.ValorCusto;

                        }

                        // Discount, surcharge and unit price come from the client; a size with a
                        // positive product price then replaces the unit price, as in
                        // PostAddItemMesaDado, but no separate explicit-price override follows.
                        det.Desconto = item.desconto;
                        det.Acrescimo = item.acrescimo;
                        det.ValorTotalLiquido = item.tot;
                        det.ValorUnitario = item.vUnit;

                        if (prod != null && !string.IsNullOrEmpty(item.tamanho))
                        {
                            if (item.tamanho == "B" && prod.PrecoB > 0)
                            {
                                det.ValorUnitario = prod.PrecoB;
                                det.Tamanho = item.tamanho;
                            }
                            else if (item.tamanho == "P" && prod.PrecoP > 0)
                            {
                                det.ValorUnitario = prod.PrecoP;
                                det.Tamanho = item.tamanho;
                            }
                            else if (item.tamanho == "M" && prod.PrecoM > 0)
                            {
                                det.ValorUnitario = prod.PrecoM;
                                det.Tamanho = item.tamanho;
                            }
                            else if (item.tamanho == "G" && prod.PrecoG > 0)
                            {
                                det.ValorUnitario = prod.PrecoG;
                                det.Tamanho = item.tamanho;
                            }
                            else if (item.tamanho == "F" && prod.PrecoF > 0)
                            {
                                det.ValorUnitario = prod.PrecoF;
                                det.Tamanho = item.tamanho;
                            }
                        }
                        if (!string.IsNullOrEmpty(det.Tamanho))
                        {
                            det.Descricao = det.Descricao + " " + det.Tamanho;
                        }
                        det.Quantidade = item.quant;
                        // The situation comes from the client, so an item sent with a situation
                        // other than 1 is cancelled and drops out of the totals below.
                        det.IdSituacoesItens = item.idSituacao;
                        det.TabelaProdutos = item.tabela;
                        det.Composicao = item.composicao;
                        det.DataInclusao = item.alteradoEm;

                        if (prod != null && prod.ImpostoIbpt != null)
                        {
                            decimal percentualIbpt = prod.ImpostoIbpt.Value / limitePercentualAproxTribut;
                            decimal impostoIbptAux;
                            impostoIbptAux = det.ValorUnitario * percentualIbpt;
                            det.VTotTrib = Math.Round(impostoIbptAux, 2);
                        }
                        // The client's item.tot is replaced by the net total computed here: unit ×
                        // quantity + surcharge − discount, rounded to 2 places. Example: 2 × 7.50
                        // + 1.00 − 0.50 gives 15.50.
                        var totLiqCalc = Math.Round(det.ValorUnitario * det.Quantidade + det.Acrescimo - det.Desconto, 2);
                        det.ValorTotalLiquido = totLiqCalc;

                        // VTotTrib is quantity × unit price × the item's IBPT rate / 100, rounded
                        // to 2 places, or 0 when the item has no rate. Example: 2 × 10.00 at rate
                        // 12 gives 2.40.
                        if (det.ImpostoIbpt != null)
                        {
                            decimal valorTotal = (det.ValorUnitario * det.Quantidade);
                            decimal temp = ((det.ImpostoIbpt) ?? 0) / limitePercentualAproxTribut;

                            det.VTotTrib = valorTotal * temp;
                            det.VTotTrib = Math.Round(det.VTotTrib ?? 0, 2);

                        }
                        else
                        {
                            decimal valorTotal = 0;
                            det.VTotTrib = valorTotal;

                        }


                        // Each item is saved as soon as it is processed, within the open
                        // transaction.
                        obj.ItensPreVenda.Add(det);
                        db.SaveChanges();
                    }
                    // Items are renumbered 1, 2, 3… in collection order, cancelled ones included,
                    // so gaps left by deleted items close up.
                    int seq = 1;
                    foreach (var item in obj.ItensPreVenda)
                    {
                        item.NumeroItem = seq;
                        seq++;

                    }


                    // Header totals use the same formulas as AtualizarTotalPreVenda, so the
                    // client's subTot and tot stored earlier are overwritten.
                    obj.Subtotal = Math.Round(obj.ItensPreVenda.Where(i => i.IdSituacoesItens == 1)
                                 .Sum(d => d.Quantidade * d.ValorUnitario), 2);

                    obj.VTotTrib = Math.Round(obj.ItensPreVenda.Where(i => i.IdSituacoesItens == 1)
                                  .Sum(d => d.VTotTrib ?? 0), 2);

                    var totLiq = obj.ItensPreVenda.Where(it => it.IdSituacoesItens == 1).Sum(it => it.ValorTotalLiquido);
                    obj.ValorTotalLiquido = totLiq + obj.Acrescimo - obj.Desconto;

                    db.SaveChanges();
                    // ficha.id is set before commit so the caller gets the id of a newly created
                    // pre-sale.
                    ficha.id = obj.IdPreVendas;
                    transaction.Commit();
                }
                catch (Exception exception)
                {
                    // Any exception, one from SaveChanges included, rolls back everything done in
                    // the transaction, the ticket counter too, and is returned rather than thrown.
                    transaction.Rollback();
                    return new ErroValidacaoDado()
                    {
                        titulo = "e",
                        exception = exception
                    };
                }
            }
            return null;
        }
    }
}
