/*
 * Integration tests for the product catalogue (CadProd) and showcase (VitrineProd) endpoints over
 * the database seeded by ProdutosHost. Products 1 and 2 are in situation 1 and are the ones the
 * listings return, while 3 and 4 are in situation 2; product 4 is the record the edit test
 * changes. Products 1 and 2 share the family code P1, which gives the detail view two colours and
 * two sizes. All tests share one fixture, so a test that depends on a shared setting, such as the
 * code counter, sets it first, and the multi-company test removes the row it adds.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using QuateRel.Models;
using Xunit;

namespace QuateRel.Tests
{
    /// <summary>
    /// The host with two active products (a shirt and a boot of one family), an inactive one and an
    /// inactive one to edit; departments, sizes, colours, a supplier, images, views and likes of
    /// today, and the default parameters row. Base product codes 1, 2 and 4 are taken.
    /// </summary>
    public class ProdutosHost : HostFixture
    {
        /// <summary>
        /// Stored as product 1's default small image; the image test expects exactly these bytes
        /// back.
        /// </summary>
        public static readonly byte[] ImagemPeq = { 0x89, (byte)'P', (byte)'N', (byte)'G', 1, 2 };

        public ProdutosHost()
        {
            // Category 1 allows up to five installments with a minimum of 40 each, and category 2
            // allows one. The default parameters row gives new products type 1, purpose 1 and
            // category 2.
            Seed(new Situacao { IdSituacao = 1 },
                new SituacoesProdutos { IdSituacoesProdutos = 1 }, new SituacoesProdutos { IdSituacoesProdutos = 2 },
                new TipoProduto { IdTipoProduto = 1 }, new FinalidadeProdutos { IdFinalidadeProdutos = 1 },
                new CategoriaPagamento { Idcategoria = 1, MaxParcelamento = 5, UsaParcelaMinima = true, ValorParcelaMinima = 40 },
                new CategoriaPagamento { Idcategoria = 2, MaxParcelamento = 1 },
                new Departamentos { IdDepartamentos = 1, Descricao = "Roupas", CorFonte = "#111" },
                new Departamentos { IdDepartamentos = 2, Descricao = "Calçados" },
                new Tamanhos { IdTamanhos = 1, Descricao = "P" }, new Tamanhos { IdTamanhos = 2, Descricao = "M" },
                new Cores { IdCores = 1, Descricao = "Azul" }, new Cores { IdCores = 2, Descricao = "Preto" },
                new Fabricantes { IdFabricantes = 1, Descricao = "Fab" }, new Marcas { IdMarcas = 1, Descricao = "Marca" },
                new Modelos { IdModelos = 1, Descricao = "Modelo" }, new Ncm { CodigoNcm = "61091000" },
                new ParametrosGerais { IdParametrosGerais = 1, Padrao = true, IdTipoProduto = 1, IdFinalidadeProdutos = 1, IdCategoriasPagamento = 2 },
                new Pessoa { IdPessoa = 10, Nome = "Fornecedor X", IdSituacao = 1 });
            // Base 1 carries the supplier, EAN and NCM that the simplified read returns. Base 3
            // holds code 4, so codes 1, 2 and 4 are taken while 3 and 5 are free.
            Seed(new Fornecedores { IdFornecedores = 10 },
                new ProdutosBase { IdProdutosBase = 1, Descricao = "Camisa Azul", Codigo = "1", CodigoEan = "789001", IdFornecedores = 10, CodigoNcm = "61091000", CodigoFornecedor = "CF1" },
                new ProdutosBase { IdProdutosBase = 2, Descricao = "Bota Preta", Codigo = "2" },
                new ProdutosBase { IdProdutosBase = 3, Descricao = "Camisa Inativa", Codigo = "4" },
                new ProdutosBase { IdProdutosBase = 4, Descricao = "Cinto" });
            // Product 1 is the shirt at 250 with cost 100 and a reference discount of 10, and
            // product 2 is the boot at 80 in category 2. Products 3 and 4 are in situation 2 and
            // have no family code. Of base 1's two images, image 1 is the default.
            Seed(Produto(1, 1, 1, 250, 1, 1, 1, p => { p.ValorCusto = 100; p.ValorAtacado = 200; p.ValorDescontoRef = 10; p.IdFabricantes = 1; p.IdMarcas = 1; p.IdModelos = 1; }),
                Produto(2, 1, 2, 80, 2, 2, 2, p => { }),
                Produto(3, 2, 2, 30, 1, null, null, p => { p.CodigoProdutoPai = null; }),
                Produto(4, 2, 2, 10, 1, null, null, p => { p.CodigoProdutoPai = null; }),
                new ProdutosInfo { IdProdutosInfo = 1, IdProdutos = 1, DescricaoCurta = "Camisa curta", Altura = 70, Largura = 50, Profundidade = 2, Peso = 300 },
                new ProdutosInfo { IdProdutosInfo = 2, IdProdutos = 2 },
                new ProdutosImagens { IdProdutosImagens = 1, IdProdutosBase = 1, ImagemPeq = ImagemPeq, Padrao = true },
                new ProdutosImagens { IdProdutosImagens = 2, IdProdutosBase = 1, ImagemPeq = new byte[] { 1 }, Padrao = false });
            // Only the active specification row shows in the detail view; the views and likes are
            // dated today so the weekly showcases pick them up.
            Seed(new EspecificaProdutos { IdProdutos = 1, Ativo = true, Info1 = "Tecido", Info2 = "Algodão" },
                new EspecificaProdutos { IdProdutos = 1, Ativo = false, Info1 = "Oculto" },
                new ProdutosViews { IdProdutos = 1, DataView = DateTime.Now.Date, Views = 5, Likes = 2 },
                new ProdutosViews { IdProdutos = 2, DataView = DateTime.Now.Date, Views = 9, Likes = 1 });
        }

        /// <summary>
        /// The base id equals the product id and the family code is P1 unless the callback changes
        /// it; the callback sets any further fields.
        /// </summary>
        private static Produtos Produto(int id, int situacao, int categoria, decimal venda, int dept, int? tamanho, int? cor, Action<Produtos> mais)
        {
            var p = new Produtos
            {
                IdProdutos = id, IdProdutosBase = id, IdSituacoesProduto = situacao, IdCategoriasPagamento = categoria, IdTipoProduto = 1,
                IdFinalidadeProdutos = 1, ValorVenda = venda, IdDepartamentos = dept, IdTamanhos = tamanho, IdCores = cor, CodigoProdutoPai = "P1"
            };
            mais(p);
            return p;
        }
    }

    /// <summary>
    /// All tests share one ProdutosHost, so rows they add or change remain visible to the others.
    /// </summary>
    public class ProdutosTests : IClassFixture<ProdutosHost>
    {
        private readonly ProdutosHost host;

        public ProdutosTests(ProdutosHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Wraps one filter entry in the array the listing endpoints take; with sel false the entry
        /// is sent but does not narrow the list.
        /// </summary>
        private static JArray Filtro(string chave, int idInfo, bool sel) => new JArray(new JObject { ["chave"] = chave, ["idInfo"] = idInfo, ["sel"] = sel });

        private static int[] Ids(JToken lista) => lista.Select(p => (int)p["id"]).ToArray();

        [Fact]
        public async Task CadProd_GetProd_lists_active_products_by_description_with_supplier_and_image()
        {
            // orderby 0 sorts by description, so Bota Preta (2) comes before Camisa Azul (1).
            var r = await host.Post("api/CadProd/GetProd?orderby=0&skip=0", new JArray());
            Assert.Equal(new[] { 2, 1 }, Ids(r["listaProdutos"]));
            var camisa = r["listaProdutos"][1];
            Assert.Equal("Fornecedor X", (string)camisa["fornecedor"]);
            // imgId is the id of the default image. Sort options are numbered 0 to 3, and this
            // endpoint returns no filter options.
            Assert.Equal("1", (string)camisa["imgId"]);
            Assert.Equal(100m, (decimal)camisa["valorCusto"]);
            Assert.Equal(new[] { 0, 1, 2, 3 }, Ids(r["organizar"]));
            Assert.Empty(r["filtrar"]);
        }

        [Fact]
        public async Task CadProd_GetProd_narrows_by_department_text_and_selected_filters_and_pages_by_price()
        {
            // Department 1 leaves the shirt, and the text BOTA finds Bota Preta despite the
            // difference in case.
            Assert.Equal(new[] { 1 }, Ids((await host.Post("api/CadProd/GetProd?depts=1", new JArray()))["listaProdutos"]));
            Assert.Equal(new[] { 2 }, Ids((await host.Post("api/CadProd/GetProd?valor=BOTA", new JArray()))["listaProdutos"]));
            // A selected colour 2 filter narrows the list to the boot, while the same filter
            // unselected leaves both products.
            Assert.Equal(new[] { 2 }, Ids((await host.Post("api/CadProd/GetProd", Filtro("Cores", 2, true)))["listaProdutos"]));
            Assert.Equal(2, (await host.Post("api/CadProd/GetProd", Filtro("Cores", 2, false)))["listaProdutos"].Count());
            // orderby 3 puts the dearer shirt (250) first. orderby 2 is cheapest first (80, then
            // 250), so skipping one and taking one leaves the shirt.
            Assert.Equal(new[] { 1, 2 }, Ids((await host.Post("api/CadProd/GetProd?orderby=3", new JArray()))["listaProdutos"]));
            Assert.Equal(new[] { 1 }, Ids((await host.Post("api/CadProd/GetProd?orderby=2&skip=1&take=1", new JArray()))["listaProdutos"]));
        }

        [Fact]
        public async Task GetCadProdSimplificado_reads_the_record_with_supplier_ncm_and_classifications()
        {
            var m = await host.Get("api/CadProd/GetCadProdSimplificado?id=1");
            Assert.Equal("Camisa Azul", (string)m["descricao"]);
            Assert.Equal("789001", (string)m["codigoEAN"]);
            Assert.Equal(10, (int)m["idForn"]);
            Assert.Equal("Fornecedor X", (string)m["nomeForn"]);
            Assert.Equal("61091000", (string)m["codNCM"]);
            Assert.Equal("Roupas", (string)m["descDept"]);
            Assert.Equal("Azul", (string)m["descCor"]);
            Assert.Equal("P", (string)m["descTam"]);
            Assert.Equal("Marca", (string)m["descMarca"]);
            // An unknown id returns an empty record with id 0 instead of an error.
            Assert.Equal(0, (int)(await host.Get("api/CadProd/GetCadProdSimplificado?id=99"))["id"]);
        }

        [Fact]
        public async Task PostCadProdSimplificado_adds_a_new_product_and_changes_an_existing_one()
        {
            // A body without an id adds a product, and type, purpose and category come from the
            // default parameters row as 1, 1 and 2.
            var novo = await host.Post("api/CadProd/PostCadProdSimplificado", new JObject { ["descricao"] = "Meia", ["codigoEAN"] = "789777", ["valorVenda"] = 9.9m, ["idDept"] = 2 });
            int id = (int)novo["id"];
            var lido = host.Read(db => db.Produtos.Include(p => p.IdProdutosBaseNavigation).Single(p => p.IdProdutos == id));
            Assert.Equal("Meia", lido.IdProdutosBaseNavigation.Descricao);
            Assert.Equal(9.9m, lido.ValorVenda);
            Assert.Equal(2, lido.IdDepartamentos);
            Assert.Equal((1, 1, 2), (lido.IdTipoProduto, lido.IdFinalidadeProdutos, lido.IdCategoriasPagamento));

            // With id 4 the existing record changes: idDept 0 is stored as no department, and
            // colour 2 is set.
            await host.Post("api/CadProd/PostCadProdSimplificado", new JObject { ["id"] = 4, ["descricao"] = "Cinto Largo", ["valorVenda"] = 15m, ["idDept"] = 0, ["idCor"] = 2 });
            var cinto = host.Read(db => db.Produtos.Include(p => p.IdProdutosBaseNavigation).Single(p => p.IdProdutos == 4));
            Assert.Equal("Cinto Largo", cinto.IdProdutosBaseNavigation.Descricao);
            Assert.Equal(15m, cinto.ValorVenda);
            Assert.Null(cinto.IdDepartamentos);
            Assert.Equal(2, cinto.IdCores);
        }

        [Fact]
        public async Task PostCadProdSimplificado_refuses_a_record_without_description()
        {
            // Comparing counts shows nothing was stored; the error comes with title v and a
            // message ending in a newline.
            int antes = host.Read(db => db.Produtos.Count());
            var erro = await host.Post("api/CadProd/PostCadProdSimplificado", new JObject { ["descricao"] = "", ["valorVenda"] = 5m });
            Assert.Equal("v", (string)erro["titulo"]);
            Assert.Equal("Informe a descrição\n", (string)erro["erros"]);
            Assert.Equal(antes, host.Read(db => db.Produtos.Count()));
        }

        /// <summary>
        /// Reads the sequential code counter of the single parameters row, storing novo first when
        /// gravar is true.
        /// </summary>
        private int? Contador(int? novo, bool gravar)
        {
            return host.Read(db =>
            {
                var p = db.ParametrosGerais.Single();
                if (gravar) { p.UltimoCodigoSequencial = novo; db.SaveChanges(); }
                return p.UltimoCodigoSequencial;
            });
        }

        [Fact]
        public async Task GetProximoCodigoProduto_gives_the_first_free_code_above_the_counter_and_stores_five_below()
        {
            // With no counter, the first free code is 3 because 1 and 2 are taken. From counter 3,
            // code 4 is taken, so 5 comes next. Both times the counter reads back as 1 afterwards.
            Contador(null, true);
            Assert.Equal(3, (int)await host.Get("api/CadProd/GetProximoCodigoProduto"));
            Assert.Equal(1, Contador(null, false));
            Contador(3, true);
            Assert.Equal(5, (int)await host.Get("api/CadProd/GetProximoCodigoProduto"));
            Assert.Equal(1, Contador(null, false));
        }

        [Fact]
        public async Task GetProximoCodigoProduto_refuses_a_multi_company_setup()
        {
            // One company sync row is enough for the refusal; the finally block deletes it so the
            // other tests of the shared fixture do not see it.
            host.Seed(new EmpresaSinc { IdEmpresaSinc = 1 });
            try
            {
                var erro = await host.Get("api/CadProd/GetProximoCodigoProduto");
                Assert.Equal("v", (string)erro["titulo"]);
                Assert.Contains("MULTIEMPRESA NÃO IMPLEMENTADA", (string)erro["erros"]);
            }
            finally
            {
                host.Read(db => db.Database.ExecuteSqlRaw("DELETE FROM EMPRESA_SINC"));
            }
        }

        [Fact]
        public async Task Vitrine_GetProd_rebuilds_the_filters_keeps_the_selection_and_shows_installments_and_discount()
        {
            // A selected colour 1 filter leaves only the shirt. At 250 in category 1, five
            // installments of 50 stay above the minimum of 40, and 250 / (1 − 10%) ≈ 277.78 is the
            // price before the reference discount of 10.
            var r = await host.Post("api/VitrineProd/GetProd?orderby=0", Filtro("Cores", 1, true));
            var camisa = Assert.Single(r["listaProdutos"]);
            Assert.Equal(1, (int)camisa["id"]);
            Assert.StartsWith("5x de ", (string)camisa["formaPagamento"]);
            Assert.Contains("50", (string)camisa["formaPagamento"]);
            Assert.Equal(277.78m, Math.Round((decimal)camisa["valorSemDesconto"], 2));
            Assert.Equal("1", (string)camisa["imgId"]);
            // The colour filter is rebuilt with its selection kept and a count of 1; six filter
            // groups come back in this order, along with five sort options.
            var cor = Assert.Single(r["filtrar"], f => (string)f["chave"] == "Cores");
            Assert.True((bool)cor["sel"]);
            Assert.Equal(1, (int)cor["quant"]);
            Assert.Equal(new[] { "Tamanhos", "Cores", "Fabricantes", "Marcas", "Modelos", "Departamentos" }, r["filtrar"].Select(f => (string)f["chave"]));
            Assert.Equal(5, r["organizar"].Count());
        }

        [Fact]
        public async Task Vitrine_GetProd_and_GetProd2_sort_cheapest_first_on_2_and_dearest_first_on_3()
        {
            // In both GetProd and GetProd2, orderby 2 is cheapest first (80 before 250) and
            // orderby 3 is dearest first; take limits how many are returned.
            Assert.Equal(new[] { 2, 1 }, Ids((await host.Post("api/VitrineProd/GetProd?orderby=2", new JArray()))["listaProdutos"]));
            Assert.Equal(new[] { 1 }, Ids((await host.Post("api/VitrineProd/GetProd?orderby=3&take=1", new JArray()))["listaProdutos"]));
            Assert.Equal(new[] { 2 }, Ids(await host.Get("api/VitrineProd/GetProd2?orderby=2&take=1")));
            Assert.Equal(new[] { 1, 2 }, Ids(await host.Get("api/VitrineProd/GetProd2?orderby=3")));
        }

        [Fact]
        public async Task Vitrine_GetProd2_GetProdByDept_and_GetProdDept_list_the_showcase()
        {
            var doDept2 = await host.Get("api/VitrineProd/GetProd2?depts=2");
            Assert.Equal(new[] { 2 }, Ids(doDept2));
            // Department 2 leaves the boot, whose category 2 allows a single installment, and no
            // payment text is given for it.
            Assert.Null((string)doDept2[0]["formaPagamento"]);
            var porPreco = await host.Get("api/VitrineProd/GetProdByDept?order=3");
            // GetProdByDept with order 3 is expected to list the boot before the shirt.
            Assert.Equal(new[] { 2, 1 }, Ids(porPreco));
            Assert.Equal("1", (string)porPreco[1]["imgId"]);
            var depts = await host.Get("api/VitrineProd/GetProdDept");
            // Departments come sorted by description, so Calçados comes before Roupas.
            Assert.Equal(new[] { "Calçados", "Roupas" }, depts.Select(d => (string)d["descricao"]));
        }

        [Fact]
        public async Task Vitrine_GetProdVitrine_and_GetDeptVitrine_show_the_most_liked_viewed_and_all_departments()
        {
            var vitrines = await host.Get("api/VitrineProd/GetProdVitrine?tipoVitrine=0");
            // Showcase type 0 gives a most-liked list and a most-viewed list, each holding both
            // products with views dated today; type 1 gives none.
            Assert.Equal(new[] { "mais desejados nesta semana", "mais vistos nesta semana" }, vitrines.Select(v => (string)v["descricao"]));
            Assert.All(vitrines, v => Assert.Equal(new[] { 1, 2 }, Ids(v["listaProdutos"]).OrderBy(i => i)));
            Assert.Empty(await host.Get("api/VitrineProd/GetProdVitrine?tipoVitrine=1"));

            // The most-accessed list holds both departments. The full list is sorted by
            // description, so Roupas comes second and carries its font colour.
            var depts = await host.Get("api/VitrineProd/GetDeptVitrine");
            Assert.Equal(new[] { "Mais acessados", "Todos os departamentos" }, depts.Select(v => (string)v["descricao"]));
            Assert.Equal(new[] { 1, 2 }, Ids(depts[0]["listaDepartamentos"]).OrderBy(i => i));
            Assert.Equal(new[] { 2, 1 }, Ids(depts[1]["listaDepartamentos"]));
            Assert.Equal("#111", (string)depts[1]["listaDepartamentos"][1]["corFonte"]);
        }

        [Fact]
        public async Task Vitrine_GetProdId_gives_details_specifications_family_colours_sizes_and_images()
        {
            // Fabricante, Modelo and Marca come from product 1's links, dimensions and weight from
            // its info row, and Tecido from the one active specification; the inactive Oculto is
            // left out.
            var p = await host.Get("api/VitrineProd/GetProdId?id=1");
            Assert.Equal("Camisa curta", (string)p["descricaoCurta"]);
            Assert.Equal(new[] { "Fabricante", "Modelo", "Marca", "Dimensões (AxLxP cm)", "Peso (kg)", "Tecido" }, p["listaEspecificacoes"].Select(e => (string)e["chave"]));
            // Colours and sizes come from family P1, which products 1 and 2 share, and both images
            // of base 1 are listed in id order.
            Assert.Equal(new[] { "1", "2" }, p["listaCores"].Select(c => (string)c["chave"]).OrderBy(c => c));
            Assert.Equal(new[] { "P", "M" }, p["listaTamanhos"].Select(c => (string)c["valor"]).OrderByDescending(c => c));
            Assert.Equal(new[] { "1", "2" }, p["listaImagens"].Select(i => (string)i["idImg"]));
            Assert.Equal("1", (string)p["imgId"]);
            // An unknown id returns an empty record with id 0.
            Assert.Equal(0, (int)(await host.Get("api/VitrineProd/GetProdId?id=99"))["id"]);
        }

        [Fact]
        public async Task Vitrine_GetProdImg_sends_the_small_image_as_png()
        {
            // The small image comes back with a PNG content type and exactly the seeded bytes.
            var resposta = await host.Client.GetAsync("api/VitrineProd/GetProdImg?id=1");
            Assert.Equal("image/png", resposta.Content.Headers.ContentType.MediaType);
            Assert.Equal(ProdutosHost.ImagemPeq, await resposta.Content.ReadAsByteArrayAsync());
        }

        [Fact]
        public async Task Vitrine_AddViewLike_counts_views_and_likes_of_today()
        {
            // Reads today's view and like counts; SingleOrDefault gives (0, 0) when the product
            // has no row for today.
            var hoje = DateTime.Now.Date;
            (long, long) Contagem(int id) => host.Read(db => db.ProdutosViews.Where(v => v.IdProdutos == id && v.DataView == hoje).Select(v => ValueTuple.Create(v.Views, v.Likes)).SingleOrDefault());
            var antes = Contagem(2);
            // tipo 1 and tipo 2 on product 2 each add one, so the asserted pair has both counts
            // raised by one.
            await host.Post("api/VitrineProd/AddViewLike?tipo=1", new JValue(2));
            await host.Post("api/VitrineProd/AddViewLike?tipo=2", new JValue(2));
            Assert.Equal((antes.Item1 + 1, antes.Item2 + 1), Contagem(2));
            // Product 3 has no row for today, so a single like creates one with 0 views and 1
            // like.
            await host.Post("api/VitrineProd/AddViewLike?tipo=2", new JValue(3));
            Assert.Equal((0L, 1L), Contagem(3));
        }
    }
}
