/*
 * Updates stock, reserved and fiscal stock, stock history, customer accounts, stored credits,
 * cash-drawer movements, plan subscriptions and service-order status when a sale
 * (CupomFiscalVenda) or a product return (Devolucoes) is applied or reversed. AtualizaEstoqueVenda
 * first turns the coupon's status and the removendo flag into a direction, converts each item's
 * quantity with ObtemQuantidadeVendaProd, and expands composed products before calling
 * AlterarEstoqueVenda. It then moves money and credits, and cancels any linked return through
 * AtualizaEstoqueDevolucoes, which follows the same path through AlterarEstoqueDevolucoes. All
 * edits are staged on the DadosContext passed in, and saving it is left to the caller. Missing
 * PessoaConta, TipoMovimento and DinheiroCupomControle rows are saved at once through the context
 * from ContextUtil.GetContext().
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using QuateRel.Models;
using QuateRel.Lib.Helpers;

namespace QuateRel.Lib.Estoque
{
    /// <summary>
    /// Stateless static helpers. Every method works only on the entities and the DadosContext it is
    /// given, so two calls share nothing beyond what that context tracks.
    /// </summary>
    public class EstoqueLib
    {        
        /// <summary>
        /// Picks the product whose stock a composition component should move. Only when
        /// param.OutraOs is on, the component's origin base code is "1003" and idPessoa is positive
        /// does it load the person. If that person's CodigoUf is "BA", it returns the first product
        /// whose base code is "1006". In every other case it returns the component's own origin
        /// product. The callers pass IdClientes ?? 0, so a sale without a client always keeps the
        /// original product. The result can be null when no "1006" product exists, and
        /// AlterarEstoqueVenda ignores a null product.
        /// </summary>
        public static Models.Produtos VerificaEtoqueComposicaoSeloAgua(int idPessoa, ComposicaoProdutos prodComposicao, ParametrosGerais param, Models.DadosContext ObjectContext)
        {
            // The checks run left to right, so the origin product's navigation chain is only read
            // when param is non-null and OutraOs is on. When that read happens,
            // IdProdutosOrigemNavigation and its base must be loaded.
            if(param !=null && param.OutraOs && prodComposicao.IdProdutosOrigemNavigation.IdProdutosBaseNavigation.Codigo == "1003" && idPessoa > 0)
            {
                // The person is read only after the cheaper checks pass. A missing person falls
                // through to the else branch and keeps the original product.
                var p = ObjectContext.Pessoa.FirstOrDefault(it => it.IdPessoa == idPessoa);
                if(p != null && p.CodigoUf == "BA")
                {
                    // The base and stock navigations are loaded here because the caller reads
                    // IdProdutosBaseNavigation.Codigo for the history text, and
                    // AlterarEstoqueVenda reads and writes ProdutosEstoque.
                    return ObjectContext.Produtos.Include("IdProdutosBaseNavigation").Include("ProdutosEstoque")
                        .FirstOrDefault(it=>it.IdProdutosBaseNavigation.Codigo == "1006");
                }
                else
                    return prodComposicao.IdProdutosOrigemNavigation;
            }
            else
                return prodComposicao.IdProdutosOrigemNavigation;
        }

        /// <summary>
        /// Returns the person's open account, meaning one whose DataFechamento is null. If there is
        /// none, it first creates one with zero totals and balance. Every account movement in this
        /// class goes through the account it returns.
        /// </summary>
        public static PessoaConta ObtemPessoaConta(int idPessoa, DadosContext ObjectContext)
        {
            // If the person has several open accounts, this takes whichever the database returns
            // first.
            var conta = ObjectContext.PessoaConta.FirstOrDefault(it => it.IdPessoa == idPessoa && it.DataFechamento == null);
            if (conta == null)
            {
                conta = new PessoaConta();
                // The new account is added and saved through the context from
                // ContextUtil.GetContext(), not through ObjectContext. The insert is therefore
                // committed here, independently of the caller's pending changes.
                var db = QuateRel.Lib.Helpers.ContextUtil.GetContext();
                db.PessoaConta.Add(conta);
                conta.DataAbertura = DateTime.Now;
                conta.IdPessoa = idPessoa;
                conta.Saldo = 0;
                conta.TotalCreditos = 0;
                conta.TotalDebitos = 0;
                db.SaveChanges();
                // The account is read again through ObjectContext so the caller gets it as loaded
                // by that context. Movements added to it later are then staged alongside the
                // caller's other changes.
                conta = ObjectContext.PessoaConta.FirstOrDefault(it => it.IdPessoa == idPessoa && it.DataFechamento == null);
            }

            return conta;
        }

        /// <summary>
        /// Applies a return when removendo is false and reverses it when removendo is true. First
        /// each returned product's stock moves, then the return's value is booked according to
        /// IdTipoDevolucoes. DevCredPessoa writes an account movement, DevCredStore adjusts the
        /// CreditosPessoa balance, and DevDinheiro writes a cash-drawer movement.
        /// AtualizaEstoqueVenda also calls this with removendo true when it cancels a return linked
        /// to a sale.
        /// </summary>
        public static void AtualizaEstoqueDevolucoes(Devolucoes devolucoes
            , DadosContext ObjectContext
            , bool removendo)
        {
            // Returning goods puts them back into stock, so applying the return increments stock
            // and removing the return takes the stock out again.
            bool incrementaEstoque = !removendo;

            // devolucoes.DevolucoesProdutos must already be loaded. An empty collection moves no
            // stock, but the money booking below still runs.
            foreach (var item in devolucoes.DevolucoesProdutos)
            {                
                Produtos p = null;
                // The product is reloaded with its base and stock so that the quantity conversion
                // and AlterarEstoqueDevolucoes can read them. p is dereferenced right after, so
                // the product row must exist.
                p = ObjectContext.Produtos.Include(it => it.IdProdutosBaseNavigation)
                    .Include(it => it.ProdutosEstoque)
                    .FirstOrDefault(it => it.IdProdutos == item.IdProdutos);

                //ACERTO QUANTIDADE RETORNADA
                decimal quantidade = ObtemQuantidadeVendaProd(item, p);

                // For a composed product, stock is moved on each composition row's
                // IdProdutosOrigemNavigation, scaled by the row's Quantidade, and not on p
                // directly.
                if (p.UsaComposicaoProdutos)
                {
                    // The composition rows are selected by IdProdutosOrigem equal to this product.
                    // The includes load the base (for the code) and the stock (for the stock
                    // change) of each row's origin product.
                    var composicao = ObjectContext.ComposicaoProdutos
                        .Include(it => it.IdProdutosOrigemNavigation)
                        .Include(it => it.IdProdutosOrigemNavigation.IdProdutosBaseNavigation)
                        .Include(it => it.IdProdutosOrigemNavigation.ProdutosEstoque)
                        .Where(it => it.IdProdutosOrigem == p.IdProdutos);

                    // Example: 2 units returned and a composition row with Quantidade 0.5 give
                    // quantidadeMovimentar 1 for that row's origin product.
                    foreach (var comp in composicao)
                    {
                        //retorna o estoque dos produtos de origem
                        decimal quantidadeMovimentar = comp.Quantidade * quantidade;
                        
                        // The parent product's base code is appended to the history text, so the
                        // history row shows which composed product caused the movement.
                        AlterarEstoqueDevolucoes(devolucoes, ObjectContext, incrementaEstoque, quantidadeMovimentar, comp.IdProdutosOrigemNavigation, " (COMPOSICAO " + p.IdProdutosBaseNavigation.Codigo + ")");
                    }
                }
                else
                {
                    // A plain product moves its own stock by the converted quantity, and the
                    // history text gets no suffix.
                    AlterarEstoqueDevolucoes(devolucoes, ObjectContext, incrementaEstoque, quantidade, p, "");
                }
            }

            /////////////////////////////////////////////////////////////////////////////
            //Atualiza Dados e créditos/débitos do Cupom
            ////////////////////////////////////////////////////////////////////////
            if (devolucoes.IdTipoDevolucoes == (int)QuateRel.Lib.Negocios.EnumTipoDevolucoes.DevCredPessoa)
            {
                // A credit needs an owner. The throw happens after the stock loop above has
                // already changed tracked entities, so those edits stay pending on ObjectContext
                // unless the caller discards them.
                if (devolucoes.IdCliente == null)
                {
                    throw new Exception("Cliente não definido, sem ele não é possível gerar créditos");
                }

                if (!removendo)
                {

                    // Applying the return credits the full TotalLiquido to the client's open
                    // account as a new movement tied to this return.
                    var conta = ObtemPessoaConta((int)devolucoes.IdCliente, ObjectContext);
                    var mov = new MovimentoContaPessoa();
                    mov.DataMovimento = DateTime.Now;
                    mov.Valor = devolucoes.TotalLiquido;
                    mov.IdDevolucoes = devolucoes.IdDevolucoes;
                    // The operator id is copied only when it is set and non-zero. The Operador
                    // text is copied whatever its value.
                    if (devolucoes.IdOperador != null && devolucoes.IdOperador != 0)
                    {
                        mov.IdOperador = devolucoes.IdOperador;
                    }
                    mov.Operador = devolucoes.Operador;
                    // Adding the movement to the account's collection attaches it to that tracked
                    // account, so it is inserted when the caller saves.
                    conta.MovimentoContaPessoa.Add(mov);
                    mov.Observacao = "Crédido de Devolução de Produtos " + devolucoes.Idu;

                    // The balance is always recomputed from the two running totals. Example:
                    // credits 100 and debits 30, plus a 20 return, give credits 120 and Saldo 90.
                    conta.TotalCreditos += (decimal)devolucoes.TotalLiquido;
                    mov.Credito = true;
                    conta.Saldo = conta.TotalCreditos - conta.TotalDebitos;
                }
                else
                {
                    // Removing the return leaves the earlier credit movement in place and books an
                    // opposing debit of the same TotalLiquido.
                    var conta = ObtemPessoaConta((int)devolucoes.IdCliente, ObjectContext);
                    var mov = new MovimentoContaPessoa();
                    mov.DataMovimento = DateTime.Now;
                    mov.Valor = devolucoes.TotalLiquido;
                    mov.IdDevolucoes = devolucoes.IdDevolucoes;
                    if (devolucoes.IdOperador != null && devolucoes.IdOperador != 0)
                    {
                        mov.IdOperador = devolucoes.IdOperador;
                    }
                    mov.Operador = devolucoes.Operador;
                    conta.MovimentoContaPessoa.Add(mov);
                    mov.Observacao = "Estorno de Devolução de Produtos " + devolucoes.Idu;

                    // Example: credits 120 and debits 30, reversing that 20 return, give debits 50
                    // and Saldo 70.
                    conta.TotalDebitos += (decimal)devolucoes.TotalLiquido;
                    mov.Credito = false;
                    conta.Saldo = conta.TotalCreditos - conta.TotalDebitos;
                }
            }
            else if (devolucoes.IdTipoDevolucoes == (int)QuateRel.Lib.Negocios.EnumTipoDevolucoes.DevCredStore)
            {
                // Store credit is kept per person, so a return without a client cannot be booked
                // here and throws as in the account case.
                if (devolucoes.IdCliente == null)
                {
                    throw new Exception("Cliente não definido, sem ele não é possível gerar créditos");
                }

                var idPessoa = (int)devolucoes.IdCliente;
                // One CreditosPessoa row per person is expected. If there is none, a new one is
                // added to ObjectContext and starts from the entity's default Credito.
                CreditosPessoa credPessoa = ObjectContext.CreditosPessoa.FirstOrDefault(it => it.IdPessoa == idPessoa);
                if (credPessoa == null)
                {
                    credPessoa = new CreditosPessoa();
                    credPessoa.IdPessoa = idPessoa;
                    ObjectContext.CreditosPessoa.Add(credPessoa);
                }
                // DataUltCredito is stamped on both apply and removal.
                credPessoa.DataUltCredito = DateTime.Now;

                if (removendo)
                {
                    // Removal takes back exactly what applying added. Example: Credito 50 with a
                    // 20 return becomes 70 when applied and returns to 50 when removed.
                    credPessoa.Credito -= (decimal)devolucoes.TotalLiquido;
                }
                else
                {
                    credPessoa.Credito += (decimal)devolucoes.TotalLiquido;
                }
            }
            else if (devolucoes.IdTipoDevolucoes == (int)QuateRel.Lib.Negocios.EnumTipoDevolucoes.DevDinheiro)
            {
                // A cash return is recorded as a withdrawal from the cash drawer (Suprimento
                // false), and its removal as a supply (Suprimento true).
                if (!removendo)
                {
                    // The movement type is found by a substring of its description, and the first
                    // matching row is used.
                    var tipoMovimento = ObjectContext.TipoMovimento.FirstOrDefault(it => it.Descricao.Contains("Devolução Dinheiro"));
                    if(tipoMovimento == null)
                    {
                        // When the type does not exist, it is created with IdTipoContaCliente 0
                        // and saved at once through a separate context. Its key is then available
                        // for the movement below.
                        var db = ContextUtil.GetContext();
                        tipoMovimento = new TipoMovimento();
                        tipoMovimento.Descricao = "Devolução Dinheiro";
                        tipoMovimento.IdTipoContaCliente = 0;
                        tipoMovimento.Suprimento = false;
                        db.TipoMovimento.Add(tipoMovimento);
                        db.SaveChanges();
                    }

                    if (tipoMovimento != null)
                    {
                        // The cash movement is tied to an Ecf. A return without IdEcf books
                        // nothing in the cash drawer.
                        if (devolucoes.IdEcf != null)
                        {
                            var maloteMov = new MaloteMovimentos();
                            maloteMov.IdTipoMovimento = tipoMovimento.IdTipoMovimento;
                            maloteMov.IdTipoContaPessoa = tipoMovimento.IdTipoContaCliente;
                            maloteMov.DataMovimento = DateTime.Now;
                            maloteMov.Valor = devolucoes.TotalLiquido;
                            // New cash movements always start in the Aberto state.
                            maloteMov.IdSituacoesItens = (int)QuateRel.Lib.Negocios.EnumSituacaoItensMovimento.Aberto;
                            maloteMov.Suprimento = false;
                            maloteMov.IdEcf = (int)devolucoes.IdEcf;
                            maloteMov.IdPessoa = devolucoes.IdCliente;
                            maloteMov.Motivo = "Devolução Dinheiro por Devolução de Produto " + devolucoes.Idu;
                            ObjectContext.MaloteMovimentos.Add(maloteMov);
                        }
                    }
                }
                else
                {
                    // Both spellings of the reversal description are accepted when searching, and
                    // a created type uses the "Estorno" spelling.
                    var tipoMovimento = ObjectContext.TipoMovimento
                        .FirstOrDefault(it => it.Descricao.Contains("Estorno Devolução Dinheiro") 
                            || it.Descricao.Contains("Extorno Devolução Dinheiro"));
                    if (tipoMovimento == null)
                    {
                        var db = ContextUtil.GetContext();
                        tipoMovimento = new TipoMovimento();
                        tipoMovimento.Descricao = "Estorno Devolução Dinheiro";
                        tipoMovimento.IdTipoContaCliente = 0;
                        // The reversal type is a supply, the opposite of the cash return's
                        // withdrawal.
                        tipoMovimento.Suprimento = true;
                        db.TipoMovimento.Add(tipoMovimento);
                        db.SaveChanges();
                    }

                    if (tipoMovimento != null)
                    {
                        // As when applying, no Ecf means no cash movement for the reversal.
                        if (devolucoes.IdEcf != null)
                        {
                            var maloteMov = new MaloteMovimentos();
                            maloteMov.IdTipoMovimento = tipoMovimento.IdTipoMovimento;
                            maloteMov.IdTipoContaPessoa = tipoMovimento.IdTipoContaCliente;
                            maloteMov.DataMovimento = DateTime.Now;
                            maloteMov.Valor = devolucoes.TotalLiquido;
                            maloteMov.IdSituacoesItens = (int)QuateRel.Lib.Negocios.EnumSituacaoItensMovimento.Aberto;
                            maloteMov.Suprimento = true;
                            maloteMov.IdEcf = (int)devolucoes.IdEcf;
                            maloteMov.IdPessoa = devolucoes.IdCliente;
                            maloteMov.Motivo = "Estorno Devolução Dinheiro por Devolução de Produto " + devolucoes.Idu;
                            ObjectContext.MaloteMovimentos.Add(maloteMov);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves one product's stock for a return and writes a ProdutosHistMudanca row with before
        /// and after values. A null p does nothing. Applying increments Estoque, increments fiscal
        /// stock only for returns tied to a fiscal sale, and lowers reserved stock for identified
        /// clients. Reversing lowers Estoque and raises reserved stock, and leaves fiscal stock
        /// unchanged.
        /// </summary>
        private static void AlterarEstoqueDevolucoes(Devolucoes devolucoes
            , DadosContext ObjectContext
            , bool incrementaEstoque
            , decimal quantidade
            , Produtos p
            , string obs)
        {            
            if (p != null)
            {
                if (incrementaEstoque)
                {
                    // The history row takes its "Antes" values before any stock field changes. The
                    // order of the assignments below matters for that reason.
                    var histMudanca = new ProdutosHistMudanca();
                    ObjectContext.ProdutosHistMudanca.Add(histMudanca);
                    histMudanca.DataMudanca = DateTime.Now;
                    histMudanca.IdProdutos = p.IdProdutos;
                    histMudanca.IdDevolucoes = devolucoes.IdDevolucoes;
                    histMudanca.Descricao = "INCREMENTA ESTOQUE DEVOLUÇÃO " + devolucoes.Idu + obs;
                    histMudanca.Usuario = devolucoes.Operador;
                    // p.ProdutosEstoque must be loaded and non-null here. The callers include it.
                    histMudanca.EstoqueAntes = p.ProdutosEstoque.Estoque;
                    histMudanca.EstoqueReservadoAntes = p.ProdutosEstoque.EstoqueReservado;
                    histMudanca.EstoqueFiscalAntes = p.ProdutosEstoque.EstoqueFiscal;
                    // Reserved stock is first recorded as unchanged with quantity 0. The reserved
                    // branch below overwrites both values when it runs.
                    histMudanca.EstoqueReservado = p.ProdutosEstoque.EstoqueReservado;
                    histMudanca.EstoqueReservadoQuant = 0;
                    // Example: Estoque 10 and a quantity of 3 give 13, and the history row keeps
                    // EstoqueAntes 10, Estoque 13 and EstoqueQuant 3.
                    p.ProdutosEstoque.Estoque = p.ProdutosEstoque.Estoque + quantidade;
                    histMudanca.Estoque = p.ProdutosEstoque.Estoque;
                    histMudanca.EstoqueQuant = quantidade;
                    // Fiscal stock moves only when the return refers to a fiscal sale, that is a
                    // positive CooVenda or a ChaveNferef that is neither empty nor "0". Otherwise
                    // the fiscal history fields keep their defaults.
                    if ((devolucoes.CooVenda != null && devolucoes.CooVenda > 0) || (!string.IsNullOrEmpty(devolucoes.ChaveNferef) && devolucoes.ChaveNferef != "0"))
                    {
                        p.ProdutosEstoque.EstoqueFiscal = p.ProdutosEstoque.EstoqueFiscal + quantidade;
                        histMudanca.EstoqueFiscal = p.ProdutosEstoque.EstoqueFiscal;
                        histMudanca.EstoqueFiscalQuant = quantidade;
                    }
                    
                    // Reserved stock applies only to products flagged UsaEstoqueReservado and
                    // returns with a positive IdCliente.
                    if (p.UsaEstoqueReservado)
                    {
                        if (devolucoes.IdCliente != null && devolucoes.IdCliente > 0)
                        {
                            histMudanca.EstoqueReservadoAntes = p.ProdutosEstoque.EstoqueReservado;
                            decimal quantidadeReservada = quantidade;
                            // Example: EstoqueReservado 5 and a quantity of 2 give 3. The
                            // ProdutosReservados row below records the 2 with Incremento false.
                            p.ProdutosEstoque.EstoqueReservado = p.ProdutosEstoque.EstoqueReservado - quantidadeReservada;
                            histMudanca.EstoqueReservado = p.ProdutosEstoque.EstoqueReservado;
                            histMudanca.EstoqueReservadoQuant = quantidadeReservada;

                            // Each reserved-stock change is also logged per person and per return,
                            // so a client's reservations can be traced.
                            var reserv = new ProdutosReservados();
                            reserv.IdDevolucoes = devolucoes.IdDevolucoes;
                            reserv.Data = DateTime.Now;
                            reserv.IdPessoa = (int)devolucoes.IdCliente;
                            reserv.IdProdutos = p.IdProdutos;
                            reserv.Incremento = false;
                            reserv.Quantidade = quantidadeReservada;
                            ObjectContext.ProdutosReservados.Add(reserv);
                        }
                    }
                }
                else if (!incrementaEstoque)
                {
                    var histMudanca = new ProdutosHistMudanca();
                    ObjectContext.ProdutosHistMudanca.Add(histMudanca);
                    histMudanca.DataMudanca = DateTime.Now;
                    histMudanca.IdProdutos = p.IdProdutos;
                    histMudanca.IdDevolucoes = devolucoes.IdDevolucoes;
                    histMudanca.Descricao = "ABATE ESTOQUE ESTORNO DEVOLUÇÃO " + devolucoes.Idu + obs;
                    histMudanca.Usuario = devolucoes.Operador;
                    histMudanca.EstoqueAntes = p.ProdutosEstoque.Estoque;
                    histMudanca.EstoqueReservadoAntes = p.ProdutosEstoque.EstoqueReservado;
                    histMudanca.EstoqueFiscalAntes = p.ProdutosEstoque.EstoqueFiscal;
                    histMudanca.EstoqueReservado = p.ProdutosEstoque.EstoqueReservado;
                    histMudanca.EstoqueReservadoQuant = 0;
                    // Example: Estoque 13, reversing a return of 3, goes back to 10.
                    p.ProdutosEstoque.Estoque = p.ProdutosEstoque.Estoque - quantidade;
                    histMudanca.Estoque = p.ProdutosEstoque.Estoque;
                    histMudanca.EstoqueQuant = quantidade;
                    // The reversal does not touch fiscal stock. The history row records it
                    // unchanged with quantity 0.
                    histMudanca.EstoqueFiscal = p.ProdutosEstoque.EstoqueFiscal;
                    histMudanca.EstoqueFiscalQuant = 0;

                    //DEVOLUÇÃO NO ESTOQUE RESERVADO APENAS SE POSSUIR IDCLIENTE
                    if (p.UsaEstoqueReservado)
                    {
                        if (devolucoes.IdCliente != null && devolucoes.IdCliente > 0)
                        {
                            histMudanca.EstoqueReservadoAntes = p.ProdutosEstoque.EstoqueReservado;
                            decimal quantidadeReservada = quantidade;
                            // The reversal restores the reservation that applying removed.
                            // Example: 3 with a quantity of 2 becomes 5, logged with Incremento
                            // true.
                            p.ProdutosEstoque.EstoqueReservado = p.ProdutosEstoque.EstoqueReservado + quantidadeReservada;
                            histMudanca.EstoqueReservado = p.ProdutosEstoque.EstoqueReservado;
                            histMudanca.EstoqueReservadoQuant = quantidadeReservada;

                            var reserv = new ProdutosReservados();
                            reserv.IdDevolucoes = devolucoes.IdDevolucoes;
                            reserv.Data = DateTime.Now;
                            reserv.IdPessoa = (int)devolucoes.IdCliente;
                            reserv.IdProdutos = p.IdProdutos;
                            reserv.Incremento = true;
                            reserv.Quantidade = quantidadeReservada;
                            ObjectContext.ProdutosReservados.Add(reserv);
                        }
                    }
                }
            }
        }

        //ABATE OU INCREMENTA ESTOQUE DE PRODUTO
        public static void AtualizaEstoqueVenda(CupomFiscalVenda cupomFiscalVenda
            , DadosContext ObjectContext
            , bool removendo = false)
        {
            //ABATE ESTOQUE = 1
            //INCREMENTA ESTOQUE = 0
            int abaterEstoque = 2;//2 NAO DEFINIDO
            // The direction code comes from the removendo flag and the coupon status. Removing a
            // coupon with status 1 gives 0 (stock goes back in), and removing any other status
            // gives 1 (stock comes out). Saving a status-1 coupon gives 1. Saving another status
            // gives 0 only if the coupon already has an IdCupomFiscalVenda. If it has none, the
            // code stays 2, and no branch below that tests for 1 or 0 runs.
            if (removendo)
            {
                if (cupomFiscalVenda.IdSituacoesItens == 1)
                {
                    abaterEstoque = 0; //INCREMENTA ESTOQUE
                }
                if (cupomFiscalVenda.IdSituacoesItens != 1)
                {
                    abaterEstoque = 1; //ABATE ESTOQUE
                }
            }
            else
            {
                if (cupomFiscalVenda.IdSituacoesItens == 1)
                {
                    abaterEstoque = 1;//ABATE ESTOQUE
                }
                if (cupomFiscalVenda.IdSituacoesItens != 1)
                {   
                    if (cupomFiscalVenda.IdCupomFiscalVenda > 0)//APENAS SE JÁ FOR UM CUPOM GERADO
                    {
                        abaterEstoque = 0; //INCREMENTA ESTOQUE
                    }
                }
            }
            
            // The default ParametrosGerais row decides below whether generic service-order coupons
            // skip item processing.
            var param = ObjectContext.ParametrosGerais.FirstOrDefault(it => it.Padrao);

            // Only items with IdSituacoesItens 1 move stock, serials or plans. Items in any other
            // state are ignored whatever the direction.
            foreach (var item in cupomFiscalVenda.ItensCupomFiscal.Where(it => it.IdSituacoesItens == 1))
            {
                // When the default parameters have OutraOsgenerica on and the coupon carries an
                // IduOrdemServicoGenerica, every item is skipped. No stock, serials or plans are
                // changed for such a coupon.
                if (param == null || !param.OutraOsgenerica || string.IsNullOrEmpty(cupomFiscalVenda.IduOrdemServicoGenerica))
                {
                    Produtos p = null;
                    // The product is reloaded with its base and stock for the conversion and the
                    // stock change. p is dereferenced below, so the item's product must exist.
                    p = ObjectContext.Produtos.Include(it => it.IdProdutosBaseNavigation)
                        .Include(it => it.ProdutosEstoque)
                        .FirstOrDefault(it => it.IdProdutos == item.IdProdutos);

                    // DataUltVenda is stamped in every direction, including a reversal.
                    p.DataUltVenda = DateTime.Now;

                    //ACERTO QUANTIDADE RETORNADA
                    decimal quantidade = ObtemQuantidadeVendaProd(item, p);

                    // A composed product moves the stock of its composition rows' origin products,
                    // each scaled by the row's Quantidade.
                    if (p.UsaComposicaoProdutos)
                    {
                        var composicao = ObjectContext.ComposicaoProdutos
                            .Include(it => it.IdProdutosOrigemNavigation)
                            .Include(it => it.IdProdutosOrigemNavigation.IdProdutosBaseNavigation)
                            .Include(it => it.IdProdutosOrigemNavigation.ProdutosEstoque)
                            .Where(it => it.IdProdutosOrigem == p.IdProdutos);

                        // With OutraOs on, each component may be swapped for another product by
                        // VerificaEtoqueComposicaoSeloAgua, depending on the client.
                        var paramComp = ObjectContext.ParametrosGerais.FirstOrDefault(it => it.Padrao);
                        foreach (var comp in composicao)
                        {
                            //abate o estoque dos produtos de origem
                            if(paramComp != null && paramComp.OutraOs)
                            {
                                // A coupon without a client passes 0, which keeps the component's
                                // original product.
                                var prodMovimentar = VerificaEtoqueComposicaoSeloAgua(cupomFiscalVenda.IdClientes ?? 0, comp, paramComp, ObjectContext);
                                decimal quantidadeMovimentar = comp.Quantidade * quantidade;
                                // The history suffix uses the code of the product actually moved.
                                // The ?. covers a null result, in which case AlterarEstoqueVenda
                                // does nothing.
                                AlterarEstoqueVenda(cupomFiscalVenda, ObjectContext, abaterEstoque, quantidadeMovimentar, prodMovimentar, " (COMPOSICAO " + prodMovimentar?.IdProdutosBaseNavigation.Codigo + ")");                                
                            }
                            else
                            {
                                decimal quantidadeMovimentar = comp.Quantidade * quantidade;
                                // Example: a line of 4 units and a composition Quantidade of 0.25
                                // move 1 unit. Here the suffix uses the parent product's code.
                                AlterarEstoqueVenda(cupomFiscalVenda, ObjectContext, abaterEstoque, quantidadeMovimentar, comp.IdProdutosOrigemNavigation, " (COMPOSICAO " + p.IdProdutosBaseNavigation.Codigo + ")");
                            }
                        }
                    }
                    else
                    {
                        // A plain product moves its own stock by the converted quantity, with no
                        // suffix.
                        AlterarEstoqueVenda(cupomFiscalVenda, ObjectContext, abaterEstoque, quantidade, p, "");
                    }

                    //MUDAR OS ESTOQUES DE SERIAIS
                    if (item.ItensCupomFiscalSeriais.Any())
                    {
                        // Each serial on the item is looked up and dereferenced, so it must exist.
                        // A sale (1) marks it unavailable and ties it to the coupon's Idu. A
                        // reversal (0) frees it and clears the link. Any other code only refreshes
                        // DataUltUpdate.
                        foreach (var itemSerial in item.ItensCupomFiscalSeriais)
                        {
                            var produtoSerial = ObjectContext.ProdutosSeriais.FirstOrDefault(it => it.IdProdutosSeriais == itemSerial.IdProdutosSeriais);
                            if (abaterEstoque == 1)
                            {
                                produtoSerial.Disponivel = false;
                                produtoSerial.IduItensCupomFiscal = cupomFiscalVenda.Idu;
                            }
                            else if (abaterEstoque == 0)
                            {
                                produtoSerial.Disponivel = true;
                                produtoSerial.IduItensCupomFiscal = null;
                            }
                            produtoSerial.DataUltUpdate = DateTime.Now;
                        }
                    }

                    // Plan handling needs a client, because a PlanosPessoa row belongs to a
                    // person.
                    if (cupomFiscalVenda.IdClientes != null)
                    {
                        // An item counts as a plan sale when it names a plan, a person plan by id,
                        // or a person plan by Idu.
                        if (item.IdPlanosPessoa != null || !string.IsNullOrEmpty(item.IduPessoaPlanos) || (item.IdPlanos != null ))
                        {
                            if (abaterEstoque == 1)
                            {
                                // When no existing person plan is referenced, selling the item
                                // creates a new subscription from the plan's settings.
                                if (item.IdPlanosPessoa == null && string.IsNullOrEmpty(item.IduPessoaPlanos))
                                {
                                    var plano = ObjectContext.Planos.FirstOrDefault(IT => IT.IdPlanos == item.IdPlanos);
                                    // The end date comes from the item's DataValidadePlano when
                                    // given. Otherwise it is now plus QtdDias when the plan
                                    // UsarDias, or now plus QtdMeses. Example: UsarDias with
                                    // QtdDias 30 ends 30 days from now.
                                    var dataFim = DateTime.Now;
                                    if(item.DataValidadePlano != null)
                                    {
                                        dataFim = (DateTime)item.DataValidadePlano;
                                    }
                                    else if (plano.UsarDias)
                                    {
                                        dataFim = dataFim.AddDays(plano.QtdDias);
                                    }
                                    else
                                    {
                                        dataFim = dataFim.AddMonths(plano.QtdMeses);
                                    }
                                    // A new subscription copies the plan's terms, starts at
                                    // DataInicioPlano or now, takes the item's net total as its
                                    // value and is marked "PAGO".
                                    var planoPessoa = new PlanosPessoa()
                                    {
                                        Ativo = true,
                                        CarenciaMeses = plano.CarenciaMeses,
                                        DataCadastro = DateTime.Now,
                                        DataInicio = (item.DataInicioPlano != null) ? (DateTime)item.DataInicioPlano : DateTime.Now,
                                        DataFim = dataFim,
                                        DiasSemana = plano.DiasSemana,
                                        IdPessoa = (int)cupomFiscalVenda.IdClientes,
                                        IdPlanos = plano.IdPlanos,
                                        QtdDias = plano.QtdDias,
                                        QtdMeses = plano.QtdMeses,
                                        ValorPago = "PAGO",
                                        Valor = item.ValorTotalLiquido,
                                        Idu = DorsaTix.Helpers.UtilCliServ.GetIDU()
                                    };

                                    // The new subscription's Idu is written back to the item. A
                                    // later reversal finds the subscription through
                                    // IduPessoaPlanos.
                                    item.IduPessoaPlanos = planoPessoa.Idu;
                                    ObjectContext.PlanosPessoa.Add(planoPessoa);
                                }
                                else
                                {
                                    //RENOVAÇÃO DE PLANO DE PESSOA
                                    var planoPessoa = ObjectContext.PlanosPessoa.FirstOrDefault(it => it.IdPlanosPessoa == item.IdPlanosPessoa || it.Idu == item.IduPessoaPlanos);
                                    if(planoPessoa != null)
                                    {
                                        planoPessoa.DataRenovacao = DateTime.Now;
                                        if (item.DataValidadePlano != null)
                                        {
                                            // A renewal extends from the current DataFim, not from
                                            // now. Example: a DataFim 10 days ahead with QtdDias
                                            // 30 moves to 40 days ahead. A DataValidadePlano on
                                            // the item replaces the end date outright.
                                            planoPessoa.DataFim = (DateTime) item.DataValidadePlano;
                                        }
                                        else if(planoPessoa.QtdDias > 0)
                                        {
                                            planoPessoa.DataFim = planoPessoa.DataFim.AddDays(planoPessoa.QtdDias);
                                        }
                                        else
                                        {
                                            // When QtdDias is not positive, the renewal adds
                                            // QtdMeses months instead.
                                            planoPessoa.DataFim = planoPessoa.DataFim.AddMonths(planoPessoa.QtdMeses);
                                        }
                                    }
                                }
                            }
                            else if (abaterEstoque == 0)
                            {
                                //SE NÃO ESTIVER DEFINIDO O PLANOPESSOA, DEVE APENAS ESTORNAR OS PLANOS UTILIZANDO O IDUPLANOPESSOA
                                if (!string.IsNullOrEmpty(item.IduPessoaPlanos))
                                {
                                    var planoPessoa = ObjectContext.PlanosPessoa.FirstOrDefault(it => it.Idu == item.IduPessoaPlanos);
                                    if (planoPessoa != null)
                                    {
                                        planoPessoa.Ativo = false;
                                        planoPessoa.ValorPago = "ESTORNADO";
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /////////////////////////////////////////////////////////////////////////////
            //Atualiza Dados e créditos/débitos do Cupom
            ////////////////////////////////////////////////////////////////////////
            if (cupomFiscalVenda != null)
            {
                // The monthly cash-and-coupon control only runs when the default parameters enable
                // PrintInteligenteCupom.
                ParametrosGerais paramGerais = ObjectContext.ParametrosGerais.FirstOrDefault(it => it.Padrao);
                if (paramGerais != null && paramGerais.PrintInteligenteCupom)
                {
                    //ABATE ESTOQUE = 1
                    //INCREMENTA ESTOQUE = 0
                    int mes = DateTime.Now.Month;
                    int ano = DateTime.Now.Year;
                    // Control rows are keyed by the current month and year of the clock, not by
                    // the coupon's date.
                    var dinCupomControle = ObjectContext.DinheiroCupomControle.FirstOrDefault(it => it.Mes == mes && it.Ano == ano);
                    if (dinCupomControle == null)
                    {
                        // A missing monthly row is created with every balance and limit at zero.
                        // It is saved through a separate context and then read again through
                        // ObjectContext, so the updates below are staged there.
                        dinCupomControle = new DinheiroCupomControle()
                        {
                            Mes = mes,
                            Ano = ano,
                            SaldoDinheiroCupom = 0,
                            SaldoCartaoCupom = 0,
                            SaldoSemCupomCartao = 0,
                            SaldoSemCupomDinheiro = 0,
                            Saldo = 0,
                            LimiteDiario = 0,
                            LimiteMensal = 0,
                            LimiteAnual = 0,
                            SaldoCartaoAno = 0,
                            SaldoDinheiroAno = 0,
                            SaldoSemCupomAno = 0,
                        };
                        var db = ContextUtil.GetContext();
                        db.DinheiroCupomControle.Add(dinCupomControle);
                        db.SaveChanges();
                        dinCupomControle = ObjectContext.DinheiroCupomControle.FirstOrDefault(it => it.Mes == mes && it.Ano == ano);
                    }
                    //ATUALIZA SALDO DO SITEMA DE CONTROLE DE DINHEIRO NO CUPOM
                    if (abaterEstoque == 1)
                    {
                        // A coupon counts as fiscal when Coo is positive or ChaveNfe is neither
                        // empty nor "0". A fiscal coupon with no GerarCupomFiscal payment adds to
                        // SaldoDinheiroCupom. A fiscal coupon with any such payment adds to
                        // SaldoCartaoCupom. The coupon total is recorded once in an item row keyed
                        // by IduCupom.
                        if (cupomFiscalVenda.Coo > 0 || (!string.IsNullOrEmpty(cupomFiscalVenda.ChaveNfe) && cupomFiscalVenda.ChaveNfe != "0"))
                        {
                            if (!cupomFiscalVenda.PagamentosCupomFiscal.Any(it => it.GerarCupomFiscal))
                            {
                                dinCupomControle.SaldoDinheiroCupom += cupomFiscalVenda.ValorTotalLiquido;
                                dinCupomControle.ItensDinheiroCupomControle.Add(new ItensDinheiroCupomControle()
                                {
                                    DataMovimento = DateTime.Now,
                                    CupomDinheiro = true,
                                    CupomCartao = false,
                                    SemCupomDinheiro = false,
                                    SemCupomCartao = false,
                                    Valor = cupomFiscalVenda.ValorTotalLiquido,
                                    IduCupom = cupomFiscalVenda.Idu
                                });
                            }
                            else
                            {
                                dinCupomControle.SaldoCartaoCupom += cupomFiscalVenda.ValorTotalLiquido;
                                dinCupomControle.ItensDinheiroCupomControle.Add(new ItensDinheiroCupomControle()
                                {
                                    DataMovimento = DateTime.Now,
                                    CupomDinheiro = false,
                                    CupomCartao = true,
                                    SemCupomDinheiro = false,
                                    SemCupomCartao = false,
                                    Valor = cupomFiscalVenda.ValorTotalLiquido,
                                    IduCupom = cupomFiscalVenda.Idu
                                });
                            }
                            //VERIFICA SE É UMA VENDA SEM CUPOM
                        }
                        else if (cupomFiscalVenda.PagamentosCupomFiscal.Any(it => it.GerarCupomFiscal))
                        {
                            dinCupomControle.SaldoSemCupomCartao += cupomFiscalVenda.ValorTotalLiquido;
                            dinCupomControle.ItensDinheiroCupomControle.Add(new ItensDinheiroCupomControle()
                            {
                                DataMovimento = DateTime.Now,
                                CupomDinheiro = false,
                                CupomCartao = false,
                                SemCupomDinheiro = false,
                                SemCupomCartao = true,
                                Valor = cupomFiscalVenda.ValorTotalLiquido,
                                IduCupom = cupomFiscalVenda.Idu
                            });
                        }
                        else
                        {
                            dinCupomControle.SaldoSemCupomDinheiro += cupomFiscalVenda.ValorTotalLiquido;
                            dinCupomControle.ItensDinheiroCupomControle.Add(new ItensDinheiroCupomControle()
                            {
                                DataMovimento = DateTime.Now,
                                CupomDinheiro = false,
                                CupomCartao = false,
                                SemCupomDinheiro = true,
                                SemCupomCartao = false,
                                Valor = cupomFiscalVenda.ValorTotalLiquido,
                                IduCupom = cupomFiscalVenda.Idu
                            });
                        }
                    }
                    else if (abaterEstoque == 0)
                    {
                        // A reversal leaves the fiscal balances as they are. Only the two
                        // non-fiscal balances are reduced, and the matching item row is found by
                        // IduCupom.
                        if (cupomFiscalVenda.Coo > 0 || (!string.IsNullOrEmpty(cupomFiscalVenda.ChaveNfe) && cupomFiscalVenda.ChaveNfe != "0"))
                        {
                            //VERIFICA SE É UMA VENDA SEM CUPOM
                        }
                        else if (cupomFiscalVenda.PagamentosCupomFiscal.Any(it => it.GerarCupomFiscal))
                        {
                            // The same bucket rule as the sale decides which balance is reduced.
                            // The first item row with this coupon's IduCupom is deleted.
                            dinCupomControle.SaldoSemCupomCartao -= cupomFiscalVenda.ValorTotalLiquido;
                            var semCupomCartao = ObjectContext.ItensDinheiroCupomControle.FirstOrDefault(it => it.IduCupom == cupomFiscalVenda.Idu);
                            if(semCupomCartao != null)
                            {
                                ObjectContext.Remove(semCupomCartao);
                            }
                        }
                        else
                        {
                            dinCupomControle.SaldoSemCupomDinheiro -= cupomFiscalVenda.ValorTotalLiquido;
                            var semCupomDin = ObjectContext.ItensDinheiroCupomControle.FirstOrDefault(it => it.IduCupom == cupomFiscalVenda.Idu);
                            if (semCupomDin != null)
                            {
                                ObjectContext.Remove(semCupomDin);
                            }
                        }
                    }
                }
            }
            /////////////////////////////////////////////////////////////////////////////
            //CASO NÃO SEJA UMA VENDA DEVOLUÇÃO, ATUALIZA CREDITOS E DEBITOS DA PESSOA
            ////////////////////////////////////////////////////////////////////////
            int idTipoPessoa = 0;
            if (cupomFiscalVenda.IdClientes != null && cupomFiscalVenda.IdClientes != 0)
            {
                var cliente = ObjectContext.Pessoa.FirstOrDefault(it => it.IdPessoa == cupomFiscalVenda.IdClientes);
                if (cliente != null)
                {
                    // The client's DataUltCompra is stamped in any direction.
                    cliente.DataUltCompra = DateTime.Now;
                }
                //caso o recebimento seja tudo em conta-pessoal, aqui efetua os créditos e débitos
                var conta = ObtemPessoaConta((int)cupomFiscalVenda.IdClientes, ObjectContext);
                var dbFormasPagamento = ObjectContext.FormaPagamento;
                // Only the first Empresas row is read. Its OutroReciboBoleto flag chooses the
                // duplicata numbering below.
                var dbEmpresas = ObjectContext.Empresas.FirstOrDefault();
                var outraBoletoConfigurada = false;
                int qtdPags = 0;
                if(dbEmpresas != null)
                {
                    outraBoletoConfigurada = dbEmpresas.OutroReciboBoleto;
                }

                if (outraBoletoConfigurada)
                {
                    // qtdPags counts every payment with a DataReferencia and becomes the "of n"
                    // part of the duplicata numbers.
                    if (cupomFiscalVenda.PagamentosCupomFiscal.Any(it => it.DataReferencia != null))
                    {
                        qtdPags = cupomFiscalVenda.PagamentosCupomFiscal.Where(it => it.DataReferencia != null).Count();
                    }
                }

                // numDup starts at 1 and advances only when a duplicata is created.
                int numDup = 1;
                foreach (var itemPag in cupomFiscalVenda.PagamentosCupomFiscal)
                {
                    // Each payment's form of payment is looked up. A payment whose form is not
                    // found is skipped entirely.
                    var forma = dbFormasPagamento.FirstOrDefault(it => it.IdFormaPagamento == itemPag.IdFormaPagamento);
                    if (forma != null)
                    {
                        //VERIFICA SE O RECEBIMENTO SERÁ NA CONTA CONVÊNIO
                        if (forma.IdTipoContaCliente > 0)
                        {
                            idTipoPessoa = forma.IdTipoContaCliente;

                            var mov = new MovimentoContaPessoa();
                            mov.DataMovimento = DateTime.Now;
                            mov.Valor = itemPag.ValorPago;
                            mov.IdCupomFiscalVenda = cupomFiscalVenda.IdCupomFiscalVenda;
                            if (cupomFiscalVenda.IdOperador != null && cupomFiscalVenda.IdOperador != 0)
                            {
                                mov.IdOperador = cupomFiscalVenda.IdOperador;
                            }
                            mov.Operador = cupomFiscalVenda.Operador;
                            conta.MovimentoContaPessoa.Add(mov);

                            // On a sale, type 1 adds to TotalCreditos and type 2 adds to
                            // TotalDebitos. A reversal books the opposite side. Example: a type-2
                            // payment of 80 adds 80 to debits on sale and 80 to credits on
                            // reversal, so the balance returns to where it was.
                            if (abaterEstoque == 1)
                            {
                                mov.Observacao = "Compra no cupom " + cupomFiscalVenda.Idu + " na ECF " + cupomFiscalVenda.IdEcf;
                                if (forma.IdTipoContaCliente == 1)
                                {
                                    conta.TotalCreditos += itemPag.ValorPago;
                                    mov.Credito = true;
                                }
                                else if (forma.IdTipoContaCliente == 2)
                                {
                                    conta.TotalDebitos += itemPag.ValorPago;
                                    mov.Credito = false;
                                }
                            }
                            else if (abaterEstoque == 0)
                            {
                                mov.Observacao = "Estorno compra cupom " + cupomFiscalVenda.Idu + " na ECF " + cupomFiscalVenda.IdEcf;
                                if (forma.IdTipoContaCliente == 1)
                                {
                                    conta.TotalDebitos += itemPag.ValorPago;
                                    mov.Credito = false;
                                }
                                else if (forma.IdTipoContaCliente == 2)
                                {
                                    conta.TotalCreditos += itemPag.ValorPago;
                                    mov.Credito = true;
                                }
                            }

                            // The balance is recomputed after every account payment, so it always
                            // equals total credits minus total debits.
                            conta.Saldo = conta.TotalCreditos - conta.TotalDebitos;
                        }

                        //caso o recebimento tenha sido creditando em cc do cliente e descontando do crédito existente
                        if (itemPag.DebCreditoPessoa)
                        {
                            int idPessoa = (int)cupomFiscalVenda.IdClientes;
                            CreditosPessoa credPessoa = ObjectContext.CreditosPessoa.FirstOrDefault(it => it.IdPessoa == idPessoa);
                            if (credPessoa == null)
                            {
                                credPessoa = new CreditosPessoa();
                                credPessoa.IdPessoa = idPessoa;
                                ObjectContext.CreditosPessoa.Add(credPessoa);                                
                            }

                            if (abaterEstoque == 1)
                            {
                                credPessoa.Credito -= (decimal)itemPag.ValorPago;
                            }
                            else if (abaterEstoque == 0)
                            {
                                credPessoa.Credito += (decimal)itemPag.ValorPago;
                            }
                        }

                        //ESTO LANÇANDO DUPLICATAS DE RECEBIMENTO COMO BOLETOS
                        if (forma.CapturaData || forma.Boleto)
                        {
                            if (itemPag.DataReferencia != null && abaterEstoque == 1)
                            {
                                var dupReceber = new DuplicatasRecebimento();
                                dupReceber.DataVencimento = itemPag.DataReferencia;
                                dupReceber.IdPessoa = (int)cupomFiscalVenda.IdClientes;
                                dupReceber.Valor = (decimal)itemPag.ValorPago;
                                // Example: three dated payments with OutroReciboBoleto on are
                                // numbered 1/3, 2/3 and 3/3. With the flag off they become the
                                // coupon's Idu followed by /1, /2 and /3.
                                if(outraBoletoConfigurada && qtdPags > 0)
                                {
                                    dupReceber.Numero = numDup.ToString() + "/" + qtdPags.ToString();
                                }
                                else
                                {
                                    dupReceber.Numero = cupomFiscalVenda.Idu + "/" + numDup.ToString();
                                }
                                
                                dupReceber.IdCupomFiscalVenda = cupomFiscalVenda.IdCupomFiscalVenda;
                                numDup++;
                                dupReceber.IntegraContaPessoa = idTipoPessoa;
                                ObjectContext.DuplicatasRecebimento.Add(dupReceber);
                            }
                        }
                    }
                }

                // A reversal deletes every stored duplicata whose IdCupomFiscalVenda is this
                // coupon.
                if(abaterEstoque == 0)
                {
                    //REMOVE AS DUPLICATAS
                    var dups = ObjectContext.DuplicatasRecebimento.Where(it => it.IdCupomFiscalVenda == cupomFiscalVenda.IdCupomFiscalVenda);
                    foreach(var dup in dups)
                    {
                        ObjectContext.DuplicatasRecebimento.Remove(dup);
                    }
                }
            }

            // A sale can be tied to a return whose credit was used as payment. Any direction code
            // other than 1, including 2, cancels that return.
            if (cupomFiscalVenda.IdDevolucoes != null && cupomFiscalVenda.IdDevolucoes > 0)
            {
                if (abaterEstoque != 1)
                {
                    // A note about the automatic cancellation is added to ObsVenda, or appended
                    // after a blank line when ObsVenda already has text.
                    if (string.IsNullOrEmpty(cupomFiscalVenda.ObsVenda))
                    {
                        cupomFiscalVenda.ObsVenda = "A devolução " + cupomFiscalVenda.IdDevolucoes + " estava vinculada a venda e foi removida junto automaticamente";
                    }
                    else
                    {
                        cupomFiscalVenda.ObsVenda += "\n\nA devolução " + cupomFiscalVenda.IdDevolucoes + " estava vinculada a venda e foi removida junto automaticamente";
                    }
                    //CASO O ESTORNO DESSA VENDA, DEVA CANCELAR A DEVOLUÇÃO TAMBÉM
                    var devolucao = ObjectContext.Devolucoes
                        .Include("IdClienteNavigation")
                        .Include("IdFuncionarioNavigation")
                        .Include("IdOperadorNavigation")
                        .Include("DevolucoesProdutos")
                        .Include("IdSituacoesItensNavigation")
                        .Include("IdTipoDevolucoesNavigation")
                        .FirstOrDefault(it => it.IdDevolucoes == cupomFiscalVenda.IdDevolucoes);

                    // The return is marked Cancelada and its stock and money effects are reversed
                    // with removendo true.
                    devolucao.IdSituacoesItens = (int)QuateRel.Lib.Negocios.EnumSituacaoDevolucao.Cancelada;
                    AtualizaEstoqueDevolucoes(devolucao, ObjectContext, true);

                    // The return's credit exceeded the sale total, so the sale had left a surplus.
                    // Example: CreditoPessoa 150 and ValorTotalLiquido 100 leave 50.
                    if (cupomFiscalVenda.ValorTotalLiquido < cupomFiscalVenda.CreditoPessoa)
                    {
                        var paramDev = ObjectContext.ParametrosGerais.FirstOrDefault(it => it.Padrao);

                        //NÃO GERAR SANGRIA CAIXA OPERADOR
                        if (paramDev != null && (paramDev.NaoGerarSangriaVenda || paramDev.GerarCreditoPessoaVendDev))
                        {
                            //caso não gere sangria caixa operador, gera crédito devolução a pessoa caso configurado
                            if (paramDev != null && paramDev.GerarCreditoPessoaVendDev)
                            {
                                var creditoPessoa = ObjectContext.CreditosPessoa.FirstOrDefault(it => it.IdPessoa == cupomFiscalVenda.IdClientes);
                                if (creditoPessoa == null)
                                {
                                    creditoPessoa = new CreditosPessoa() { IdPessoa = (int)cupomFiscalVenda.IdClientes };
                                    ObjectContext.CreditosPessoa.Add(creditoPessoa);
                                }

                                // Reversing takes the surplus back out of the person's credit.
                                // Example: 150 minus 100 removes 50. The coupon is then flagged
                                // CredDevVend with SaldoCred 50.
                                var saldoCreditoUtilizado = (cupomFiscalVenda.CreditoPessoa - cupomFiscalVenda.ValorTotalLiquido);
                                creditoPessoa.Credito -= (decimal)saldoCreditoUtilizado;
                                creditoPessoa.DataUltCredito = DateTime.Now;
                                cupomFiscalVenda.CredDevVend = true;
                                cupomFiscalVenda.SaldoCred = saldoCreditoUtilizado;
                            }
                        }
                        else if (cupomFiscalVenda.IdSituacoesItens != (int)QuateRel.Lib.Negocios.EnumSituacaoItensMovimento.Cancelado)
                        {
                            //Extorno Dinheiro por saldo positivo de devolução

                            var tipoMovimento = ObjectContext.TipoMovimento.FirstOrDefault(it => it.Descricao.Contains("Extorno Devolução Dinheiro") ||
                            it.Descricao.Contains("Estorno Devolução Dinheiro"));
                            if (tipoMovimento == null)
                            {                                    
                                var db = ContextUtil.GetContext();
                                tipoMovimento = new TipoMovimento();
                                tipoMovimento.Descricao = "Estorno Devolução Dinheiro";
                                tipoMovimento.IdTipoContaCliente = 0;
                                tipoMovimento.Suprimento = true;
                                db.TipoMovimento.Add(tipoMovimento);
                                db.SaveChanges();
                            }

                            if (tipoMovimento != null)
                            {
                                var maloteMov = new MaloteMovimentos();
                                maloteMov.IdTipoMovimento = tipoMovimento.IdTipoMovimento;
                                maloteMov.IdTipoContaPessoa = tipoMovimento.IdTipoContaCliente;
                                maloteMov.DataMovimento = DateTime.Now;
                                // The movement's value is the surplus, CreditoPessoa minus
                                // ValorTotalLiquido, the same amount the sale paid out.
                                maloteMov.Valor = (decimal)(cupomFiscalVenda.CreditoPessoa - cupomFiscalVenda.ValorTotalLiquido);
                                maloteMov.IdSituacoesItens = (int)QuateRel.Lib.Negocios.EnumSituacaoItensMovimento.Aberto;
                                maloteMov.Suprimento = true;
                                maloteMov.IdEcf = cupomFiscalVenda.IdEcf;
                                if (cupomFiscalVenda.IdClientes != null)
                                {
                                    maloteMov.IdPessoa = cupomFiscalVenda.IdClientes;
                                }
                                maloteMov.Motivo = "Estorno Devolução Dinheiro por Saldo Positivo de Devolução " + cupomFiscalVenda.IdDevolucoes;
                                ObjectContext.MaloteMovimentos.Add(maloteMov);
                            }
                        }
                    }
                }
                else
                {
                    // On a sale the surplus from the return's credit is handed back to the client.
                    // It goes out as cash when no default parameters exist or both flags are off,
                    // and otherwise as stored credit when GerarCreditoPessoaVendDev is on.
                    if (cupomFiscalVenda.ValorTotalLiquido < cupomFiscalVenda.CreditoPessoa)
                    {
                        var paramDev = ObjectContext.ParametrosGerais.FirstOrDefault(it => it.Padrao);

                        //NÃO GERAR SANGRIA CAIXA OPERADOR
                        if (paramDev == null || (!paramDev.NaoGerarSangriaVenda && !paramDev.GerarCreditoPessoaVendDev))
                        {
                            // The cash-out uses the "Devolução Dinheiro" type, which is created
                            // and saved through a separate context when it does not exist.
                            var tipoMovimento = ObjectContext.TipoMovimento.FirstOrDefault(it => it.Descricao.Contains("Devolução Dinheiro"));
                            if (tipoMovimento == null)
                            {
                                var db = ContextUtil.GetContext();
                                tipoMovimento = new TipoMovimento();
                                tipoMovimento.Descricao = "Devolução Dinheiro";
                                tipoMovimento.IdTipoContaCliente = 0;
                                tipoMovimento.Suprimento = false;
                                db.TipoMovimento.Add(tipoMovimento);
                                db.SaveChanges();
                            }

                            if (tipoMovimento != null)
                            {
                                var maloteMov = new MaloteMovimentos();
                                maloteMov.IdTipoMovimento = tipoMovimento.IdTipoMovimento;
                                maloteMov.IdTipoContaPessoa = tipoMovimento.IdTipoContaCliente;
                                maloteMov.DataMovimento = DateTime.Now;
                                // Example: a 150 credit against a 100 sale withdraws 50 from the
                                // drawer, tied to the coupon's IdEcf and client.
                                maloteMov.Valor = (decimal)(cupomFiscalVenda.CreditoPessoa - cupomFiscalVenda.ValorTotalLiquido);
                                maloteMov.IdSituacoesItens = (int)QuateRel.Lib.Negocios.EnumSituacaoItensMovimento.Aberto;
                                maloteMov.Suprimento = false;
                                maloteMov.IdEcf = cupomFiscalVenda.IdEcf;
                                if (cupomFiscalVenda.IdClientes != null)
                                {
                                    maloteMov.IdPessoa = cupomFiscalVenda.IdClientes;
                                }
                                maloteMov.Motivo = "Devolução Dinheiro por Saldo Positivo de Devolução " + cupomFiscalVenda.IdDevolucoes;
                                ObjectContext.MaloteMovimentos.Add(maloteMov);
                            }

                        }
                        else
                        {
                            //caso não gere sangria caixa operador, gera crédito devolução a pessoa caso configurado
                            if (paramDev != null && paramDev.GerarCreditoPessoaVendDev)
                            {
                                var creditoPessoa = ObjectContext.CreditosPessoa.FirstOrDefault(it => it.IdPessoa == cupomFiscalVenda.IdClientes);
                                if (creditoPessoa == null)
                                {
                                    creditoPessoa = new CreditosPessoa() { IdPessoa = (int)cupomFiscalVenda.IdClientes };
                                    ObjectContext.CreditosPessoa.Add(creditoPessoa);
                                }

                                // The surplus is added to the person's stored credit. The coupon
                                // records it in SaldoCred and flags CredDevVend, which the
                                // reversal path undoes.
                                var saldoCreditoUtilizado = (cupomFiscalVenda.CreditoPessoa - cupomFiscalVenda.ValorTotalLiquido);
                                creditoPessoa.Credito += (decimal)saldoCreditoUtilizado;
                                creditoPessoa.DataUltCredito = DateTime.Now;
                                cupomFiscalVenda.CredDevVend = true;
                                cupomFiscalVenda.SaldoCred = saldoCreditoUtilizado;
                            }                            
                        }
                    }
                }
            }

            /////////////////////////////////////////////////////////////////////
            /////FINALIZADO O FLUXO TRADICIONAL, VERIFICA SE O PARAMETRO É DE SELO
            ///////////////////////////////////////////////////////////////////
            var param2 = ObjectContext.ParametrosGerais.FirstOrDefault(it => it.Padrao);

            if (param2 != null && param2.OutraOs)
            {
                // A coupon tied to a service order moves that order's status. The status is found
                // by a substring of its description and the order by the coupon's IduOrdemServico.
                if (!string.IsNullOrEmpty(cupomFiscalVenda.IduOrdemServico))
                {
                    //CASO SEJA PRODUTO, ALTERA O STATUS DA OS CONFORME QUITAÇÃO
                    if (abaterEstoque == 1)
                    {
                        // On a sale the order goes to a "liberado/liberada" status when
                        // EnderecoSisLocal is set, and otherwise to a "pago/paga" status. Nothing
                        // changes if no such status or order exists.
                        if (!string.IsNullOrEmpty(param2.EnderecoSisLocal))
                        {
                            var statusLiberada = ObjectContext.StatusOrdemServico
                                .FirstOrDefault(it => it.Descricao.Contains("liberado") || it.Descricao.Contains("liberada"));
                            
                            if (statusLiberada != null)
                            {
                                var ordemServico = ObjectContext.OrdemServico
                                    .FirstOrDefault(it => it.Idu == cupomFiscalVenda.IduOrdemServico);
                                if (ordemServico != null)
                                {
                                    ordemServico.IdStatusOrdemServico = statusLiberada.IdStatusOrdemServico;
                                }
                            }
                        }
                        else
                        {
                            var statusPago = ObjectContext.StatusOrdemServico.FirstOrDefault(it => it.Descricao.Contains("paga") || it.Descricao.Contains("pago"));
                            if (statusPago != null)
                            {
                                var ordemServico = ObjectContext.OrdemServico.FirstOrDefault(it => it.Idu == cupomFiscalVenda.IduOrdemServico);
                                if (ordemServico != null)
                                {
                                    ordemServico.IdStatusOrdemServico = statusPago.IdStatusOrdemServico;
                                }
                            }
                        }
                    }
                    else if (abaterEstoque == 0)
                    {
                        // A reversal puts the order back to an "aberta/aberto" status and clears
                        // DataConcluido.
                        var statusAberto = ObjectContext.StatusOrdemServico
                            .FirstOrDefault(it => it.Descricao.Contains("aberta") || it.Descricao.Contains("aberto"));
                        if(statusAberto != null)
                        {
                            var ordemServico = ObjectContext.OrdemServico
                                .FirstOrDefault(it => it.Idu == cupomFiscalVenda.IduOrdemServico);
                            if(ordemServico != null)
                            {
                                ordemServico.IdStatusOrdemServico = statusAberto.IdStatusOrdemServico;
                                ordemServico.DataConcluido = null;
                            }
                        }
                    }
                }

                //VERIFICA SE FOI PAGO CRÉDITOS EM AUTO SERVIÇOS E INCREMENTA O SALDO DE CRÉDITOS
                if (cupomFiscalVenda.IdClientes != null )
                {
                    // Payments flagged CreditarOutraOs move the client's InsumosPessoa credit
                    // balance by the sum of their Parcelas.
                    if (cupomFiscalVenda.PagamentosCupomFiscal.Any(it => it.CreditarOutraOs))
                    {
                        decimal creditoPessoa = 0;
                        decimal saldoPessoa = 0;
                        //PEGA O CRÉDITO DA ORDEM DE SERVIÇO SELO D'ÁGUA
                        var creditoInsumo = ObjectContext.InsumosPessoa.FirstOrDefault(it => it.IdPessoa == cupomFiscalVenda.IdClientes);
                        if (creditoInsumo != null)
                        {
                            creditoPessoa += creditoInsumo.SaldoCredito;
                            saldoPessoa += creditoInsumo.Saldo;
                        }
                        else if (creditoInsumo == null)
                        {
                            creditoInsumo = new InsumosPessoa();
                            creditoInsumo.IdPessoa = (int)cupomFiscalVenda.IdClientes;
                            creditoInsumo.DataAbertura = DateTime.Now;
                            creditoInsumo.TotalCredCredito = 0;
                            creditoInsumo.TotalDebCredito = 0;
                            creditoInsumo.TotalCreditos = 0;
                            creditoInsumo.TotalDebitos = 0;
                            creditoInsumo.Saldo = 0;
                            creditoInsumo.SaldoCredito = 0;
                            ObjectContext.InsumosPessoa.Add(creditoInsumo);
                        }

                        // Example: SaldoCredito 10 and CreditarOutraOs payments with 3 Parcelas
                        // leave 7 after a sale and 13 after a reversal. Saldo is written back
                        // unchanged in both cases.
                        var parcelas = cupomFiscalVenda.PagamentosCupomFiscal.Where(it => it.CreditarOutraOs).Sum(it => it.Parcelas);
                        if(abaterEstoque == 1)
                        {
                            //CASO TENHA COMPRADO LANÇA O DÉBITO E ABATE O CRÉDITO (DÉBITOS E CRÉDITOS)
                            MovimentoInsumosPessoa mov = new MovimentoInsumosPessoa();
                            mov.Observacao = "DÉBITO POR VENDA";
                            mov.Credito = false;
                            mov.DataMovimento = DateTime.Now;
                            mov.Manual = false;
                            mov.Operador = cupomFiscalVenda.Operador;
                            mov.IduOs = cupomFiscalVenda.IduOrdemServico;
                            mov.IduCupomFiscal = cupomFiscalVenda.Idu;
                            mov.Valor = saldoPessoa;
                            // The movement's ValorCredito holds the new credit balance, not the
                            // change, and SaldoCredito copies it.
                            mov.ValorCredito = creditoPessoa - parcelas;
                            creditoInsumo.MovimentoInsumosPessoa.Add(mov);
                            creditoInsumo.Saldo = saldoPessoa;
                            creditoInsumo.SaldoCredito = mov.ValorCredito;
                        }
                        else if (abaterEstoque == 0)
                        {
                            MovimentoInsumosPessoa mov = new MovimentoInsumosPessoa();
                            mov.Observacao = "CRÉDITO POR VENDA EXTORNADA";
                            mov.Credito = false;
                            mov.DataMovimento = DateTime.Now;
                            mov.Manual = false;
                            mov.Operador = cupomFiscalVenda.Operador;
                            mov.IduOs = cupomFiscalVenda.IduOrdemServico;
                            mov.IduCupomFiscal = cupomFiscalVenda.Idu;
                            mov.Valor = saldoPessoa;
                            // The reversal adds the Parcelas back in the same way, with the new
                            // balance stored on the movement and on the row.
                            mov.ValorCredito = creditoPessoa + parcelas;
                            creditoInsumo.MovimentoInsumosPessoa.Add(mov);
                            creditoInsumo.Saldo = saldoPessoa;
                            creditoInsumo.SaldoCredito = mov.ValorCredito;
                        }                      
                    }
                }
            }
        }

        /// <summary>
        /// Moves one product's stock for a sale and writes a ProdutosHistMudanca row. A null p, or
        /// a direction code other than 1 or 0, does nothing. A sale (1) lowers Estoque, lowers
        /// fiscal stock for fiscal coupons and raises reserved stock for identified clients. A
        /// reversal (0) does the opposite. Each change is also appended to the coupon's LogAcoes
        /// text.
        /// </summary>
        private static void AlterarEstoqueVenda(
            CupomFiscalVenda cupomFiscalVenda
            , DadosContext ObjectContext
            , int abaterEstoque
            , decimal quantidade
            , Produtos p
            , string obs)
        {
            if (p != null)
            {
                if (abaterEstoque == 1)
                {
                    // Each log entry holds the time, the stock before the change, the quantity,
                    // the product id and the direction code. Example: stock 10, quantity 2 and
                    // product 5 append the timestamp followed by (10)(2) 5 - 1 in brackets.
                    cupomFiscalVenda.LogAcoes += "[" + DateTime.Now.ToString("dd/MM HH:mm") + " (" + p.ProdutosEstoque.Estoque + ")(" + quantidade + ") " + p.IdProdutos + " - " + abaterEstoque + "]";
                    var histMudanca = new ProdutosHistMudanca();
                    ObjectContext.ProdutosHistMudanca.Add(histMudanca);
                    histMudanca.DataMudanca = DateTime.Now;
                    histMudanca.IdProdutos = p.IdProdutos;
                    histMudanca.IdCupomFiscal = cupomFiscalVenda.IdCupomFiscalVenda;
                    histMudanca.Descricao = "ABATE ESTOQUE VENDA " + cupomFiscalVenda.Idu + obs;
                    histMudanca.Usuario = cupomFiscalVenda.Operador;
                    // The "Antes" values are captured before any stock field changes, so these
                    // lines must stay ahead of the updates.
                    histMudanca.EstoqueAntes = p.ProdutosEstoque.Estoque;
                    histMudanca.EstoqueReservadoAntes = p.ProdutosEstoque.EstoqueReservado;
                    histMudanca.EstoqueFiscalAntes = p.ProdutosEstoque.EstoqueFiscal;
                    histMudanca.EstoqueReservado = p.ProdutosEstoque.EstoqueReservado;
                    histMudanca.EstoqueReservadoQuant = 0;
                    // Example: Estoque 10 and a quantity of 2 give 8, with EstoqueQuant 2 in the
                    // history row.
                    p.ProdutosEstoque.Estoque = p.ProdutosEstoque.Estoque - quantidade;
                    histMudanca.Estoque = p.ProdutosEstoque.Estoque;
                    histMudanca.EstoqueQuant = quantidade;

                    // The same fiscal test as the cash control is used: a positive Coo, or a
                    // ChaveNfe that is neither empty nor "0". Only then does fiscal stock move and
                    // the history row get Fiscal true.
                    if (cupomFiscalVenda.Coo > 0 || (!string.IsNullOrEmpty(cupomFiscalVenda.ChaveNfe) && cupomFiscalVenda.ChaveNfe != "0"))
                    {
                        p.ProdutosEstoque.EstoqueFiscal = p.ProdutosEstoque.EstoqueFiscal - quantidade;
                        histMudanca.EstoqueFiscal = p.ProdutosEstoque.EstoqueFiscal;
                        histMudanca.EstoqueFiscalQuant = quantidade;
                        histMudanca.Fiscal = true;
                    }
                    else
                    {
                        // For a non-fiscal coupon the history row still records fiscal stock,
                        // unchanged and with quantity 0.
                        histMudanca.EstoqueFiscal = p.ProdutosEstoque.EstoqueFiscal;
                        histMudanca.EstoqueFiscalQuant = 0;
                    }

                    if (p.UsaEstoqueReservado)
                    {
                        // Reserved stock changes only for products flagged UsaEstoqueReservado and
                        // coupons whose IdClientes is non-null and positive.
                        if (cupomFiscalVenda.IdClientes != null)
                        {
                            if (cupomFiscalVenda.IdClientes > 0)
                            {
                                cupomFiscalVenda.LogAcoes += "[" + DateTime.Now.ToString("dd/MM HH:mm") + " (" + p.ProdutosEstoque.EstoqueReservado + ")(" + quantidade + ") " + p.IdProdutos + " - " + abaterEstoque + " (R)]";
                                histMudanca.EstoqueReservadoAntes = p.ProdutosEstoque.EstoqueReservado;
                                decimal quantidadeReservada = quantidade;
                                // A sale to a client raises that product's reserved stock.
                                // Example: 4 with a quantity of 2 becomes 6, logged with an extra
                                // (R) entry and a ProdutosReservados row with Incremento true.
                                p.ProdutosEstoque.EstoqueReservado = p.ProdutosEstoque.EstoqueReservado + quantidadeReservada;
                                histMudanca.EstoqueReservado = p.ProdutosEstoque.EstoqueReservado;
                                histMudanca.EstoqueReservadoQuant = quantidadeReservada;

                                var reserv = new ProdutosReservados();
                                reserv.IdCupomFiscalVenda = cupomFiscalVenda.IdCupomFiscalVenda;
                                reserv.Data = DateTime.Now;
                                reserv.IdPessoa = (int)cupomFiscalVenda.IdClientes;
                                reserv.IdProdutos = p.IdProdutos;
                                reserv.Incremento = true;
                                reserv.Quantidade = quantidadeReservada;
                                ObjectContext.ProdutosReservados.Add(reserv);
                            }
                        }
                    }
                }
                else if (abaterEstoque == 0)
                {
                    //INCREMENTA O ESTOQUE DO PRODUTO
                    cupomFiscalVenda.LogAcoes += "[" + DateTime.Now.ToString("dd/MM HH:mm") + " (" + p.ProdutosEstoque.Estoque + ")(" + quantidade + ") " + p.IdProdutos + " - " + abaterEstoque + "]";

                    var histMudanca = new ProdutosHistMudanca();
                    ObjectContext.ProdutosHistMudanca.Add(histMudanca);
                    histMudanca.DataMudanca = DateTime.Now;
                    histMudanca.IdProdutos = p.IdProdutos;
                    histMudanca.IdCupomFiscal = cupomFiscalVenda.IdCupomFiscalVenda;
                    histMudanca.Descricao = "INCREMENTA ESTOQUE ESTORNO VENDA " + cupomFiscalVenda.Idu + obs;
                    histMudanca.Usuario = cupomFiscalVenda.Operador;
                    histMudanca.EstoqueAntes = p.ProdutosEstoque.Estoque;
                    histMudanca.EstoqueReservadoAntes = p.ProdutosEstoque.EstoqueReservado;
                    histMudanca.EstoqueFiscalAntes = p.ProdutosEstoque.EstoqueFiscal;
                    histMudanca.EstoqueReservado = p.ProdutosEstoque.EstoqueReservado;
                    histMudanca.EstoqueReservadoQuant = 0;
                    // The reversal puts the quantity back. Example: 8 returns to 10.
                    p.ProdutosEstoque.Estoque = p.ProdutosEstoque.Estoque + quantidade;
                    histMudanca.Estoque = p.ProdutosEstoque.Estoque;
                    histMudanca.EstoqueQuant = quantidade;

                    if ((cupomFiscalVenda.Coo > 0 || (!string.IsNullOrEmpty(cupomFiscalVenda.ChaveNfe) && cupomFiscalVenda.ChaveNfe != "0")))
                    {
                        p.ProdutosEstoque.EstoqueFiscal = p.ProdutosEstoque.EstoqueFiscal + quantidade;
                        histMudanca.EstoqueFiscal = p.ProdutosEstoque.EstoqueFiscal;
                        histMudanca.EstoqueFiscalQuant = quantidade;
                        histMudanca.Fiscal = true;
                    }
                    else
                    {
                        histMudanca.EstoqueFiscal = p.ProdutosEstoque.EstoqueFiscal;
                        histMudanca.EstoqueFiscalQuant = 0;
                    }

                    if (p.UsaEstoqueReservado)
                    {
                        if (cupomFiscalVenda.IdClientes != null)
                        {
                            if (cupomFiscalVenda.IdClientes > 0)
                            {
                                cupomFiscalVenda.LogAcoes += "[" + DateTime.Now.ToString("dd/MM HH:mm") + " (" + p.ProdutosEstoque.EstoqueReservado + ")(" + quantidade + ") " + p.IdProdutos + " - " + abaterEstoque + " (R)]";
                                histMudanca.EstoqueReservadoAntes = p.ProdutosEstoque.EstoqueReservado;
                                decimal quantidadeReservada = quantidade;
                                // The reversal releases the reservation made by the sale and logs
                                // the same quantity with Incremento false.
                                p.ProdutosEstoque.EstoqueReservado = p.ProdutosEstoque.EstoqueReservado - quantidadeReservada;
                                histMudanca.EstoqueReservado = p.ProdutosEstoque.EstoqueReservado;
                                histMudanca.EstoqueReservadoQuant = quantidadeReservada;

                                var reserv = new ProdutosReservados();
                                reserv.IdCupomFiscalVenda = cupomFiscalVenda.IdCupomFiscalVenda;
                                reserv.Data = DateTime.Now;
                                reserv.IdPessoa = (int)cupomFiscalVenda.IdClientes;
                                reserv.IdProdutos = p.IdProdutos;
                                reserv.Incremento = false;
                                reserv.Quantidade = quantidadeReservada;
                                ObjectContext.ProdutosReservados.Add(reserv);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts an item's sold quantity into stock units. This only happens when the product
        /// has UsarConversaoEntradaSaida and a base record. A QuantidadeUnidadeEstoque that is
        /// positive and not 1 multiplies the quantity. Otherwise a QuantidadeUnidadeEntrada that is
        /// positive and not 1 divides it, rounded to 3 decimals. Any other values leave the
        /// quantity as sold.
        /// </summary>
        public static decimal ObtemQuantidadeVendaProd(ItensCupomFiscal item, Produtos p)
        {
            decimal quantidade = item.Quantidade;
            if (p.UsarConversaoEntradaSaida)
            {
                if (p.IdProdutosBaseNavigation != null)
                {
                    if (p.IdProdutosBaseNavigation.QuantidadeUnidadeEstoque != 1 && p.IdProdutosBaseNavigation.QuantidadeUnidadeEstoque > 0)
                    {
                        //UTILIZA A QUANTIDADE DE ESTOQUE
                        quantidade = (decimal)(quantidade * p.IdProdutosBaseNavigation.QuantidadeUnidadeEstoque);
                    }
                    else if (p.IdProdutosBaseNavigation.QuantidadeUnidadeEntrada != 1 && p.IdProdutosBaseNavigation.QuantidadeUnidadeEntrada > 0 && p.IdProdutosBaseNavigation.QuantidadeUnidadeEntrada != 0)
                    {
                        // Example: 5 with QuantidadeUnidadeEntrada 12 gives 0.41666..., rounded to
                        // 0.417. Math.Round with no mode rounds exact halves to the even digit.
                        quantidade = Math.Round((decimal)(quantidade / p.IdProdutosBaseNavigation.QuantidadeUnidadeEntrada), 3);
                    }
                }
            }

            return quantidade;
        }

        /// <summary>
        /// The same conversion for a returned product line. Sales and returns use identical rules,
        /// so a return undoes a sale by the same stock quantity.
        /// </summary>
        public static decimal ObtemQuantidadeVendaProd(DevolucoesProdutos item, Produtos p)
        {
            decimal quantidade = item.Quantidade;
            if (p.UsarConversaoEntradaSaida)
            {
                if (p.IdProdutosBaseNavigation != null)
                {
                    if (p.IdProdutosBaseNavigation.QuantidadeUnidadeEstoque != 1 && p.IdProdutosBaseNavigation.QuantidadeUnidadeEstoque > 0)
                    {
                        //UTILIZA A QUANTIDADE DE ESTOQUE
                        quantidade = (decimal)(quantidade * p.IdProdutosBaseNavigation.QuantidadeUnidadeEstoque);
                    }
                    else if (p.IdProdutosBaseNavigation.QuantidadeUnidadeEntrada != 1 && p.IdProdutosBaseNavigation.QuantidadeUnidadeEntrada > 0 && p.IdProdutosBaseNavigation.QuantidadeUnidadeEntrada != 0)
                    {
                        // Example: 1 returned with QuantidadeUnidadeEntrada 3 gives 0.333 in stock
                        // units.
                        quantidade = Math.Round((decimal)(quantidade / p.IdProdutosBaseNavigation.QuantidadeUnidadeEntrada), 3);
                    }
                }
            }

            return quantidade;
        }
    }
}
