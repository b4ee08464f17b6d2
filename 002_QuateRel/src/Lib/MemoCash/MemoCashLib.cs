/*
 * Places product orders on restaurant tables (mesas) and moves items between tables. Each table is
 * an open pre-sale (PreVendas) found by its reference text and the ECF of the point of sale.
 * PostMesa takes a key/value list and sends it to IncluirNaMesa (add items) or JuntarMesas (move
 * items). Both resolve the point of sale and ECF through GetPDVECF, normalise numeric table
 * references, and add each line through PreVendasLib.PostAddItemMesaDado inside one database
 * transaction. GetImprimirMesa and GetMesaAberta take a point-of-sale id instead and only look a
 * table up, to print it or to report whether it is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DorsaTix.Helpers;
using DorsaTix.MyModels;
using DorsaTix.MyModels.PreVendas;
using QuateRel.Lib.Helpers;
using QuateRel.Lib.ImpNaoFiscal;
using QuateRel.Lib.PreVendas;
using QuateRel.Models;

namespace QuateRel.Lib.MemoCash
{
    /// <summary>
    /// Results come back in ErroValidacaoDado. A failure carries titulo "v" and a message in erros,
    /// with no entidade. A success carries a value in entidade: the input list, a pre-sale id or a
    /// boolean.
    /// </summary>
    public class MemoCashLib
    {
        /// <summary>
        /// Reads the "acao" entry and dispatches on it. "0" adds items to a table and "2" moves
        /// items between tables. Any other text, including "1" or " 0", returns the invalid-action
        /// error.
        /// </summary>
        public static ErroValidacaoDado PostMesa(List<ChaveValorDado> lista, DadosContext db)
        {
            var acao = lista.FirstOrDefault(it => it.chave == "acao"); //0 - INCLUIR NA MESA, 2 - JUNTAR MESA
            if (acao == null)
            {
                return new ErroValidacaoDado()
                {
                    titulo = "v",
                    erros = "AÇÃO NÃO INFORMADA"
                };
            }
            if (acao.valor == "0")      return IncluirNaMesa(lista, db);
            else if (acao.valor == "2") return JuntarMesas(lista, db);
            return new ErroValidacaoDado()
            {
                titulo = "v",
                erros = "AÇÃO INVÁLIDA"
            };
        }

        /// <summary>
        /// Moves items from the table in "mesa1" to the table in "mesa2". With no "prod" entries it
        /// moves every item and deletes the origin pre-sale. With "prod" entries it moves only the
        /// items whose product code matches.
        /// </summary>
        private static ErroValidacaoDado JuntarMesas(List<ChaveValorDado> lista, DadosContext db)
        {
            // Every early return leaves this using block without Commit, so disposing the
            // transaction rolls back any items already added.
            using (IDbContextTransaction banrav = db.Database.BeginTransaction())
            {
                int idPdv = 0;
                int idECF = 0;
                // idPdv stays 0 when no valid "pdv" entry is given; idECF is always reset first.
                GetPDVECF(lista, db, ref idPdv, ref idECF);

                ErroValidacaoDado erro = null;
                var m1 = lista.FirstOrDefault(it => it.chave == "mesa1");
                if (m1 == null)
                {
                    erro = new ErroValidacaoDado()
                    {
                        titulo = "v",
                        erros = "PRIMEIRA MESA NÃO INFORMADA"
                    };
                    return erro;
                }
                var m2 = lista.FirstOrDefault(it => it.chave == "mesa2");
                if (m2 == null)
                {
                    erro = new ErroValidacaoDado()
                    {
                        titulo = "v",
                        erros = "MESA DESTINO NÃO INFORMADA"
                    };
                    return erro;
                }

                // A numeric reference is rewritten in its plain integer form, both locally and in
                // the list entry, so "007" becomes "7" before the lookup. Non-numeric references
                // are kept as they are.
                string refMesa1 = m1.valor;
                int mesa1 = 0;
                if (int.TryParse(m1.valor, out mesa1)) {
                    refMesa1 = mesa1.ToString();
                    m1.valor = refMesa1;
                }
                string refMesa2 = m2.valor;
                // mesa1 is reused only as the parse target for the second reference.
                if (int.TryParse(m2.valor, out mesa1)) {
                    refMesa2 = mesa1.ToString();
                    m2.valor = refMesa2;
                }

                QuateRel.Models.PreVendas mesa1Obj = null;
                QuateRel.Models.PreVendas mesa2Obj = null;
                var id = 0L;
                // Only the first pre-sale returned for the reference is used as the origin.
                var listMesa1 = PreVendasLib.GetPreVendasByReferecia(refMesa1, db, idECF);
                if (listMesa1 != null && listMesa1.Count > 0)
                {
                    mesa1Obj = listMesa1.FirstOrDefault();
                }
                if (mesa1Obj == null)
                {
                    erro = new ErroValidacaoDado()
                    {
                        titulo = "v",
                        erros = "MESA ORIGEM NÃO ENCONTRADA: " + m1.valor
                    };
                    return erro;
                }

                // The destination may not exist yet. mesa2Obj then stays null and the first moved
                // item goes in with idPreVenda 0.
                var listMesa2 = PreVendasLib.GetPreVendasByReferecia(refMesa2, db, idECF);
                if (listMesa2 != null && listMesa2.Count > 0)
                {
                    mesa2Obj = listMesa2.FirstOrDefault();
                }

                var prods = lista.Where(it => it.chave == "prod");
                // Moving a whole table onto itself is rejected. A partial move (with "prod"
                // entries) skips this check.
                if (!prods.Any() && mesa2Obj != null && mesa2Obj.IdPreVendas == mesa1Obj.IdPreVendas)
                {
                    erro = new ErroValidacaoDado()
                    {
                        titulo = "v",
                        erros = "MESA DESTINO IGUAL À MESA ORIGEM: " + m2.valor
                    };
                    return erro;
                }
                if (!prods.Any())
                {
                    foreach (QuateRel.Models.ItensPreVenda item in mesa1Obj.ItensPreVenda)
                    {
                        var novoItem = new ItemMesaDado();
                        novoItem.referencia = m2.valor;
                        // id is 0 on the first pass. After each add it takes the item's
                        // idPreVenda, so when the destination did not exist, later items carry the
                        // id left on the previous item.
                        novoItem.idPreVenda = id;
                        novoItem.idECF = idECF;
                        if (mesa2Obj != null)
                        {
                            novoItem.idPreVenda = mesa2Obj.IdPreVendas;
                        }
                        // The seller of the origin table is kept on each moved item, or 0 when it
                        // has none.
                        novoItem.idVend = mesa1Obj.IdVendedor ?? 0;

                        Produtos prod = null;
                        // Looks the product up by its base code. When a point of sale is known,
                        // the lookup is restricted to that point of sale.
                        if (idPdv <= 0)
                            prod = db.Produtos.Include(it => it.IdProdutosBaseNavigation).FirstOrDefault(it => it.IdProdutosBaseNavigation.Codigo == item.CodigoProduto);
                        else
                            prod = db.Produtos.Include(it => it.IdProdutosBaseNavigation).FirstOrDefault(it => it.IdProdutosBaseNavigation.Codigo == item.CodigoProduto && it.IdProdutosBaseNavigation.IdPontoVenda == idPdv);
                        
                        if (prod == null)
                        {
                            erro = new ErroValidacaoDado()
                            {
                                titulo = "v",
                                erros = "PRODUTO " + item.CodigoProduto + " NÃO ENCONTRADO!"
                            };
                            return erro;
                        }
                        novoItem.descricao = prod.IdProdutosBaseNavigation.Descricao;
                        novoItem.quant = item.Quantidade;
                        novoItem.tabelaProd = "V";
                        novoItem.idProdutos = prod.IdProdutos;
                        novoItem.composicaoStr = item.Composicao;
                        // The stored unit price is carried over only for products that allow price
                        // changes. Otherwise valorUnitProd keeps its default.
                        if (prod.PermiteAlterarPreco)
                        {
                            novoItem.valorUnitProd = item.ValorUnitario;
                        }

                        // Passes the current net total of the destination pre-sale, or 0 when Find
                        // returns nothing (for example id 0).
                        novoItem.totLiquidoPreVenda = db.PreVendas.Find(novoItem.idPreVenda)?.ValorTotalLiquido ?? 0;
                        erro = PreVendasLib.PostAddItemMesaDado(novoItem, db);
                        // A result without entidade counts as failure. Returning here rolls back
                        // the whole move.
                        if (erro.entidade == null)
                        {
                            return erro;
                        }
                        id = novoItem.idPreVenda;
                    } //foreach (ItensPreVenda item in mesa1Obj.ItensPreVenda)
                    // The origin items are deleted only after every item was added to the
                    // destination.
                    foreach (QuateRel.Models.ItensPreVenda item in mesa1Obj.ItensPreVenda)
                    {
                        db.ItensPreVenda.Remove(item);
                    }
                    db.PreVendas.Remove(mesa1Obj);
                    // One SaveChanges persists the deletion of the origin items and of the origin
                    // pre-sale.
                    db.SaveChanges();
                }
                else
                {
                    // Each "prod" entry moves at most one item: the first origin item with that
                    // code. For example, two entries with code 10 move two items of code 10,
                    // because the first one is removed from the collection before the second
                    // lookup.
                    foreach (ChaveValorDado itemLista in prods)
                    {
                        QuateRel.Models.ItensPreVenda item = mesa1Obj.ItensPreVenda.FirstOrDefault(it => it.CodigoProduto == itemLista.valor);
                        if (item != null)
                        {
                            var novoItem = new ItemMesaDado();
                            novoItem.referencia = m2.valor;
                            novoItem.idPreVenda = id;
                            novoItem.idECF = idECF;
                            if (mesa2Obj != null)
                            {
                                novoItem.idPreVenda = mesa2Obj.IdPreVendas;
                            }
                            novoItem.idVend = mesa1Obj.IdVendedor ?? 0;

                            Produtos prod = null;
                            if (idPdv <= 0)
                                prod = db.Produtos.Include(it => it.IdProdutosBaseNavigation).FirstOrDefault(it => it.IdProdutosBaseNavigation.Codigo == item.CodigoProduto);
                            else
                                prod = db.Produtos.Include(it => it.IdProdutosBaseNavigation).FirstOrDefault(it => it.IdProdutosBaseNavigation.Codigo == item.CodigoProduto && it.IdProdutosBaseNavigation.IdPontoVenda == idPdv);

                            if (prod == null)
                            {
                                erro = new ErroValidacaoDado()
                                {
                                    titulo = "v",
                                    erros = "PRODUTO " + item.CodigoProduto + " NÃO ENCONTRADO!"
                                };
                                return erro;
                            }
                            novoItem.descricao = prod.IdProdutosBaseNavigation.Descricao;
                            novoItem.quant = item.Quantidade;
                            novoItem.tabelaProd = "V";
                            novoItem.idProdutos = prod.IdProdutos;
                            novoItem.composicaoStr = item.Composicao;
                            if (prod.PermiteAlterarPreco)
                            {
                                novoItem.valorUnitProd = item.ValorUnitario;
                            }

                            novoItem.totLiquidoPreVenda = db.PreVendas.Find(novoItem.idPreVenda)?.ValorTotalLiquido ?? 0;
                            erro = PreVendasLib.PostAddItemMesaDado(novoItem, db);
                            if (erro.entidade == null)
                            {
                                return erro;
                            }
                            id = novoItem.idPreVenda;
                            // The item is removed from the in-memory collection as well as the
                            // context. This keeps the later Any check and the next FirstOrDefault
                            // in step with the database.
                            mesa1Obj.ItensPreVenda.Remove(item);
                            db.ItensPreVenda.Remove(item);
                            db.SaveChanges();
                        }
                    } //foreach (ChaveValorDado itemLista in prods)
                    // If items remain on the origin table, its totals are recalculated. If it was
                    // emptied, the pre-sale itself is deleted.
                    if (mesa1Obj.ItensPreVenda.Any())
                    {
                        PreVendasLib.AtualizarTotalPreVenda(db, mesa1Obj);
                    }
                    else
                    {
                        db.PreVendas.Remove(mesa1Obj);
                    }
                    db.SaveChanges();
                }
                // Commit happens only after every requested item was moved without error.
                banrav.Commit();
            }
            return new ErroValidacaoDado()
            {
                entidade = lista
            };
        }
        
        /// <summary>
        /// Adds the "prod" entries of the list to the table in "mesa", creating its pre-sale if
        /// needed. After committing, it prints kitchen and pre-sale copies according to the ECF's
        /// non-fiscal printer settings.
        /// </summary>
        private static ErroValidacaoDado IncluirNaMesa(List<ChaveValorDado> lista, DadosContext db)
        {
            using (IDbContextTransaction banrav = db.Database.BeginTransaction())
            {
                ErroValidacaoDado erro = null;
                var mesa = lista.FirstOrDefault(it => it.chave == "mesa");
                if (mesa == null)
                {
                    erro = new ErroValidacaoDado()
                    {
                        titulo = "v",
                        erros = "MESA NÃO INFORMADA"
                    };
                    return erro;
                }

                Pessoa pessoa = null;
                var vendEs = lista.FirstOrDefault(it => it.chave == "vend");
                if (vendEs != null)
                {
                    // An optional "vend" entry is matched against Pessoa.CartaoAcesso. An unknown
                    // card aborts before anything is added.
                    pessoa = db.Pessoa.FirstOrDefault(it => it.CartaoAcesso == vendEs.valor);
                    if (pessoa == null)
                    {
                        erro = new ErroValidacaoDado()
                        {
                            titulo = "v",
                            erros = "ATENDENTE " + vendEs.valor + " NÃO EXISTE"
                        };
                        return erro;
                    }
                }

                int idPdv = 0;
                int idECF = 0;
                GetPDVECF(lista, db, ref idPdv, ref idECF);

                string refMesa = mesa.valor;
                int mesa1 = 0;
                // A numeric table reference is normalised as in JuntarMesas, so "07" is stored and
                // looked up as "7".
                if (int.TryParse(mesa.valor, out mesa1)) {
                    refMesa = mesa1.ToString();
                    mesa.valor = refMesa;
                } //Formatar refMesa p/ ser na base: CMesa
                
                var id = 0L;
                QuateRel.Models.PreVendas preVendas = null;
                var listMesa1 = PreVendasLib.GetPreVendasByReferecia(refMesa, db, idECF);
                // With no open pre-sale for the reference, id stays 0 and preVendas stays null.
                if (listMesa1 == null || listMesa1.Count == 0)
                {
                    id = 0;
                }
                else
                {
                    preVendas = listMesa1.FirstOrDefault();
                    id = preVendas.IdPreVendas;
                }

                var param = db.ParametrosGerais.FirstOrDefault(it => it.Padrao);

                // Collects every item added, to be passed to the kitchen print after the commit.
                var listImp = new List<ItemMesaDado>();
                //relação de prod's na base local
                foreach (ChaveValorDado item in lista)
                {                
                    if (item.chave == "mesa")
                    {
                        //nada a fazer
                        continue;
                    } //tipo MESA e em MemoCash.NET não tem valor
                    else if (item.chave == "prod")
                    {                        
                        // Each "prod" entry becomes one line. Its quant field serves as an index
                        // that ties "comp" and "preco" entries to it.
                        var novoItem = new ItemMesaDado();
                        novoItem.referencia = refMesa;
                        novoItem.idPreVenda = id;
                        novoItem.idECF = idECF;
                        if (pessoa != null)
                        {
                            // The card holder becomes the seller only when the table has no seller
                            // yet. An existing seller on the pre-sale is kept.
                            if (preVendas == null || preVendas.IdVendedor == null)//Caso o idVendedor não esta setado entra
                            {
                                novoItem.idVend = pessoa.IdPessoa;
                            }
                            else//caso esteja 
                            {
                                novoItem.idVend = preVendas?.IdVendedor ?? 0;
                            }
                            novoItem.usuario = pessoa.Nome;
                        }
                        //Localizar produto na base: Codigo - com ponto de venda quando informado
                        Produtos prod = null;
                        // When no point of sale is known, or the ObjMem.NaoProdPdv flag is set,
                        // the product is found by code alone. Otherwise the code must also belong
                        // to that point of sale.
                        if (idPdv <= 0 || ObjMem.NaoProdPdv)
                            prod = db.Produtos.Include(it => it.IdProdutosBaseNavigation).FirstOrDefault(it => it.IdProdutosBaseNavigation.Codigo == item.valor);
                        else
                            prod = db.Produtos.Include(it => it.IdProdutosBaseNavigation).FirstOrDefault(it => it.IdProdutosBaseNavigation.Codigo == item.valor && it.IdProdutosBaseNavigation.IdPontoVenda == idPdv);
                        if (prod == null)
                        {
                            erro = new ErroValidacaoDado()
                            {
                                titulo = "v",
                                erros = "PRODUTO " + item.valor + " NÃO ENCONTRADO!"
                            };
                            return erro;
                        }
                        novoItem.descricao = prod.IdProdutosBaseNavigation.Descricao;
                        novoItem.quant = 1;
                        // info holds the quantity and defaults to 1 when empty. A non-numeric info
                        // makes int.Parse throw a FormatException.
                        if (!string.IsNullOrEmpty(item.info))
                        {
                            novoItem.quant = int.Parse(item.info);
                        }
                        novoItem.tabelaProd = "V";
                        novoItem.idProdutos = prod.IdProdutos;
                        
                        // Composition entries are those with chave "comp" and the same quant index
                        // as this product. Each is replaced by its Composicao description when one
                        // exists, and kept as the raw code otherwise.
                        var itensComp = lista.Where(it => it.quant == item.quant && it.chave == "comp");
                        foreach (ChaveValorDado itemComp in itensComp)
                        {
                           var comp = db.Composicao.FirstOrDefault(it => it.Codigo == itemComp.valor);
                            if (comp == null)
                            {
                                novoItem.composicaoStr = novoItem.composicaoStr + itemComp.valor + ", ";
                            }
                            else
                            {
                                novoItem.composicaoStr = novoItem.composicaoStr + comp.Descricao + ", ";
                            }
                        } //foreach (ChaveValorDado itemComp in itensComp)
                        if (!string.IsNullOrEmpty(novoItem.composicaoStr))
                        {
                            // For example "Queijo, Bacon, " becomes "Queijo, Bacon".
                            novoItem.composicaoStr = novoItem.composicaoStr.Substring(0, novoItem.composicaoStr.Length - 2); //vírgula e espaço final
                        }

                        decimal preco = 0;
                        // The price entry is matched by the same quant index. It is used only when
                        // the product allows price changes and the text is not empty.
                        var itPreco = lista.FirstOrDefault(it => it.quant == item.quant && it.chave == "preco");
                        if (prod.PermiteAlterarPreco && itPreco != null && !string.IsNullOrEmpty(itPreco.valor))
                        {
                            preco = UtilCliServ.ConverterDigitadoEmPreco(itPreco.valor);
                            novoItem.valorUnitProd = preco;
                        }

                        // The net total of the current pre-sale, or 0 while id is still 0.
                        novoItem.totLiquidoPreVenda = db.PreVendas.Find(novoItem.idPreVenda)?.ValorTotalLiquido ?? 0;
                        erro = PreVendasLib.PostAddItemMesaDado(novoItem, db);
                        // A failed add returns without Commit, so items added earlier in this call
                        // are rolled back.
                        if (erro.entidade == null)
                        {
                            return erro;
                        }
                        // Keeps the idPreVenda found on the item after the add, so the following
                        // "prod" entries go to the same pre-sale.
                        id = novoItem.idPreVenda;
                        listImp.Add(novoItem);
                    } //tipo CARD CODIGO PRODUTO E QUANTIDADE - info tem a QUANTIDADE - quant tem index
                } //foreach (ChaveValorDado item in lista)
                // Printing happens after the commit, so a print failure cannot undo the added
                // items.
                banrav.Commit();

                var imp = Util.GetImpNaoFiscal(idECF, db);
                // A ViasCozinha of 1 prints one kitchen copy, and any value of 2 or more prints
                // two. For example, 3 still gives two copies.
                if (imp.ViasCozinha > 0)
                {
                    ImpNaoFiscalLib.ImprimirPreVendasCozinha(id, listImp, db, false);
                    if (imp.ViasCozinha > 1)
                    {
                        ImpNaoFiscalLib.ImprimirPreVendasCozinha(id, listImp, db, false);
                    }
                }//Cozinha do ECF associado
                // Pre-sale copies follow the same rule: 1 prints once, 2 or more prints twice.
                if (imp.ViasPreVenda > 0)
                {
                    ImpNaoFiscalLib.ImprimirPreVenda(id, imp.IdImpNaoFiscais, 0, db);
                    if (imp.ViasPreVenda > 1)
                    {
                        ImpNaoFiscalLib.ImprimirPreVenda(id, imp.IdImpNaoFiscais, 0, db);
                    }
                }
            }
            return new ErroValidacaoDado()
            {
                entidade = lista
            };
        }

        /// <summary>
        /// Resolves the point of sale from the "pdv" entry and takes its ECF. idECF always ends at
        /// 0 unless a matching PontoVenda row is found, and idPdv changes only in that case.
        /// </summary>
        private static void GetPDVECF(List<ChaveValorDado> lista, DadosContext db, ref int idPdv, ref int idECF)
        {
            var pdvPar = lista.FirstOrDefault(it => it.chave == "pdv");//PONTOVENDA
            // Starts from the caller's idPdv, but TryParse overwrites it. A non-numeric "pdv" text
            // yields 0, and the lookup then searches for id 0.
            int idPdvPar = idPdv;
            idECF = 0;
            if (pdvPar != null)
            {
                int.TryParse(pdvPar.valor, out idPdvPar);
                var pdvObj = db.PontoVenda.FirstOrDefault(it => it.IdPontoVenda == idPdvPar);
                if (pdvObj != null)
                {
                    idPdv = pdvObj.IdPontoVenda;
                    idECF = pdvObj.IdEcf;
                }
            }
        }

        /// <summary>
        /// Prints the pre-sale of an open table found by reference and the ECF of the given point
        /// of sale. An unknown point of sale falls back to ECF 0.
        /// </summary>
        public static ErroValidacaoDado GetImprimirMesa(String referencia, int idPDV, DadosContext db)
        {
            using (IDbContextTransaction transaction = db.Database.BeginTransaction())
            {
                var pdvObj = db.PontoVenda.FirstOrDefault(it => it.IdPontoVenda == idPDV);
                var idECF = 0;
                if (pdvObj != null)
                {
                    idECF = pdvObj.IdEcf;
                }

                ErroValidacaoDado erro = null;
                var mesa1Obj = 0L;
                // The reference is used as given, without the numeric normalisation applied by the
                // posting methods.
                var listMesa1 = PreVendasLib.GetPreVendasByReferecia(referencia, db, idECF);
                if (listMesa1 == null || listMesa1.Count == 0)
                {
                    erro = new ErroValidacaoDado()
                    {
                        titulo = "v",
                        erros = "MESA NÃO LOCALIZADA"
                    };
                    return erro;
                }
                else
                {
                    // Only the first matching pre-sale is printed, and its id is returned in
                    // entidade.
                    mesa1Obj = listMesa1.FirstOrDefault().IdPreVendas;
                }

                ImpNaoFiscalLib.ImprimirPreVenda(mesa1Obj, 1, 0, db);

                return new ErroValidacaoDado()
                {
                    entidade = mesa1Obj
                };
            }
        }
        
        /// <summary>
        /// Reports in entidade whether a table with this reference is open for the ECF of the point
        /// of sale. An unknown point of sale uses ECF 0.
        /// </summary>
        public static ErroValidacaoDado GetMesaAberta(string referencia, int idPDV, DadosContext db)
        {
            var pdvObj = db.PontoVenda.FirstOrDefault(it => it.IdPontoVenda == idPDV);
            var idECF = 0;
            if (pdvObj != null)
            {
                idECF = pdvObj.IdEcf;
            }

            var listMesa = PreVendasLib.GetNumeroPrevendaDado(idECF, db);

            // Exact string comparison with the id of each open pre-sale, so "07" does not match a
            // table stored as "7".
            if (listMesa.Any(it => it.id == referencia))
            { 
                return new ErroValidacaoDado()
                {
                    entidade = true
                };
            }

            return new ErroValidacaoDado()
            {
                entidade = false
            };
        }//GetMesaAberta

    }
}
