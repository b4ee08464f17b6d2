/*
 * Integration tests that drive the pre-sale (table), quote and MemoCash endpoints over HTTP
 * against the database seeded by PreVendasHost. Tables are opened and filled through AddItem and
 * read back by reference through Mesa. Printouts from printer 1 are JSON files in the fixture's
 * temp folder; LerImpressao reads each one and deletes it. Every test of the class shares one
 * fixture and database, so each test uses its own table references. Expected totals count only the
 * items that test added, at the seeded prices of 8.5 for beer and 30 for a portion.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using QuateRel.Models;
using Xunit;

namespace QuateRel.Tests
{
    /// <summary>
    /// A bar: company, seller with access card 77, two products of point of sale 1, and ECF 1 whose
    /// printer drops its files into a temp folder; ECF 2's printer is an http address.
    /// </summary>
    public class PreVendasHost : HostFixture
    {
        /// <summary>
        /// A fresh folder per fixture, ending in a slash; the receipt test compares the printer
        /// path carried in the printout against this exact string.
        /// </summary>
        public string Pasta { get; } = Path.Combine(Path.GetTempPath(), "quaterel-imp-" + Guid.NewGuid()) + "/";
        public int PortaHttp { get; }

        public PreVendasHost()
        {
            Directory.CreateDirectory(Pasta);
            // Binding to port 0 lets the system pick a free loopback port. The port is read and
            // released so that printer 2's address and the HttpListener in the http printing test
            // can both use it.
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            PortaHttp = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            // Item status 0 is written with raw SQL so the row keeps key 0; the removal test
            // expects a cancelled item to end in status 0, while the seeded status 500 marks a
            // deleted table.
            Read(db => db.Database.ExecuteSqlRaw("INSERT INTO SITUACOES_ITENS (IdSituacoesItens, Descricao, Estoque) VALUES (0, 'CANCELADO', 0)"));
            // Printer 1 writes into Pasta with 40 columns and one copy each of kitchen and
            // pre-sale tickets, and printer 2 points at the free http port. Composition code 5 is
            // the one the MemoCash order refers to.
            Seed(new Situacao { IdSituacao = 1 }, new SituacoesItens { IdSituacoesItens = 1, Descricao = "ATIVO" },
                new SituacoesItens { IdSituacoesItens = 500, Descricao = "EXCLUIDO" },
                new ParametrosGerais { IdParametrosGerais = 1, Padrao = true }, new Ecf { IdEcf = 1 }, new Ecf { IdEcf = 2 },
                new ImpNaoFiscais { IdImpNaoFiscais = 1, Descricao = "CAIXA", TotColunas = 40, ViasCozinha = 1, ViasPreVenda = 1, CaminhoRemoto = Pasta },
                new ImpNaoFiscais { IdImpNaoFiscais = 2, Descricao = "REMOTA", CaminhoRemoto = "http://127.0.0.1:" + PortaHttp + "/" },
                new CategoriaPagamento { Idcategoria = 1 }, new TipoProduto { IdTipoProduto = 1 }, new FinalidadeProdutos { IdFinalidadeProdutos = 1 },
                new UnidadeMedida { Idunidadeprod = 1, CodigoUnidade = "UN", Unidade = "UN" }, new TipoDav { IdTipoDav = 1, Descricao = "Orçamento" },
                new Composicao { IdComposicao = 1, Codigo = "5", Descricao = "SEM GELO" });
            // Person 2 carries access card 77, which the MemoCash order uses as its seller, and is
            // seeded below as a selling employee. Point of sale 1 ties ECF 1 to printer 1, and
            // point of sale 2 ties ECF 2 to printer 2.
            Seed(new Pessoa { IdPessoa = 1, Nome = "Bar do Zé", Logradouro = "Rua A", IdSituacao = 1 },
                new Pessoa { IdPessoa = 2, Nome = "Carlos", CartaoAcesso = "77", IdSituacao = 1 },
                new Pessoa { IdPessoa = 3, Nome = "Dora", IdSituacao = 1 }, new Pessoa { IdPessoa = 4, Nome = "Edu", IdSituacao = 1 },
                new PontoVenda { IdPontoVenda = 1, IdEcf = 1, IdImpNaoFiscaisPadrao = 1 },
                new PontoVenda { IdPontoVenda = 2, IdEcf = 2, IdImpNaoFiscaisPadrao = 2 });
            // Codes 10 and 20 are what kitchen tickets print next to each product and what
            // MemoCash orders name.
            Seed(new Funcionarios { IdFuncionarios = 2, Vendedor = true }, new Empresas { IdEmpresa = 1, BarRestaurante = true },
                new ProdutosBase { IdProdutosBase = 1, Codigo = "10", Descricao = "CERVEJA", UnidadeEstoque = "UN", IdPontoVenda = 1 },
                new ProdutosBase { IdProdutosBase = 2, Codigo = "20", Descricao = "PORCAO", UnidadeEstoque = "UN", IdPontoVenda = 1 });
            // These prices underlie every asserted total below, for example 2 × 8.5 + 30 = 47.
            Seed(new Produtos { IdProdutos = 1, IdProdutosBase = 1, ValorVenda = 8.5m, IdCategoriasPagamento = 1, IdTipoProduto = 1, IdFinalidadeProdutos = 1 },
                new Produtos { IdProdutos = 2, IdProdutosBase = 2, ValorVenda = 30m, IdCategoriasPagamento = 1, IdTipoProduto = 1, IdFinalidadeProdutos = 1 });
        }
    }

    /// <summary>
    /// All tests share one PreVendasHost, so rows and files left by one test are visible to the
    /// others.
    /// </summary>
    public class PreVendasTests : IClassFixture<PreVendasHost>
    {
        private readonly PreVendasHost host;

        public PreVendasTests(PreVendasHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Posts one item: idPreVenda 0 opens a new table under the reference; any other value adds
        /// to that pre-sale. totAtual must equal the table's current net total or the server
        /// answers with a conflict. Every item carries the composition text SEM SAL, which kitchen
        /// tickets print.
        /// </summary>
        private Task<JToken> AddItem(long idPreVenda, int idProdutos, decimal quant, string referencia, decimal totAtual = 0, int idVend = 0, int idECF = 1) =>
            host.Post("api/PreVendas/AddItemMesaDado", new JObject
            {
                ["idPreVenda"] = idPreVenda, ["idProdutos"] = idProdutos, ["quant"] = quant, ["referencia"] = referencia,
                ["totLiquidoPreVenda"] = totAtual, ["idVend"] = idVend, ["idECF"] = idECF, ["composicaoStr"] = "SEM SAL"
            });

        /// <summary>
        /// Single throws when the reference matches no pre-sale or several, so a lookup here
        /// doubles as an assertion that exactly one exists.
        /// </summary>
        private JObject Mesa(string referencia) =>
            (JObject)JArray.Parse(host.Client.GetStringAsync("api/PreVendas/GetPreVendasByReferecia?referencia=" + referencia).Result).Single();

        /// <summary>
        /// Expects exactly one JSON file in the printer folder and deletes it after parsing, so the
        /// next print in the shared folder is again found alone.
        /// </summary>
        private JArray LerImpressao()
        {
            string arquivo = Directory.GetFiles(host.Pasta, "*.json").Single();
            var lista = JArray.Parse(File.ReadAllText(arquivo));
            File.Delete(arquivo);
            return lista;
        }

        /// <summary>
        /// Builds a pre-sale or quote body; the tests use tipo 1 with the PreVendas endpoint and
        /// tipo 2 with Orcamentos. Header desconto 1, acrescimo 2 and subTot 47, and each item's
        /// tot of 999, are fixed; the tests show the stored totals are computed from the items
        /// instead. The random suffix keeps every reference unique.
        /// </summary>
        private static JObject PreOrca(long id, int tipo, int? idCli, params (long id, int idProd, decimal quant, decimal vUnit, decimal desconto)[] itens) => new JObject
        {
            ["id"] = id, ["tipo"] = tipo, ["idCli"] = idCli, ["idVend"] = 2, ["referencia"] = "ORC" + idCli + "-" + Guid.NewGuid().ToString("N").Substring(0, 6),
            ["desconto"] = 1, ["acrescimo"] = 2, ["subTot"] = 47, ["obs"] = "entregar",
            ["listaItens"] = new JArray(itens.Select(i => new JObject
            {
                ["id"] = i.id, ["idProd"] = i.idProd, ["quant"] = i.quant, ["vUnit"] = i.vUnit, ["desconto"] = i.desconto, ["tot"] = 999, ["idSituacao"] = 1, ["tabela"] = "V"
            }))
        };

        [Fact]
        public async Task Tables_take_items_by_reference_list_rename_and_close()
        {
            // Opens table 30 with two beers (2 × 8.5 = 17) under seller 2.
            var primeiro = await AddItem(0, 1, 2, "30", idVend: 2);
            long id = (long)primeiro["idPreVenda"];
            // The second add passes 17, the table's current total, and brings it to 17 + 30 = 47.
            await AddItem(id, 2, 1, "30", 17, 2);

            var mesa = Mesa("30");
            Assert.Equal(47m, (decimal)mesa["valorTotalLiquido"]);
            Assert.Equal("Carlos", (string)mesa["nomeVend"]);
            Assert.Equal(new[] { "CERVEJA", "PORCAO" }, mesa["lista"].Select(i => (string)i["descricao"]));
            // The table list pairs each reference with its pre-sale id.
            Assert.Contains(await host.Get("api/PreVendas/GetNumeroPrevendaDado"), n => (string)n["id"] == "30" && (long)n["idPreVenda"] == id);

            // Renaming to 031 answers with 31, since the leading zero is dropped; the same
            // pre-sale is then found under 31.
            Assert.Equal("31", await host.Client.GetStringAsync("api/PreVendas/GetAlterarNomeMesa?nomeAtual=30&nomeNovo=031"));
            Assert.Equal(id, (long)Mesa("31")["idPreVenda"]);

            // Deleting the table hides it from the reference lookup but keeps the row, now in
            // status 500.
            await host.Client.GetStringAsync("api/PreVendas/GetDelMesaDado?idPreVenda=" + id);
            Assert.Empty(JArray.Parse(await host.Client.GetStringAsync("api/PreVendas/GetPreVendasByReferecia?referencia=31")));
            Assert.Equal(500, host.Read(db => db.PreVendas.Single(p => p.IdPreVendas == id).IdSituacoesItens));
        }

        [Fact]
        public async Task Removing_part_of_an_item_lowers_it_and_removing_all_cancels_it()
        {
            // Three beers give a total of 25.5, which the portion add then passes as the current
            // total.
            long id = (long)(await AddItem(0, 1, 3, "40"))["idPreVenda"];
            int porcao = (int)(await AddItem(id, 2, 1, "40", 25.5m))["idItensPreVenda"];
            // The test takes the first listed item to be the beer, which was added before the
            // portion.
            int cerveja = (int)Mesa("40")["lista"][0]["idItensPreVenda"];

            // Removing quantity 1 of the three beers returns no body and leaves 2 × 8.5 + 30 = 47.
            Assert.Null(await host.Post("api/PreVendas/PostDelItemMesaDado", new JObject { ["idPreVenda"] = id, ["idItensPreVenda"] = cerveja, ["quant"] = 1, ["motivo"] = "erro" }));
            Assert.Equal(47m, (decimal)Mesa("40")["valorTotalLiquido"]);
            // Without a quantity the whole portion is removed, and the reason and user are
            // recorded on the item.
            await host.Post("api/PreVendas/PostDelItemMesaDado", new JObject { ["idPreVenda"] = id, ["idItensPreVenda"] = porcao, ["motivo"] = "erro", ["usuario"] = "ana" });

            var mesa = Mesa("40");
            Assert.Equal(17m, (decimal)mesa["valorTotalLiquido"]);
            Assert.Equal(2m, (decimal)mesa["lista"].Single()["quant"]);
            var removido = host.Read(db => db.ItensPreVenda.Single(i => i.IdItensPreVenda == porcao));
            // The removed item stays in the table with status 0, the given reason and the given
            // user.
            Assert.Equal((0, "erro", "ana"), (removido.IdSituacoesItens, removido.MotivoExclusao, removido.UsuarioExclusao));
            // An unknown item id answers with a not-found message.
            var naoAchado = await host.Post("api/PreVendas/PostDelItemMesaDado", new JObject { ["idPreVenda"] = id, ["idItensPreVenda"] = 9999 });
            Assert.Equal("Item da Pré-Venda não localizado", (string)naoAchado["erros"]);

            // A pre-sale saved through the quote endpoint has three beers and an item discount of
            // 0.5. Removing one beer recomputes the item to 2 × 8.5 − 0.5 = 16.5, so the whole 0.5
            // discount stays on the item.
            long comDesconto = (long)(await host.Post("api/PreVendas/PostPreOrcaDado", PreOrca(0, 1, null, (0, 1, 3, 8.5m, 0.5m))))["id"];
            int item = host.Read(db => db.ItensPreVenda.Single(i => i.IdPreVendas == comDesconto).IdItensPreVenda);
            await host.Post("api/PreVendas/PostDelItemMesaDado", new JObject { ["idPreVenda"] = comDesconto, ["idItensPreVenda"] = item, ["quant"] = 1 });
            Assert.Equal(16.5m, host.Read(db => db.ItensPreVenda.Single(i => i.IdItensPreVenda == item).ValorTotalLiquido));
        }

        [Fact]
        public async Task Adding_over_a_stale_total_or_to_a_deleted_table_is_refused()
        {
            // Table 95 holds one beer, so its current total is 8.5.
            long id = (long)(await AddItem(0, 1, 1, "95"))["idPreVenda"];
            // Passing 0 as the current total no longer matches 8.5, and the add is refused as a
            // conflict.
            Assert.StartsWith("Conflito na Pré-Venda", (string)(await AddItem(id, 2, 1, "95", 0))["erros"]);
            await host.Client.GetStringAsync("api/PreVendas/GetDelMesaDado?idPreVenda=" + id);
            // After the table is deleted, even the correct total of 8.5 is refused because the
            // pre-sale is no longer active.
            Assert.StartsWith("Pré-Venda não esta ativa", (string)(await AddItem(id, 2, 1, "95", 8.5m))["erros"]);
            // Only the first beer was stored; neither refused add left an item.
            Assert.Equal(1, host.Read(db => db.ItensPreVenda.Count(i => i.IdPreVendas == id)));
        }

        [Fact]
        public async Task A_reference_in_use_is_refused_for_a_new_table_and_for_a_rename()
        {
            await AddItem(0, 1, 1, "50");
            await AddItem(0, 1, 1, "51");

            // Reference 050 is refused for a new table because, without its leading zero, it
            // equals the existing 50.
            Assert.StartsWith("Nome de referência já cadastrado para outra pré-venda.", (string)(await AddItem(0, 2, 1, "050"))["erros"]);
            // Renaming 50 to 51 collides with the other table, and renaming an unknown reference
            // gives a not-found error.
            Assert.Equal("JÁ EXISTE UMA PRÉ-VENDA COM O NOME", (string)(await host.Get("api/PreVendas/GetAlterarNomeMesa?nomeAtual=50&nomeNovo=51"))["erros"]);
            Assert.Equal("PRÉ-VENDA NÃO LOCALIZADA", (string)(await host.Get("api/PreVendas/GetAlterarNomeMesa?nomeAtual=nenhuma&nomeNovo=52"))["erros"]);
            // A zero quantity is refused with its own message.
            Assert.Equal("Quantidade precisa ser maior que zero", (string)(await AddItem(0, 1, 0, "53"))["erros"]);
        }

        [Fact]
        public async Task GetPreVendasByBusca_lists_filters_sorts_and_totals()
        {
            // B1 holds two portions (60) under seller 2, and B2 holds one beer (8.5) without a
            // seller.
            long b1 = (long)(await AddItem(0, 2, 2, "B1", idVend: 2))["idPreVenda"];
            long b2 = (long)(await AddItem(0, 1, 1, "B2"))["idPreVenda"];
            // The two selected reference filters limit the search to these tables, which keeps
            // tables from other tests out of the totals.
            var filtros = new JArray(new JObject { ["chave"] = "Referência", ["valor"] = "B1", ["sel"] = true },
                new JObject { ["chave"] = "Referência", ["valor"] = "B2", ["sel"] = true });

            var lista = await host.Post("api/PreVendas/GetPreVendasByBusca?orderby=2&skip=0", filtros);
            // With orderby 2 the test expects B2 before B1, so index 1 below is B1.
            Assert.Equal(new[] { b2, b1 }, lista["listaItens"].Select(i => (long)i["id"]));
            Assert.Equal("PENDENTE", (string)lista["listaItens"][1]["status"]);
            Assert.Equal("Carlos", (string)lista["listaItens"][1]["vendedor"]);
            decimal Total(string chave) => (decimal)lista["totais"].Single(t => (string)t["chave"] == chave)["total"];
            // Total 60 + 8.5 = 68.5 over 2 tabs gives an average ticket of 68.5 / 2 = 34.25.
            Assert.Equal((68.5m, 2m, 34.25m), (Total("Total"), Total("Comandas"), Total("Ticket Médio")));
            // The response also offers filter options with counts: the seller matches one of the
            // two tables, and a period option comes back selected.
            Assert.Contains(lista["filtrar"], f => (string)f["chave"] == "Vendedor" && (string)f["valor"] == "Carlos" && (int)f["quant"] == 1);
            Assert.Contains(lista["filtrar"], f => (string)f["chave"] == "Período" && (bool)f["sel"]);

            // Adding a selected seller filter for id 2, alongside an unselected one for id 0,
            // leaves only B1.
            filtros.Add(new JObject { ["chave"] = "Vendedor", ["idInfo"] = 2, ["sel"] = true });
            filtros.Add(new JObject { ["chave"] = "Vendedor", ["idInfo"] = 0, ["sel"] = false });
            var doVendedor = await host.Post("api/PreVendas/GetPreVendasByBusca?orderby=0&skip=0", filtros);
            Assert.Equal(b1, (long)doVendedor["listaItens"].Single()["id"]);
        }

        [Fact]
        public async Task Printing_drops_the_receipt_and_kitchen_tickets_as_json_files()
        {
            // Table 60 gets two beers and one portion; the portion's item id is kept for the
            // kitchen ticket.
            long id = (long)(await AddItem(0, 1, 2, "60", idVend: 2))["idPreVenda"];
            int porcao = (int)(await AddItem(id, 2, 1, "60", 17, 2))["idItensPreVenda"];

            // Printing on printer 1 writes one file holding a receipt that is flagged as not for
            // the kitchen and carries the printer record.
            await host.Client.GetStringAsync("api/PreVendas/GetImprimirPreVenda?idPreVendas=" + id + "&idImpNaoFiscal=1&idEmp=1");
            var recibo = LerImpressao().Single();
            Assert.False((bool)recibo["cozinha"]);
            Assert.Equal(host.Pasta, (string)recibo["impNaoFiscais"]["CaminhoRemoto"]);
            Assert.Contains("RESUMO MESA 60", (string)recibo["texto"]);
            // Three units in all, two beers plus one portion, printed with three decimals.
            Assert.Contains("QUANTIDADE ITENS: 3.000", (string)recibo["texto"]);

            // A kitchen print for just the portion item prints only that line, with its product
            // code and the SEM SAL composition below it.
            await host.Post("api/PreVendas/PostImprimirPreVendasCozinha", new JArray(new JObject { ["idPreVenda"] = id, ["idItensPreVenda"] = porcao, ["tagImp"] = 0 }));
            var cozinha = LerImpressao().Single();
            Assert.True((bool)cozinha["cozinha"]);
            Assert.Contains("* 1  PORCAO(20)\n=> SEM SAL", (string)cozinha["texto"]);
            Assert.DoesNotContain("CERVEJA", (string)cozinha["texto"]);

            // A kitchen reprint of the whole table is marked as a reprint and lists both products.
            await host.Client.GetStringAsync("api/PreVendas/GetReImprimirPreVendaCozinha?idPreVendas=" + id);
            string reimpresso = (string)LerImpressao().Single()["texto"];
            Assert.Contains("(REIMPRESSÃO)", reimpresso);
            Assert.Contains("CERVEJA(10)", reimpresso);
            Assert.Contains("PORCAO(20)", reimpresso);
        }

        [Fact]
        public async Task Printing_posts_to_a_printer_whose_path_is_an_http_address()
        {
            // Table 70 is opened from ECF 2, whose point of sale uses the http printer.
            long id = (long)(await AddItem(0, 1, 1, "70", idECF: 2))["idPreVenda"];
            // Listens on the port the fixture reserved, which printer 2's address points at.
            using var ouvinte = new HttpListener();
            ouvinte.Prefixes.Add("http://127.0.0.1:" + host.PortaHttp + "/");
            ouvinte.Start();
            // Takes one request, reads its body and closes the response so the server's post can
            // finish; the path and body are returned for the asserts.
            var recebido = Task.Run(async () =>
            {
                var ctx = await ouvinte.GetContextAsync();
                string corpo = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                ctx.Response.Close();
                return (ctx.Request.Url.AbsolutePath, corpo);
            });

            // Printing on printer 2 posts the JSON list to /Print under the printer's address.
            await host.Client.GetStringAsync("api/PreVendas/GetImprimirPreVenda?idPreVendas=" + id + "&idImpNaoFiscal=2&idEmp=1");
            var (caminho, json) = await recebido;
            Assert.Equal("/Print", caminho);
            Assert.Contains("RESUMO MESA 70", (string)JArray.Parse(json).Single()["texto"]);
            // Nothing is written to the folder for an http printer.
            Assert.Empty(Directory.GetFiles(host.Pasta));
        }

        [Fact]
        public async Task PreVendas_pre_quote_is_saved_changed_and_read_back()
        {
            // Client 3 with two beers and one portion gives a subtotal of 17 + 30 = 47.
            var ficha = PreOrca(0, 1, 3, (0, 1, 2, 8.5m, 0), (0, 2, 1, 30m, 0));
            var salvo = await host.Post("api/PreVendas/PostPreOrcaDado", ficha);
            long id = (long)salvo["id"];
            Assert.True(id > 0);

            var lido = await host.Get("api/PreVendas/GetPreOrcaDado?id=" + id);
            // Net total 48 = 47 − discount 1 + addition 2, and quantity 3 counts the units.
            Assert.Equal((47m, 48m, 3m, 1), ((decimal)lido["subTot"], (decimal)lido["tot"], (decimal)lido["quant"], (int)lido["tipo"]));
            Assert.Equal(new[] { "CERVEJA", "PORCAO" }, lido["listaItens"].Select(i => (string)i["descricao"]));

            // Resending with the first item's id and only that item changes it to three beers with
            // a 0.5 discount and drops the portion.
            var mudado = PreOrca(id, 1, 3, ((long)lido["listaItens"][0]["id"], 1, 3, 8.5m, 0.5m));
            await host.Post("api/PreVendas/PostPreOrcaDado", mudado);
            lido = await host.Get("api/PreVendas/GetPreOrcaDado?id=" + id);
            // Item total 3 × 8.5 − 0.5 = 25, and quote total 25 − 1 + 2 = 26.
            Assert.Equal(25m, (decimal)lido["listaItens"].Single()["tot"]);
            Assert.Equal(26m, (decimal)lido["tot"]);
        }

        [Fact]
        public async Task Orcamentos_quote_is_saved_read_back_and_searched()
        {
            // Two quotes: client 3 with 17 + 30 − 1 + 2 = 48, and client 4 with 2 × 30 − 1 + 2 =
            // 61.
            long q3 = (long)(await host.Post("api/Orcamentos/PostPreOrcaDado", PreOrca(0, 2, 3, (0, 1, 2, 8.5m, 0), (0, 2, 1, 30m, 0))))["id"];
            long q4 = (long)(await host.Post("api/Orcamentos/PostPreOrcaDado", PreOrca(0, 2, 4, (0, 2, 2, 30m, 0))))["id"];

            var lido = await host.Get("api/Orcamentos/GetPreOrcaDado?id=" + q3);
            Assert.Equal((48m, 2, 3), ((decimal)lido["tot"], (int)lido["tipo"], (int)lido["idCli"]));
            // Item totals come from quantity times price (17 and 30), not from the 999 sent.
            Assert.Equal(new[] { 17m, 30m }, lido["listaItens"].Select(i => (decimal)i["tot"]));

            // Client filters for 3 and 4 keep quotes from other tests out of the list and totals.
            var filtros = new JArray(new JObject { ["chave"] = "Cliente", ["idInfo"] = 3, ["sel"] = true }, new JObject { ["chave"] = "Cliente", ["idInfo"] = 4, ["sel"] = true });
            var lista = await host.Post("api/Orcamentos/GetOrcamentosByBusca?orderby=3&skip=0", filtros);
            // With orderby 3 the test expects client 4's quote first.
            Assert.Equal(new[] { q4, q3 }, lista["listaItens"].Select(i => (long)i["id"]));
            Assert.Equal(("Edu", "Orçamento"), ((string)lista["listaItens"][0]["cliente"], (string)lista["listaItens"][0]["tipo"]));
            // Total 48 + 61 = 109 over the two quotes.
            Assert.Equal(109m, (decimal)lista["totais"].Single(t => (string)t["chave"] == "Total")["total"]);
            Assert.Equal(2m, (decimal)lista["totais"].Single(t => (string)t["chave"] == "Comandas")["total"]);
        }

        [Fact]
        public async Task Pre_quotes_recompute_totals_from_items_and_refuse_what_validation_refuses()
        {
            // Two beers with an item discount of 0.5 and no client.
            var ficha = PreOrca(0, 1, null, (0, 1, 2, 8.5m, 0.5m));
            var salvo = await host.Post("api/PreVendas/PostPreOrcaDado", ficha);
            // The response echoes the subtotal of 47 sent in the body, while the stored row read
            // below is recomputed.
            Assert.Equal(47m, (decimal)salvo["subTot"]);
            var gravado = host.Read(db => db.PreVendas.Include(p => p.ItensPreVenda).Single(p => p.IdPreVendas == (long)salvo["id"]));
            // Stored subtotal 2 × 8.5 = 17, item net 17 − 0.5 = 16.5, and header net 16.5 − 1 + 2
            // = 17.5.
            Assert.Equal((17m, 17.5m, 16.5m), (gravado.Subtotal, gravado.ValorTotalLiquido, gravado.ItensPreVenda.Single().ValorTotalLiquido));

            // Validation messages end in a newline. A body with no items is refused, and a quote
            // without a client is refused although the pre-sale above had none.
            Assert.Equal("Inclua ao menos um item\n", (string)(await host.Post("api/PreVendas/PostPreOrcaDado", PreOrca(0, 1, 3)))["erros"]);
            Assert.Equal("Informe o cliente\n", (string)(await host.Post("api/Orcamentos/PostPreOrcaDado", PreOrca(0, 2, null, (0, 1, 1, 8.5m, 0))))["erros"]);
            var repetida = PreOrca(0, 1, 3, (0, 1, 1, 8.5m, 0));
            // Reusing the reference of the pre-sale saved above is refused.
            repetida["referencia"] = ficha["referencia"];
            Assert.StartsWith("Nome de referência já cadastrado", (string)(await host.Post("api/PreVendas/PostPreOrcaDado", repetida))["erros"]);
        }

        [Fact]
        public async Task MemoCash_adds_to_a_table_prints_and_reports_it_open()
        {
            // Table 80 is not open on point of sale 1 before the order.
            Assert.False((bool)await host.Get("api/MemoCash/GetMesaAberta?referencia=80&idPDV=1"));
            // Action 0 adds to table 080 for the seller with card 77 on point of sale 1. The two
            // comp entries after product 10 attach composition code 5 and the free text LIMAO to
            // it.
            var pedido = new JArray(new JObject { ["chave"] = "acao", ["valor"] = "0" }, new JObject { ["chave"] = "mesa", ["valor"] = "080" },
                new JObject { ["chave"] = "vend", ["valor"] = "77" }, new JObject { ["chave"] = "pdv", ["valor"] = "1" },
                new JObject { ["chave"] = "prod", ["valor"] = "10", ["info"] = "2", ["quant"] = 1 }, new JObject { ["chave"] = "comp", ["valor"] = "5", ["quant"] = 1 },
                new JObject { ["chave"] = "comp", ["valor"] = "LIMAO", ["quant"] = 1 }, new JObject { ["chave"] = "prod", ["valor"] = "20", ["quant"] = 2 });

            var resposta = await host.Post("api/MemoCash/PostMesa", pedido);
            // The reply's second entry carries the table name without its leading zero.
            Assert.Equal("80", (string)resposta[1]["valor"]);
            // The order prints several files at once, so all of them are read and removed here
            // instead of through LerImpressao.
            var impressos = Directory.GetFiles(host.Pasta, "*.json").Select(f => (JObject)JArray.Parse(File.ReadAllText(f)).Single()).ToList();
            foreach (var f in Directory.GetFiles(host.Pasta)) File.Delete(f);
            // The beer's kitchen ticket shows quantity 2, then code 5 turned into its description
            // followed by the free text.
            Assert.Contains(impressos, i => (bool)i["cozinha"] && ((string)i["texto"]).Contains("* 2  CERVEJA(10)\n=> SEM GELO, LIMAO"));
            Assert.Contains(impressos, i => !(bool)i["cozinha"] && ((string)i["texto"]).Contains("RESUMO MESA 80"));

            var mesa = Mesa("80");
            // 47 matches two beers at 8.5 plus one portion at 30, and card 77 resolves to person 2
            // as seller.
            Assert.Equal((47m, "Carlos"), ((decimal)mesa["valorTotalLiquido"], (string)mesa["nomeVend"]));
            // The open-table check also accepts the reference with a leading zero.
            Assert.True((bool)await host.Get("api/MemoCash/GetMesaAberta?referencia=080&idPDV=1"));

            // Printing the table by reference returns its pre-sale id and writes one receipt.
            Assert.Equal((long)mesa["idPreVenda"], (long)await host.Get("api/MemoCash/GetImprimirMesa?referencia=80&idPDV=1"));
            Assert.Contains("RESUMO MESA 80", (string)LerImpressao().Single()["texto"]);
        }

        [Fact]
        public async Task MemoCash_moves_a_product_between_tables_and_refuses_bad_requests()
        {
            // Table 90 holds a beer and a portion: 8.5 + 30 = 38.5.
            long origem = (long)(await AddItem(0, 1, 1, "90"))["idPreVenda"];
            await AddItem(origem, 2, 1, "90", 8.5m);
            // Table 91 gets two beers (17) and a portion that is removed at once, so it also holds
            // a cancelled item.
            long destino = (long)(await AddItem(0, 1, 2, "91"))["idPreVenda"];
            int cancelado = (int)(await AddItem(destino, 2, 1, "91", 17))["idItensPreVenda"];
            await host.Post("api/PreVendas/PostDelItemMesaDado", new JObject { ["idPreVenda"] = destino, ["idItensPreVenda"] = cancelado });
            // Action 2 with product 20 moves the portion from table 90 to table 91.
            var juntar = new JArray(new JObject { ["chave"] = "acao", ["valor"] = "2" }, new JObject { ["chave"] = "mesa1", ["valor"] = "90" },
                new JObject { ["chave"] = "mesa2", ["valor"] = "91" }, new JObject { ["chave"] = "pdv", ["valor"] = "1" }, new JObject { ["chave"] = "prod", ["valor"] = "20" });

            await host.Post("api/MemoCash/PostMesa", juntar);
            // Table 90 drops to 8.5 and table 91 rises to 17 + 30 = 47; the same pre-sale keeps
            // reference 91, and the cancelled item row still exists.
            Assert.Equal((8.5m, 47m), ((decimal)Mesa("90")["valorTotalLiquido"], (decimal)Mesa("91")["valorTotalLiquido"]));
            Assert.Equal(destino, (long)Mesa("91")["idPreVenda"]);
            Assert.True(host.Read(db => db.ItensPreVenda.Any(i => i.IdItensPreVenda == cancelado)));

            string Erro(JToken r) => (string)r["erros"];
            // With 91 as both origin and destination and no product, the request is refused and
            // table 91 stays at 47.
            juntar[1]["valor"] = "91";
            juntar.RemoveAt(4);
            Assert.Equal("MESA DESTINO IGUAL À MESA ORIGEM: 91", Erro(await host.Post("api/MemoCash/PostMesa", juntar)));
            Assert.Equal(47m, (decimal)Mesa("91")["valorTotalLiquido"]);
            // An empty request, unknown action 9 and an unknown seller card 99 are each refused
            // with their own message.
            Assert.Equal("AÇÃO NÃO INFORMADA", Erro(await host.Post("api/MemoCash/PostMesa", new JArray())));
            Assert.Equal("AÇÃO INVÁLIDA", Erro(await host.Post("api/MemoCash/PostMesa", new JArray(new JObject { ["chave"] = "acao", ["valor"] = "9" }))));
            Assert.Equal("ATENDENTE 99 NÃO EXISTE", Erro(await host.Post("api/MemoCash/PostMesa", new JArray(new JObject { ["chave"] = "acao", ["valor"] = "0" },
                new JObject { ["chave"] = "mesa", ["valor"] = "92" }, new JObject { ["chave"] = "vend", ["valor"] = "99" }))));
            Assert.Equal("MESA NÃO LOCALIZADA", Erro(await host.Get("api/MemoCash/GetImprimirMesa?referencia=nenhuma&idPDV=1")));
        }
    }
}
