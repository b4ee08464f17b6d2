/*
 * Integration tests for the sales endpoints, run against a hosted app over HTTP and checked
 * through direct database reads. VendasHost seeds one shared data set per test class. Every test
 * in the class sees the same rows, so pre-sales, stock and company settings changed by one test
 * stay changed for the others; tests that touch shared stock compare against values read at their
 * start. Request bodies are JSON filter or payment arrays. Answers are JSON lists with
 * "listaItens", "totais" and "filtrar" sections.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using QuateRel.Models;
using Xunit;

namespace QuateRel.Tests
{
    /// <summary>
    /// The host with a shop, a seller, a customer, three products in stock, a printer folder on
    /// register 1, open pre-sales "5" and "6" on register 1, and three sales of March 2020 on
    /// register 2 (active with seller and customer, active without, cancelled).
    /// </summary>
    public class VendasHost : HostFixture
    {
        /// <summary>
        /// The printer folder is unique per fixture and ends with a slash, so the receipt test only
        /// finds files written by this fixture's run.
        /// </summary>
        public string Pasta { get; } = Path.Combine(Path.GetTempPath(), "quaterel-imp-" + Guid.NewGuid()) + "/";
        /// <summary>
        /// Sale 101 is dated on this day, and sales 102 and 103 follow on the next two days, so all
        /// three fall inside the March filter used by the tests.
        /// </summary>
        public static readonly DateTime Marco = new DateTime(2020, 3, 10, 12, 0, 0);

        public VendasHost()
        {
            Directory.CreateDirectory(Pasta);
            // EF Core treats a generated key of 0 as unset, so the row with id 0 is inserted
            // through raw SQL.
            Read(db => db.Database.ExecuteSqlRaw("INSERT INTO TIPO_CONTA_CLIENTE (IdTipoContaCliente, Descricao) VALUES (0, 'Sem interação')"));
            // Rows are seeded in groups so that referenced rows exist first. These are situations,
            // registers, products' lookup rows, the printer and the payment forms; Pessoa,
            // PontoVenda and the products refer to them.
            Seed(new SituacoesItens { IdSituacoesItens = 1, Descricao = "Ativo", CorFonte = "Green" },
                new SituacoesItens { IdSituacoesItens = 200, Descricao = "Pendente" },
                new SituacoesItens { IdSituacoesItens = 400, Descricao = "Finalizado" },
                new SituacoesItens { IdSituacoesItens = 500, Descricao = "Excluído", CorFonte = "Red" },
                new Situacao { IdSituacao = 1 }, new Ecf { IdEcf = 1 }, new Ecf { IdEcf = 2 },
                new CategoriaPagamento { Idcategoria = 1 }, new TipoProduto { IdTipoProduto = 1 },
                new FinalidadeProdutos { IdFinalidadeProdutos = 1 }, new Departamentos { IdDepartamentos = 1, Descricao = "Bebidas" },
                new ImpNaoFiscais { IdImpNaoFiscais = 1, ViasPdv = 1, TotColunas = 40, CaminhoRemoto = Pasta },
                new FormaPagamento { IdFormaPagamento = 1, Descricao = "Dinheiro", DescricaoPagEcf = "Dinheiro", Dinheiro = true },
                new FormaPagamento { IdFormaPagamento = 2, Descricao = "Crédito", DescricaoPagEcf = "Cartao", Cartao = true, CreditoAvista = true },
                new FormaPagamento { IdFormaPagamento = 3, Descricao = "Débito", DescricaoPagEcf = "Debito", Cartao = true, Debito = true });
            // Both registers use printer 1 by default. Pre-sales are opened on register 1 and the
            // historic sales sit on register 2.
            Seed(new Pessoa { IdPessoa = 1, Nome = "Loja Centro", IdSituacao = 1 },
                new Pessoa { IdPessoa = 10, Nome = "Joao", IdSituacao = 1 },
                new Pessoa { IdPessoa = 11, Nome = "Maria", IdSituacao = 1 },
                new PontoVenda { IdPontoVenda = 1, IdEcf = 1, IdImpNaoFiscaisPadrao = 1 },
                new PontoVenda { IdPontoVenda = 2, IdEcf = 2, IdImpNaoFiscaisPadrao = 1 });
            Seed(new Empresas { IdEmpresa = 1 }, new Funcionarios { IdFuncionarios = 10, Vendedor = true });
            // Stock starts at 10, 20 and 50, so a sale's effect shows as a plain subtraction, for
            // example product 1 going from 10 to 8 after a sale of 2.
            foreach (var (id, codigo, nome, estoque) in new[] { (1, "100", "Refrigerante", 10m), (2, "200", "Pastel", 20m), (3, "300", "Suco", 50m) })
            {
                Seed(new ProdutosBase { IdProdutosBase = id, Codigo = codigo, Descricao = nome, QuantidadeUnidadeEstoque = 1, QuantidadeUnidadeEntrada = 1 });
                // Only product 1 gets department 1 ("Bebidas"), which is the department the item
                // list offers as a filter.
                Seed(new Produtos { IdProdutos = id, IdProdutosBase = id, IdCategoriasPagamento = 1, IdTipoProduto = 1, IdFinalidadeProdutos = 1, IdDepartamentos = id == 1 ? 1 : null });
                Seed(new ProdutosEstoque { IdProdutosEstoque = id, Estoque = estoque });
            }
            // Pre-sale "5" totals 2×5 + 2×8 = 26 with cost 2×2 + 2×3 = 10. Pre-sale "6" totals 3×4
            // = 12.
            Seed(PreVenda(1, "5", Item(1, 2, 5, 2), Item(2, 2, 8, 3)), PreVenda(2, "6", Item(3, 3, 4, 1)));
            // Sale 101 (30, seller and customer, cash), sale 102 (20, no seller, customer or
            // reference, credit) and sale 103 (50, cancelled with situation 500, cash). The
            // searches rely on these totals.
            Seed(Venda(101, 1, 30, 12, 10, 11, "A", 1, Item(1, 2, 5, 2), Item(2, 2, 10, 4)),
                Venda(102, 1, 20, 6, null, null, null, 2, Item(3, 5, 4, 1)),
                Venda(103, 500, 50, 20, 10, 11, "B", 1, Item(2, 5, 10, 4)));
        }

        /// <summary>
        /// The item number equals the product id and the code is the id followed by "00", so
        /// product 1 prints as code "100". The last argument is the unit cost, and the line total
        /// is quantity × price.
        /// </summary>
        private static ItensPreVenda Item(int produto, decimal quant, decimal preco, decimal custo) => new ItensPreVenda
        {
            NumeroItem = produto, IdProdutos = produto, Descricao = "P" + produto, CodigoProduto = produto + "00", Quantidade = quant,
            ValorUnitario = preco, ValorTotalLiquido = quant * preco, ValorCusto = custo, IdSituacoesItens = 1, IdCategoriasPagamento = 1, IdTipoProduto = 1
        };

        /// <summary>
        /// Every pre-sale is on register 1 with seller 10 and customer 11, which is why its sale
        /// can later be filtered by seller.
        /// </summary>
        private static PreVendas PreVenda(long id, string referencia, params ItensPreVenda[] itens)
        {
            var pre = new PreVendas { IdPreVendas = id, NomeReferencia = referencia, IdSituacoesItens = 1, IdEcf = 1, IdVendedor = 10, IdClientes = 11, DataInicioEmissao = DateTime.Now };
            foreach (var item in itens)
                pre.ItensPreVenda.Add(item);
            // Subtotal and net total are both the sum of the item totals, with no discount or
            // surcharge.
            pre.Subtotal = pre.ValorTotalLiquido = itens.Sum(it => it.ValorTotalLiquido);
            return pre;
        }

        /// <summary>
        /// Items are copied from pre-sale items, and their cost becomes unit cost × quantity, so
        /// every item passed here needs ValorCusto set.
        /// </summary>
        private static CupomFiscalVenda Venda(int id, int situacao, decimal total, decimal custo, int? vendedor, int? cliente, string referencia, int formaPag, params ItensPreVenda[] itens)
        {
            // The emission date is Marco shifted by id − 101 days: 101 → 10/03, 102 → 11/03, 103 →
            // 12/03.
            var venda = new CupomFiscalVenda
            {
                IdCupomFiscalVenda = id, Idu = "IDU" + id, IdEcf = 2, IdSituacoesItens = situacao, DataInicioEmissao = Marco.AddDays(id - 101), ValorTotalLiquido = total, Subtotal = total,
                CustoTotalLiquido = custo, IdVendedor = vendedor, IdClientes = cliente, NomeReferenciaPreVenda = referencia, TipoAcrescimo = "V", TipoDesconto = "V", OrdemAplicacao = "D"
            };
            foreach (var it in itens)
                venda.ItensCupomFiscal.Add(new ItensCupomFiscal
                {
                    NumeroItem = it.NumeroItem, IdProdutos = it.IdProdutos, Descricao = it.Descricao, CodigoProduto = it.CodigoProduto, Quantidade = it.Quantidade, ValorUnitario = it.ValorUnitario, ValorTotalLiquido = it.ValorTotalLiquido,
                    CustoTotalLiquido = it.ValorCusto.Value * it.Quantidade, IdSituacoesItens = 1, IdCategoriaPagamento = 1, IdTipoProduto = 1
                });
            // A single payment in the given form covers the whole total, so no sale seeded here
            // has change.
            venda.PagamentosCupomFiscal.Add(new PagamentosCupomFiscal { IdFormaPagamento = formaPag, MeioPagamento = "Pago", ValorPago = total, IndicadorEstorno = "N" });
            return venda;
        }
    }

    /// <summary>
    /// Each test drives one endpoint through host.Post or host.Client and then reads the resulting
    /// rows with host.Read.
    /// </summary>
    public class VendasTests : IClassFixture<VendasHost>
    {
        private readonly VendasHost host;
        /// <summary>
        /// An unclosed JSON filter array selecting March 2020. Callers append "]" or "," plus
        /// another filter and "]".
        /// </summary>
        private const string Marco = "[{\"chave\":\"Período\",\"sel\":true,\"data1\":\"2020-03-01T00:00:00\",\"data2\":\"2020-03-31T00:00:00\"}";

        public VendasTests(VendasHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Always queries register 2, where the seeded sales live, from the first page, with an
        /// empty search value.
        /// </summary>
        private Task<JToken> Busca(string rota, string filtros, int orderby = 0) =>
            host.Post(rota + "?tipoBusca=0&valor=&idECF=2&orderby=" + orderby + "&skip=0", filtros);

        /// <summary>
        /// Picks the entry of "totais" whose "chave" matches; First throws if the endpoint left
        /// that total out.
        /// </summary>
        private static decimal Total(JToken lista, string chave) => (decimal)lista["totais"].First(t => (string)t["chave"] == chave)["total"];

        /// <summary>
        /// Reads current stock straight from the database, bypassing the API.
        /// </summary>
        private decimal Estoque(int produto) => host.Read(db => db.ProdutosEstoque.Single(it => it.IdProdutosEstoque == produto).Estoque);

        private Task<JToken> Vender(string referencia, string pagamentos) =>
            host.Post("api/CupomFiscalVenda/GerarVendaByPreVenda?referencia=" + referencia + "&idECF=1", pagamentos);

        /// <summary>
        /// Single throws when a pre-sale produced no sale or more than one, which is how the last
        /// test proves a pre-sale is sold once.
        /// </summary>
        private CupomFiscalVenda VendaDa(long preVenda) => host.Read(db => db.CupomFiscalVenda.Include(it => it.ItensCupomFiscal).Include(it => it.PagamentosCupomFiscal).Single(it => it.IdPreVendas == preVenda));

        [Fact]
        public async Task GerarVendaByPreVenda_turns_the_pre_sale_into_a_sale_with_its_payments_and_takes_stock()
        {
            // "valor" is pre-sale 5's total of 26, and "idInfo" is its id.
            var info = JToken.Parse(await host.Client.GetStringAsync("api/CupomFiscalVenda/GetPreVendaCupomInfo?referencia=5&idECF=1"));
            Assert.Equal(26m, (decimal)info["valor"]);
            Assert.Equal("1", (string)info["idInfo"]);

            // The payment codes map to forms as the asserts below show: "din" is form 1 (cash) and
            // "cred" is form 2. A successful sale gives a null token.
            Assert.Null(await Vender("5", "[{\"idInfo2\":\"cred\",\"valor\":10},{\"idInfo2\":\"din\",\"valor\":20}]"));

            var venda = VendaDa(1);
            Assert.Equal(26m, venda.ValorTotalLiquido);
            Assert.Equal(10m, venda.CustoTotalLiquido);
            // 30 paid against 26 gives 4 change. It is taken from the cash payment, which is
            // stored as 20 − 4 = 16, while credit keeps its 10.
            Assert.Equal(4m, venda.Troco);
            Assert.Equal(16m, venda.PagamentosCupomFiscal.Single(it => it.IdFormaPagamento == 1).ValorPago);
            Assert.Equal(10m, venda.PagamentosCupomFiscal.Single(it => it.IdFormaPagamento == 2).ValorPago);
            Assert.Equal(2, venda.ItensCupomFiscal.Count);
            var pre = host.Read(db => db.PreVendas.Single(it => it.IdPreVendas == 1));
            // The consumed pre-sale moves to situation 400 ("Finalizado").
            Assert.Equal(400, pre.IdSituacoesItens);
            Assert.Equal(0, pre.Coo);
            // Only the quantities of 2 each come off stock: product 1 goes from 10 to 8 and
            // product 2 from 20 to 18.
            Assert.Equal(8m, Estoque(1));
            Assert.Equal(18m, Estoque(2));
        }

        [Fact]
        public async Task GerarVendaByPreVenda_tells_why_it_refuses()
        {
            // An empty reference and a reference with no open pre-sale give different messages in
            // "erros".
            Assert.Equal("MESA NÃO INFORMADA", (string)(await Vender("", "[]"))["erros"]);
            Assert.Equal("Mesa não localizada", (string)(await Vender("77", "[]"))["erros"]);
        }

        [Fact]
        public async Task DelVenda_cancels_the_sale_and_gives_the_stock_back_once()
        {
            // Product 3 may already have been sold by other tests in this class, so the stock is
            // captured first and all checks are relative.
            decimal antes = Estoque(3);
            await Vender("6", "[{\"idInfo2\":\"deb\",\"valor\":12}]");
            int id = VendaDa(2).IdCupomFiscalVenda;
            // Pre-sale 6 sells 3 units of product 3.
            Assert.Equal(antes - 3, Estoque(3));

            (await host.Client.GetAsync("api/CupomFiscalVenda/DelVenda?idVenda=" + id + "&motivo=desistiu")).EnsureSuccessStatusCode();
            // After cancelling, the sale has situation 500 and stores the given reason, and its 3
            // units return to stock.
            var venda = VendaDa(2);
            Assert.Equal(500, venda.IdSituacoesItens);
            Assert.Equal("desistiu", venda.MotivoCancelamento);
            Assert.Equal(antes, Estoque(3));

            (await host.Client.GetAsync("api/CupomFiscalVenda/DelVenda?idVenda=" + id + "&motivo=outra")).EnsureSuccessStatusCode();
            // A second cancel of the same sale returns 200 but must not add the 3 units again.
            Assert.Equal(antes, Estoque(3));

            // A pre-sale tied to a return: cancelling its sale cancels the return and undoes its stock.
            host.Seed(new TipoDevolucoes { IdTipoDevolucoes = 3 }, new Devolucoes
            {
                IdDevolucoes = 7, Idu = "D7", IdSituacoesItens = 1, IdTipoDevolucoes = 3,
                DevolucoesProdutos = { new DevolucoesProdutos { IdProdutos = 3, Quantidade = 2 } }
            });
            // Pre-sale "13" points at return 7 and sells 2 units of product 3, so stock goes from
            // antes to antes − 2.
            host.Seed(new PreVendas
            {
                IdPreVendas = 4, NomeReferencia = "13", IdSituacoesItens = 1, IdEcf = 1, IdDevolucoes = 7, DataInicioEmissao = DateTime.Now, Subtotal = 8, ValorTotalLiquido = 8,
                ItensPreVenda = { new ItensPreVenda { NumeroItem = 1, IdProdutos = 3, Quantidade = 2, ValorUnitario = 4, ValorTotalLiquido = 8, IdSituacoesItens = 1, IdCategoriasPagamento = 1, IdTipoProduto = 1 } }
            });
            await Vender("13", "[{\"idInfo2\":\"din\",\"valor\":8}]");
            id = VendaDa(4).IdCupomFiscalVenda;
            (await host.Client.GetAsync("api/CupomFiscalVenda/DelVenda?idVenda=" + id + "&motivo=cliente desistiu")).EnsureSuccessStatusCode();
            venda = VendaDa(4);
            // Tuples compare situation and reason together in one assert.
            Assert.Equal((500, "cliente desistiu"), (venda.IdSituacoesItens, venda.MotivoCancelamento));
            Assert.Equal("A devolução 7 estava vinculada a venda e foi removida junto automaticamente", venda.ObsVenda);
            Assert.Equal(500, host.Read(db => db.Devolucoes.Single(it => it.IdDevolucoes == 7).IdSituacoesItens));
            // The last two history rows for product 3 come from this cancel. Returning the sale's
            // 2 units brings stock back to antes (no return id). Undoing return 7's 2 units then
            // takes it to antes − 2 (return id 7).
            var historico = host.Read(db => db.ProdutosHistMudanca.Where(it => it.IdProdutos == 3).OrderBy(it => it.IdProdutosHistMudanca).ToList()).TakeLast(2);
            Assert.Equal(new decimal?[] { antes, antes - 2 }, historico.Select(it => it.Estoque));
            Assert.Equal(new int?[] { null, 7 }, historico.Select(it => it.IdDevolucoes));
        }

        [Fact]
        public async Task GetImprimirVenda_writes_the_receipt_into_the_printer_folder()
        {
            (await host.Client.GetAsync("api/CupomFiscalVenda/GetImprimirVenda?idVenda=101&idImpNaoFiscal=1&idEmp=1")).EnsureSuccessStatusCode();

            // Each file is a JSON array whose first element holds the receipt text. The file is
            // chosen by the sale's Idu, because other prints may land in the same folder.
            var recibo = Directory.GetFiles(host.Pasta, "*.json").Select(f => JArray.Parse(File.ReadAllText(f))[0])
                .Single(it => ((string)it["texto"]).Contains("IDU101"));
            Assert.Contains("RECIBO DE VENDA", (string)recibo["texto"]);
            Assert.Contains("Cliente: Maria", (string)recibo["texto"]);
            // The item line shows item number 1 padded to five digits, the product code "100" and
            // the description "P1".
            Assert.Contains("00001  100  P1", (string)recibo["texto"]);
        }

        [Fact]
        public async Task The_register_lists_give_its_open_sales_and_sold_items()
        {
            // Only the active sales of register 2 are listed, 102 before 101. Cancelled 103 is
            // absent, so the total is 30 + 20 = 50 over 2 comandas.
            var vendas = await Busca("api/CupomFiscalVenda/GetCupomFiscalVendaByCaixa", "[]");
            Assert.Equal(new[] { 102, 101 }, vendas["listaItens"].Select(it => (int)it["id"]));
            Assert.Equal(50m, Total(vendas, "Total"));
            Assert.Equal(2m, Total(vendas, "Comandas"));
            Assert.Equal("Joao", (string)vendas["listaItens"][1]["vendedor"]);

            // Seller 10 is only on sale 101 among the active sales, since 103 is cancelled.
            var doVendedor = await Busca("api/CupomFiscalVenda/GetCupomFiscalVendaByCaixa", "[{\"chave\":\"Vendedor\",\"idInfo\":10,\"sel\":true}]");
            Assert.Equal(101, (int)doVendedor["listaItens"].Single()["id"]);

            // Items of the active sales: products 1, 2 and 3 with quantities 2 + 2 + 5 = 9 and
            // value 10 + 20 + 20 = 50.
            var itens = await Busca("api/CupomFiscalVenda/GetItensCupomFiscalVendaByCaixa", "[]");
            Assert.Equal(new[] { 1, 2, 3 }, itens["listaItens"].Select(it => (int)it["id1"]).OrderBy(i => i));
            Assert.Equal(50m, Total(itens, "Total"));
            Assert.Equal(9m, Total(itens, "Quantidade"));
            Assert.Contains(itens["filtrar"], f => (string)f["chave"] == "Departamentos" && (string)f["valor"] == "Bebidas");
        }

        [Fact]
        public async Task A_sale_without_an_invoice_key_counts_and_filters_as_without_invoice()
        {
            // Filter "Nota" with idInfo 2 selects sales without an invoice. No seeded sale has an
            // invoice key, so both active sales match and the invoice count is 0.
            var semNota = await Busca("api/CupomFiscalVenda/GetCupomFiscalVendaByCaixa", "[{\"chave\":\"Nota\",\"idInfo\":2,\"sel\":true}]");
            Assert.Equal(new[] { 102, 101 }, semNota["listaItens"].Select(it => (int)it["id"]));
            Assert.Equal(0m, Total(semNota, "Notas"));
            Assert.Empty((await Busca("api/CupomFiscalVenda/GetCupomFiscalVendaByCaixa", "[{\"chave\":\"Nota\",\"idInfo\":1,\"sel\":true}]"))["listaItens"]);
            // Selecting both invoice options together returns the union, not an empty
            // intersection.
            var ambas = await Busca("api/CupomFiscalVenda/GetCupomFiscalVendaByCaixa", "[{\"chave\":\"Nota\",\"idInfo\":1,\"sel\":true},{\"chave\":\"Nota\",\"idInfo\":2,\"sel\":true}]");
            Assert.Equal(new[] { 102, 101 }, ambas["listaItens"].Select(it => (int)it["id"]));
        }

        [Fact]
        public async Task The_sales_searches_group_the_period_by_item_day_seller_and_customer()
        {
            // Period searches include the cancelled sale. The item total is 30 + 20 + 50 = 100,
            // and product 2 sums 20 from sale 101 plus 50 from sale 103 to give 70.
            var itens = await Busca("api/CupomFiscalBusca/GetItensCupomFiscalVendaByBusca", Marco + "]");
            Assert.Equal(100m, Total(itens, "Total"));
            Assert.Equal(70m, (decimal)itens["listaItens"].Single(it => (int)it["id1"] == 2)["tot3"]);
            // The first filter entry echoes the period as a readable date range.
            Assert.Equal("01/03/2020 até 31/03/2020", (string)itens["filtrar"].First()["valor"]);

            // One row per sale day, 10, 11 and 12 March.
            var datas = await Busca("api/CupomFiscalBusca/GetDatasCupomFiscalVendaByBusca", Marco + "]");
            Assert.Equal(new[] { "10/03/2020", "11/03/2020", "12/03/2020" }, datas["listaItens"].Select(it => (string)it["info2"]).OrderBy(s => s));

            var vendedores = await Busca("api/CupomFiscalBusca/GetVendsCupomFiscalVendaByBusca", Marco + "]");
            // Seller 10 has 30 + 50 = 80. Sale 102 has no seller, so its 20 is grouped under "Sem
            // vendedor".
            Assert.Equal(80m, (decimal)vendedores["listaItens"].Single(it => (string)it["info2"] == "(10) Joao")["tot3"]);
            Assert.Equal(20m, (decimal)vendedores["listaItens"].Single(it => (string)it["info2"] == "Sem vendedor")["tot3"]);

            var clientes = await Busca("api/CupomFiscalBusca/GetClientesCupomFiscalVendaByBusca", Marco + "]");
            // tot1 here counts sales: Maria is on 101 and 103, and 102 has no customer.
            Assert.Equal(2m, (decimal)clientes["listaItens"].Single(it => (string)it["info2"] == "(11) Maria")["tot1"]);
            Assert.Equal(1m, (decimal)clientes["listaItens"].Single(it => (string)it["info2"] == "Cliente não identificado")["tot1"]);

            // orderby 3 lists by total descending: 50, 30, 20. The totals cover only active sales,
            // 30 + 20 = 50, and the average ticket is 50 / 2 = 25.
            var vendas = await Busca("api/CupomFiscalBusca/GetCupomFiscalVendaByBusca", Marco + "]", orderby: 3);
            Assert.Equal(new[] { 103, 101, 102 }, vendas["listaItens"].Select(it => (int)it["id"]));
            Assert.Equal(50m, Total(vendas, "Total"));
            Assert.Equal(25m, Total(vendas, "Ticket Médio"));
        }

        [Fact]
        public async Task The_sales_search_filters_by_seller_payment_situation_and_missing_reference()
        {
            // Each call combines the March period with one extra filter and returns the matching
            // ids in ascending order.
            async Task<int[]> Ids(string filtro) => (await Busca("api/CupomFiscalBusca/GetCupomFiscalVendaByBusca", Marco + "," + filtro + "]"))["listaItens"].Select(it => (int)it["id"]).OrderBy(i => i).ToArray();

            // Seller idInfo 0 selects sales with no seller, and "Sem referência" selects sales
            // with no pre-sale reference. Both match only 102.
            Assert.Equal(new[] { 102 }, await Ids("{\"chave\":\"Vendedor\",\"idInfo\":0,\"sel\":true}"));
            Assert.Equal(new[] { 102 }, await Ids("{\"chave\":\"Forma pagamento\",\"idInfo\":2,\"sel\":true}"));
            Assert.Equal(new[] { 103 }, await Ids("{\"chave\":\"Situação\",\"idInfo\":500,\"sel\":true}"));
            Assert.Equal(new[] { 102 }, await Ids("{\"chave\":\"Referência\",\"valor\":\"Sem referência\",\"sel\":true}"));
        }

        [Fact]
        public async Task A_pre_sale_is_sold_once_and_the_company_percentage_becomes_a_surcharge()
        {
            // Pre-sale "9" sells 4 units of product 3 at 4, a total of 16.
            host.Seed(new PreVendas
            {
                IdPreVendas = 3, NomeReferencia = "9", IdSituacoesItens = 1, IdEcf = 1, DataInicioEmissao = DateTime.Now, Subtotal = 16, ValorTotalLiquido = 16,
                ItensPreVenda = { new ItensPreVenda { NumeroItem = 1, IdProdutos = 3, Quantidade = 4, ValorUnitario = 4, ValorTotalLiquido = 16, IdSituacoesItens = 1, IdCategoriasPagamento = 1, IdTipoProduto = 1 } }
            });
            // The company setting is changed directly in the database. The finally block restores
            // it, so other tests sharing the fixture still sell without a surcharge.
            host.Read(db => db.Database.ExecuteSqlRaw("UPDATE EMPRESAS SET AcreDescAutomatico = '10.0', TipoAcreDesc = 1"));
            try
            {
                await Vender("9", "[{\"idInfo2\":\"din\",\"valor\":20}]");
                // The second sale of the same reference must not create another sale; VendaDa
                // below would throw if it had.
                await Vender("9", "[{\"idInfo2\":\"din\",\"valor\":20}]");
            }
            finally
            {
                host.Read(db => db.Database.ExecuteSqlRaw("UPDATE EMPRESAS SET AcreDescAutomatico = '0.0', TipoAcreDesc = 0"));
            }

            var venda = VendaDa(3);
            // 10% of 16 becomes a 1.6 surcharge, giving 17.6. Paying 20 cash leaves 2.4 change,
            // and the stored payment is the net 17.6.
            Assert.Equal(1.6m, venda.Acrescimo);
            Assert.Equal(17.6m, venda.ValorTotalLiquido);
            Assert.Equal(2.4m, venda.Troco);
            Assert.Equal(17.6m, venda.PagamentosCupomFiscal.Single().ValorPago);
        }
    }
}
