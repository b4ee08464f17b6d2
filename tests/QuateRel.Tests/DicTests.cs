/*
 * Tests the lookup (Dic), sync (DicSinc), start-up (Util), company, payment-form and postal-code
 * endpoints over the HostFixture host. DicHost seeds small dictionaries, products, people, their
 * roles and one company once for the class. Only the dictionary posts and the company tests add
 * rows, and their asserts keep the new ids apart from the seeded ones. CepHost starts a stub
 * postal-code service before the base host is built and passes the service's port to the app
 * through an environment variable. It kills the process when the fixture is disposed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using QuateRel.Models;
using Xunit;

namespace QuateRel.Tests
{
    /// <summary>The host with two or more rows in each dictionary, products, people, a company and its settings.</summary>
    public class DicHost : HostFixture
    {
        public DicHost()
        {
            // TIPO_MOVIMENTO.IdTipoContaCliente 0 ("no interaction") needs its row; EF would generate a key for 0.
            Read(db => db.Database.ExecuteSqlRaw("INSERT INTO TIPO_CONTA_CLIENTE (IdTipoContaCliente) VALUES (0), (1)"));
            // Movement type 4 contains "r" yet is not expected in the "r" search; it is the one
            // tied to customer-account type 1. ParametrosGerais 2 is the default and is the one
            // api/Util returns.
            Seed(new Situacao { IdSituacao = 1 }, new Situacao { IdSituacao = 2 },
                new SituacoesProdutos { IdSituacoesProdutos = 1 }, new SituacoesProdutos { IdSituacoesProdutos = 2 },
                new CategoriaPagamento { Idcategoria = 1 }, new TipoProduto { IdTipoProduto = 1 },
                new FinalidadeProdutos { IdFinalidadeProdutos = 1 }, new OrigemIcms { IdOrigemIcms = 1 }, new Ecf { IdEcf = 1 },
                new Composicao { IdComposicao = 1, Codigo = "B1", Descricao = "Borda", PadraoComposicao = 1 },
                new Composicao { IdComposicao = 2, Codigo = "M1", Descricao = "Molho", PadraoComposicao = 2 },
                new Composicao { IdComposicao = 3, Codigo = "Q1", Descricao = "Queijo", PadraoComposicao = 1 },
                new FormaPagamento { IdFormaPagamento = 1, Descricao = "Dinheiro", Dinheiro = true, IdTipoContaCliente = 1 },
                new FormaPagamento { IdFormaPagamento = 2, Descricao = "Cartao Debito", IdTipoContaCliente = 1 },
                new FormaPagamento { IdFormaPagamento = 3, Descricao = "Cartao Credito", IdTipoContaCliente = 1 },
                new Ncm { CodigoNcm = "19059090", Descricao = "Pizzas" }, new Ncm { CodigoNcm = "11010010", Descricao = "Farinha" },
                new Departamentos { IdDepartamentos = 1, Descricao = "PIZZAS" }, new Departamentos { IdDepartamentos = 2, Descricao = "BEBIDAS" },
                new Fabricantes { IdFabricantes = 1, Descricao = "KIBON" }, new Fabricantes { IdFabricantes = 2, Descricao = "KOPENHAGEN" },
                new Marcas { IdMarcas = 1, Descricao = "COCA" }, new Marcas { IdMarcas = 2, Descricao = "PEPSI" },
                new Modelos { IdModelos = 1, Descricao = "LATA" }, new Modelos { IdModelos = 2, Descricao = "GARRAFA" },
                new Cores { IdCores = 1, Descricao = "AZUL" }, new Cores { IdCores = 2, Descricao = "VERDE" },
                new Tamanhos { IdTamanhos = 1, Descricao = "P" }, new Tamanhos { IdTamanhos = 2, Descricao = "GG" },
                new TipoMovimento { IdTipoMovimento = 1, Descricao = "Troco", Suprimento = true },
                new TipoMovimento { IdTipoMovimento = 2, Descricao = "Retirada" },
                new TipoMovimento { IdTipoMovimento = 3, Descricao = "Recebimento", InteragirDuplicataRecebimento = true },
                new TipoMovimento { IdTipoMovimento = 4, Descricao = "Credito", IdTipoContaCliente = 1 },
                new ParametrosGerais { IdParametrosGerais = 1 },
                new ParametrosGerais { IdParametrosGerais = 2, Padrao = true, CodigoProdutoSequencial = true });
            // The update dates drive the sync tests. People 2, 3, 5 and 6 are older than the sync
            // date, person 1 is newer, and person 4 has none. Person 4 is also the company, its
            // supplier entry and the source of the company document and image.
            Seed(new Pessoa { IdPessoa = 1, Nome = "Ana Souza", IdSituacao = 1, UsuarioAcesso = "ana", SenhaAcesso = "1", CartaoAcesso = "C1", RecebeMerchan = true, DataUltUpdate = new DateTime(2024, 5, 1) },
                new Pessoa { IdPessoa = 2, Nome = "Bruno Lima", IdSituacao = 1, CartaoAcesso = "C2", DataUltUpdate = new DateTime(2019, 1, 1) },
                new Pessoa { IdPessoa = 3, Nome = "Carla Dias", IdSituacao = 2, RecebeMerchan = true, DataUltUpdate = new DateTime(2019, 1, 1) },
                new Pessoa { IdPessoa = 4, Nome = "Padaria Sol", Apelido = "Sol", IdSituacao = 1 },
                new Pessoa { IdPessoa = 5, Nome = "Distribuidora Norte", IdSituacao = 1, DataUltUpdate = new DateTime(2019, 1, 1) },
                new Pessoa { IdPessoa = 6, Nome = "Filial", IdSituacao = 1, DataUltUpdate = new DateTime(2019, 1, 1) },
                new PontoVenda { IdPontoVenda = 1, IdEcf = 1 },
                new ProdutosBase { IdProdutosBase = 1, Codigo = "001", Descricao = "Pizza Grande" },
                new ProdutosBase { IdProdutosBase = 2, Codigo = "002", Descricao = "Pizza Broto" },
                new ProdutosBase { IdProdutosBase = 3, Codigo = "003", Descricao = "Pizza Massa" },
                new ProdutosBase { IdProdutosBase = 4, Codigo = "004", Descricao = "Pizza Velha" });
            // Sellers are people 1 and 3. Person 3 is in situation 2 and is not expected among the
            // sellers. Supplier 5 is the default supplier, and the lookup test expects it flagged
            // selUnica.
            Seed(new Funcionarios { IdFuncionarios = 1, Vendedor = true }, new Funcionarios { IdFuncionarios = 2 },
                new Funcionarios { IdFuncionarios = 3, Vendedor = true },
                new Fornecedores { IdFornecedores = 5, Padrao = true }, new Fornecedores { IdFornecedores = 4 },
                new PessoaJuridica { IdPessoaJuridica = 4, Cnpj = 12345678000199 },
                new PessoaImagens { IdPessoa = 4, ImagemPeq = new byte[] { 1, 2 } },
                new Empresas { IdEmpresa = 4, BarRestaurante = true, DiasVencimentoDav = 10 },
                Produto(1, 40.5m, 1, new DateTime(2024, 5, 1)), Produto(2, 25m, 1, null), Produto(3, 5m, 1, new DateTime(2020, 1, 1)),
                Produto(4, 9m, 2, new DateTime(2024, 6, 1)));
            // The sync test expects this rate, 18, on product 1.
            Seed(new ProdutosIcms { IdProdutosIcms = 1, Aliquota = 18, IdOrigemIcms = 1 });
        }

        /// <summary>
        /// Each product shares its id with its base row, which gives the description. Only product
        /// 3 is raw material and only product 2 allows a price change. Product 3 and product 4, in
        /// situation 2, are both missing from the "Pizza" lookup.
        /// </summary>
        private static Produtos Produto(int id, decimal valor, int situacao, DateTime? alterado) => new Produtos
        {
            IdProdutos = id, IdProdutosBase = id, ValorVenda = valor, IdSituacoesProduto = situacao, DataUltUpdate = alterado,
            MateriaPrima = id == 3, PermiteAlterarPreco = id == 2, IdCategoriasPagamento = 1, IdTipoProduto = 1, IdFinalidadeProdutos = 1
        };
    }

    public class DicTests : IClassFixture<DicHost>
    {
        private readonly HostFixture host;

        public DicTests(DicHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Joins the "valor" of each entry with "|", so an expected string also checks the order;
        /// an empty list gives "".
        /// </summary>
        private static string Valores(JToken lista) => string.Join("|", lista.Select(i => (string)i["valor"]));

        /// <summary>
        /// Each row pairs a lookup route and filter with the expected values in result order. The
        /// results come alphabetical and leave out rows the seeds make ineligible.
        /// </summary>
        [Theory]
        [InlineData("GetComposicoes?valor=1", "Borda|Queijo")]
        [InlineData("GetProdutos?valor=Pizza", "Pizza Broto|Pizza Grande")]
        [InlineData("GetFormaPag?valor=Cartao", "Cartao Credito|Cartao Debito")]
        [InlineData("GetCli?valor=a&take=2", "Ana Souza|Bruno Lima")]
        [InlineData("GetParc?valor=a", "Ana Souza|Carla Dias")]
        [InlineData("GetVend?valor=a", "Ana Souza")]
        [InlineData("GetAtendentes?valor=a", "Ana Souza|Bruno Lima")]
        [InlineData("GetForn?valor=o", "Distribuidora Norte|Padaria Sol")]
        [InlineData("GetNCM?valor=1905", "Pizzas")]
        [InlineData("GetDept?valor=AS", "BEBIDAS|PIZZAS")]
        [InlineData("GetFab?valor=K", "KIBON|KOPENHAGEN")]
        [InlineData("GetMarcas?valor=PEP", "PEPSI")]
        [InlineData("GetModelos?valor=A", "GARRAFA|LATA")]
        [InlineData("GetCores?valor=ZUL", "AZUL")]
        [InlineData("GetTamanhos?valor=G", "GG")]
        [InlineData("GetTipoMovimentos?valor=r", "Retirada|Troco")]
        public async Task Dic_lookups_filter_by_valor(string rota, string esperados)
        {
            Assert.Equal(esperados, Valores(await host.Get("api/Dic/" + rota)));
        }

        [Fact]
        public async Task Dic_lookups_page_by_skip_times_take_and_carry_their_fields()
        {
            // With take=1, skip=1 returns the second of the matches the theory lists.
            Assert.Equal("Pizza Grande", Valores(await host.Get("api/Dic/GetProdutos?valor=Pizza&skip=1&take=1")));
            Assert.Equal("Cartao Debito", Valores(await host.Get("api/Dic/GetFormaPag?valor=Cartao&skip=1&take=1")));
            // take=0 places no limit, so all three seeded forms come back.
            Assert.Equal(3, (await host.Get("api/Dic/GetFormaPag?take=0")).Count());
            var broto = (await host.Get("api/Dic/GetProdutos?valor=Broto"))[0];
            // chave is the product code, total the price and sel product 2's permission to change
            // its price.
            Assert.Equal(("002", 25m, true), ((string)broto["chave"], (decimal)broto["total"], (bool)broto["sel"]));
            Assert.Equal("C2", (string)(await host.Get("api/Dic/GetAtendentes?valor=Bruno"))[0]["img"]);
            Assert.True((bool)(await host.Get("api/Dic/GetForn?valor=Norte"))[0]["selUnica"]);
            // A type that is not a cash-in maps to SANGRIA and Troco to SUPRIMENTO, in the order
            // of their values.
            Assert.Equal(new[] { "SANGRIA", "SUPRIMENTO" }, (await host.Get("api/Dic/GetTipoMovimentos?valor=r")).Select(m => (string)m["chave"]));
        }

        [Theory]
        [InlineData("PostTamanho"), InlineData("PostCor"), InlineData("PostMarca")]
        [InlineData("PostModelo"), InlineData("PostFabricante"), InlineData("PostDept")]
        public async Task Dic_post_finds_or_adds_the_entry_in_upper_case(string rota)
        {
            // The second post differs only in case and must return the same id, since the entry is
            // stored and matched in upper case. An id above 2 shows a new row was added beyond the
            // two seeded ones.
            var novo = await host.Send(HttpMethod.Post, "api/Dic/" + rota, new JObject { ["valor"] = "novo " + rota });
            var denovo = await host.Send(HttpMethod.Post, "api/Dic/" + rota, new JObject { ["valor"] = "NOVO " + rota.ToUpper() });
            Assert.True((int)novo["idInfo"] > 2);
            Assert.Equal((int)novo["idInfo"], (int)denovo["idInfo"]);
            // Maps the post route's suffix to its lookup route, with Dept as the fallback for
            // PostDept.
            var lista = await host.Get("api/Dic/Get" + rota.Substring(4) switch
            {
                "Tamanho" => "Tamanhos", "Cor" => "Cores", "Marca" => "Marcas", "Modelo" => "Modelos", "Fabricante" => "Fab", _ => "Dept"
            } + "?valor=NOVO");
            Assert.Equal("NOVO " + rota.ToUpper(), Valores(lista));
            // A null valor is expected to answer with the title "e" instead of adding an entry.
            Assert.Equal("e", (string)(await host.Send(HttpMethod.Post, "api/Dic/" + rota, new JObject { ["valor"] = null }))["titulo"]);
        }

        /// <summary>
        /// The since-date is fixed, and dataAgoraRef sends the client's clock in the sortable "s"
        /// format; the server uses the gap between the two clocks.
        /// </summary>
        private Task<JToken> Sinc(string rota, DateTime agoraRef) =>
            host.Get($"api/DicSinc/{rota}?data=2024-01-01T00:00:00&dataAgoraRef={agoraRef:s}&skip=0&take=10");

        [Fact]
        public async Task DicSinc_lists_the_rows_changed_since_the_date()
        {
            var completos = await Sinc("GetProdCompletoSinc", DateTime.Now);
            // Product 3 is older than the since-date and is left out. Product 2, with no update
            // date, comes first, then 1 and 4 in date order.
            Assert.Equal(new[] { 2, 1, 4 }, completos.Select(p => (int)p["idProdutos"]));
            Assert.Equal(18m, (decimal)completos[1]["aliquotaICMS"]);
            // Only product 4, in product situation 2, is reported inactive.
            Assert.Equal(new[] { false, false, true }, completos.Select(p => (bool)p["inativo"]));
            Assert.Equal("Pizza Broto|Pizza Grande|Pizza Velha", Valores(await Sinc("GetProdutosSinc", DateTime.Now)));
            // Only person 1 (newer) and person 4 (no date) count as changed.
            Assert.Equal("Ana Souza|Padaria Sol", Valores(await Sinc("GetPessoaSinc", DateTime.Now)));
        }

        [Fact]
        public async Task DicSinc_moves_the_date_back_by_the_client_clock_gap()
        {
            // A client clock 6 years behind moves 2024-01-01 back to 2018: every row counts as changed.
            var pessoas = await Sinc("GetPessoaSinc", DateTime.Now.AddYears(-6));
            // All six seeded people come back, including the one in situation 2.
            Assert.Equal(6, pessoas.Count());
        }

        [Fact]
        public async Task Util_gives_the_app_start_data()
        {
            var inicio = (await host.Get("api/Util"))[0];
            // Several fields carry JSON as a string and have to be parsed a second time.
            Assert.Equal(1, (int)JToken.Parse((string)inicio["pontoVenda"])["id"]);
            Assert.Equal(1, (int)JToken.Parse((string)inicio["ecf"])["id"]);
            Assert.Equal(2, (int)JToken.Parse((string)inicio["parametrosGerais"])["id"]);
            var empresa = JToken.Parse((string)inicio["empresa"]);
            Assert.Equal((4, true, 10), ((int)empresa["id"], (bool)empresa["barRestaurante"], (int)empresa["diasVencimentoDav"]));
            // The company name, nickname and document come from person 4 and its legal-entity row.
            Assert.Equal(("Padaria Sol", "Sol", 12345678000199L), ((string)inicio["nomeEmpresa"], (string)inicio["apelidoEmpresa"], (long)inicio["docEmpresa"]));
            Assert.Equal(Convert.ToBase64String(new byte[] { 1, 2 }), (string)inicio["imgEmpresa"]);
            // Only person 1 has an access user, so the list holds one entry.
            Assert.Equal("ana", (string)Assert.Single(JArray.Parse((string)inicio["usuarios"]))["usuario"]);
        }

        [Fact]
        public async Task Empresas_lists_gets_creates_updates_and_deletes()
        {
            Assert.Equal(4, (int)(await host.Get("api/Empresas"))[0]["idEmpresa"]);
            Assert.Equal(10, (int)(await host.Get("api/Empresas/4"))["diasVencimentoDav"]);
            // Id 6 matches seeded person 6. The PUT replaces the fields sent, adding obsRecibo.
            await host.Send(HttpMethod.Post, "api/Empresas", new JObject { ["idEmpresa"] = 6, ["diasVencimentoDav"] = 3 });
            await host.Send(HttpMethod.Put, "api/Empresas/6", new JObject { ["idEmpresa"] = 6, ["diasVencimentoDav"] = 7, ["obsRecibo"] = "filial" });
            Assert.Equal("filial", (string)(await host.Get("api/Empresas/6"))["obsRecibo"]);
            Assert.Equal(HttpStatusCode.OK, (await host.Client.DeleteAsync("api/Empresas/6")).StatusCode);
            // A second delete of the same id finds nothing and answers NotFound.
            Assert.Equal(HttpStatusCode.NotFound, (await host.Client.DeleteAsync("api/Empresas/6")).StatusCode);
            Assert.Equal(new[] { 4 }, host.Read(db => db.Empresas.Select(e => e.IdEmpresa).ToArray()));
        }

        [Fact]
        public async Task FormaPagamento_lists_every_payment_form()
        {
            var formas = await host.Get("api/FormaPagamento");
            // The forms come back in id order, with the cash flag of form 1 set.
            Assert.Equal(new[] { "Dinheiro", "Cartao Debito", "Cartao Credito" }, formas.Select(f => (string)f["descricao"]));
            Assert.True((bool)formas[0]["dinheiro"]);
        }
    }

    /// <summary>The host with the setting Cep:Endereco pointed at stubs/cep_service.py, started on a free port.</summary>
    public class CepHost : HostFixture, IDisposable
    {
        // A field initializer runs before the base constructor builds the host, which reads the setting.
        private readonly Process servico = IniciarServico();

        public CepHost()
        {
            // The base host has already read the variable by now; clearing it keeps it out of
            // hosts built later in the same process.
            Environment.SetEnvironmentVariable("Cep__Endereco", null);
        }

        /// <summary>
        /// Walks up from the test output folder to the first parent that contains the stub script.
        /// </summary>
        private static Process IniciarServico()
        {
            var pasta = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(pasta.FullName, "stubs", "cep_service.py")))
                pasta = pasta.Parent;
            // The argument "0" lets the stub take a free port, and redirecting its output lets the
            // next step read that port.
            var servico = Process.Start(new ProcessStartInfo("python3")
            {
                ArgumentList = { Path.Combine(pasta.FullName, "stubs", "cep_service.py"), "0" },
                RedirectStandardOutput = true
            });
            // ReadLine blocks until the stub prints its port, so the service is listening before
            // the host starts.
            Environment.SetEnvironmentVariable("Cep__Endereco", "http://127.0.0.1:" + servico.StandardOutput.ReadLine());
            return servico;
        }

        /// <summary>
        /// Redeclaring IDisposable on this class maps it to this method, so the fixture's disposal
        /// stops the stub before the host is disposed.
        /// </summary>
        public new void Dispose()
        {
            servico.Kill();
            base.Dispose();
        }
    }

    public class CepTests : IClassFixture<CepHost>
    {
        private readonly HostFixture host;

        public CepTests(CepHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// GetStringAsync throws on a failure status, so every test also checks that the call
        /// succeeded.
        /// </summary>
        private async Task<JToken> Cep(string cep) => JToken.Parse(await host.Client.GetStringAsync("api/Cep/GetCep?cep=" + cep));

        [Fact]
        public async Task GetCep_answers_from_the_service_with_the_digits_only()
        {
            // The postal code is sent with its hyphen and still resolves, with resultado "1".
            var cep = await Cep("01310-100");
            Assert.Equal(("1", "SP", "São Paulo", "Avenida", "Paulista"),
                ((string)cep["resultado"], (string)cep["uf"], (string)cep["cidade"], (string)cep["tipo_logradouro"], (string)cep["logradouro"]));
        }

        [Fact]
        public async Task GetCep_gives_resultado_0_for_an_empty_or_unknown_cep()
        {
            // An empty code gives resultado "0" and no state, the same resultado as a code the
            // service does not know.
            Assert.Equal("0", (string)(await Cep(""))["resultado"]);
            Assert.Null((string)(await Cep(""))["uf"]);
            Assert.Equal("0", (string)(await Cep("99999999"))["resultado"]);
        }
    }
}
