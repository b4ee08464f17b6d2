/*
 * Integration tests of the DuplicatasReceber, DuplicatasPagar, Devolucoes, EntradaSaida,
 * Transferencias, Nota, ImportarNotas, OrdemServico and OrdemServicoGenerica search routes. Each
 * test posts a JSON array of filter entries through Buscar, then checks the listed ids in their
 * order, the named totals, the filter options and the display texts against the rows BuscasHost
 * seeds. The expected numbers are sums and counts of those rows, so changing a seeded value or
 * date means recomputing every assertion that uses it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using QuateRel.Models;
using Xunit;

namespace QuateRel.Tests
{
    /// <summary>
    /// The host with two or three rows for each search, all in January 2020, plus a receivable and
    /// service orders dated today for the default period. Ana (1) is one of the business's own
    /// companies; Bruno (2) sells and analyses; Carla (3) issues invoices.
    /// </summary>
    public class BuscasHost : HostFixture
    {
        /// <summary>
        /// Every January row falls on Jan or up to five days after it, inside the 1 to 31 window of
        /// Janeiro(). Receivable 4 and service order 3 use DateTime.Today instead, so only
        /// today-based defaults see them.
        /// </summary>
        public static readonly DateTime Jan = new DateTime(2020, 1, 10);

        public BuscasHost()
        {
            // The groups go in this order so that rows a later group refers to already exist:
            // lookups first, then people, then documents, then the rows that point at invoices.
            // Status 2 is paid (AcaoPagar), and status 3 carries NaoContabilizar, which keeps it
            // out of the totals.
            Seed(new Situacao { IdSituacao = 1 },
                new StatusDuplicata { IdStatusDuplicata = 1, Descricao = "Aberta" },
                new StatusDuplicata { IdStatusDuplicata = 2, Descricao = "Paga", AcaoPagar = true },
                new StatusDuplicata { IdStatusDuplicata = 3, Descricao = "Cancelada", NaoContabilizar = true },
                new SituacoesItens { IdSituacoesItens = 1, Descricao = "Ativo" },
                new TipoDevolucoes { IdTipoDevolucoes = 1, Descricao = "Crédito" },
                new TipoDevolucoes { IdTipoDevolucoes = 3, Descricao = "Dinheiro" },
                new EmpresaSinc { IdEmpresaSinc = 1, Descricao = "Matriz" },
                new EmpresaSinc { IdEmpresaSinc = 2, Descricao = "Filial" },
                new StatusNfe { IdStatusNfe = 1, Descricao = "Autorizada" },
                new StatusOrdemServico { IdStatusOrdemServico = 1, Descricao = "Aberta" },
                new StatusOrdemServico { IdStatusOrdemServico = 2, Descricao = "Concluída" });
            Seed(new Pessoa { IdPessoa = 1, Nome = "Ana", IdSituacao = 1 },
                new Pessoa { IdPessoa = 2, Nome = "Bruno", IdSituacao = 1 },
                new Pessoa { IdPessoa = 3, Nome = "Carla", IdSituacao = 1 });
            Seed(new Empresas { IdEmpresa = 1 },
                new Nfe { IdNfe = 1, Modelo = "55", Numero = 1234, DataEmissao = Jan, IdStatusNfe = 1, IdPessoaEmitente = 3, IdPessoaDestinatario = 1, TotalNota = 200, TotalDesconto = 5, DescricaoNatureza = "Compra" },
                new Nfe { IdNfe = 2, Modelo = "65", Numero = 1235, DataEmissao = Jan.AddDays(5), IdStatusNfe = 1, IdPessoaEmitente = 3, TotalNota = 80, DescricaoNatureza = "Venda" },
                new Nfe { IdNfe = 3, Modelo = "55", Numero = 9, DataEmissao = Jan.AddDays(2), IdStatusNfe = 1, IdPessoaEmitente = 1, TotalNota = 10 },
                new DuplicatasRecebimento { IdDuplicatasRecebimento = 1, IdPessoa = 1, IdStatusDuplicata = 1, Valor = 100, DataVencimento = Jan },
                new DuplicatasRecebimento { IdDuplicatasRecebimento = 2, IdPessoa = 2, IdStatusDuplicata = 2, Valor = 50, DataVencimento = Jan.AddDays(1) },
                new DuplicatasRecebimento { IdDuplicatasRecebimento = 3, IdPessoa = 2, IdStatusDuplicata = 3, Valor = 30, DataVencimento = Jan.AddDays(2) },
                new DuplicatasRecebimento { IdDuplicatasRecebimento = 4, IdPessoa = 3, IdStatusDuplicata = 1, Valor = 7, DataVencimento = DateTime.Today },
                new Devolucoes { IdDevolucoes = 1, IdCliente = 1, IdFuncionario = 2, TotalLiquido = 40, TotalCusto = 20, IdSituacoesItens = 1, IdTipoDevolucoes = 1, Data = Jan, ChaveNotaDevolucao = "NF9" },
                new Devolucoes { IdDevolucoes = 2, TotalLiquido = 60, TotalCusto = 30, IdSituacoesItens = 1, IdTipoDevolucoes = 3, Data = Jan.AddDays(1), ChaveNotaDevolucao = "" },
                new EntradaSaida { IdEntradaSaida = 1, IdEntidade = 1, IdFuncionario = 2, TotalLiquidoVenda = 70, TotalLiquidoCusto = 35, Entrada = true, IdSituacoesItens = 1, DataAbertura = Jan },
                new EntradaSaida { IdEntradaSaida = 2, TotalLiquidoVenda = 30, TotalLiquidoCusto = 15, Entrada = false, IdSituacoesItens = 1, DataAbertura = Jan.AddDays(1) },
                new Transferencias { IdTransferencias = 1, IdEmpresaSincOrigem = 1, IdEmpresaSincDestino = 2, DataAbertura = Jan, Total = 100, TotalCusto = 60, IdSituacoesItens = 1 },
                new Transferencias { IdTransferencias = 2, IdEmpresaSincOrigem = 2, IdEmpresaSincDestino = 1, DataAbertura = Jan.AddDays(1), Total = 40, TotalCusto = 25, IdSituacoesItens = 1 },
                new OrdemServico { IdOrdemServico = 1, IdDestinatario = 1, IdAnalistaInicial = 2, IdStatusOrdemServico = 1, Valor = 150, Desconto = 10, ValorProd = 100, ValorServ = 60, DataAbertura = Jan },
                new OrdemServico { IdOrdemServico = 2, IdStatusOrdemServico = 2, Valor = 50, ValorServ = 50, DataAbertura = Jan.AddDays(1) },
                new OrdemServico { IdOrdemServico = 3, IdStatusOrdemServico = 1, Valor = 20, DataAbertura = DateTime.Today },
                new OrdemServicoGenerica { IdOrdemServicoGenerica = 1, IdDestinatario = 1, IdAnalistaInicial = 2, IdStatusOrdemServico = 1, Valor = 150, Desconto = 10, DataAbertura = Jan },
                new OrdemServicoGenerica { IdOrdemServicoGenerica = 2, IdStatusOrdemServico = 2, Valor = 50, DataAbertura = Jan.AddDays(1) });
            // Payables come from invoice duplicates: invoice 1 has 120 open and 80 paid, and
            // invoice 3 has 10 open. The imports mark invoice 1 as ok and invoice 2 as failed.
            Seed(new DuplicatasNfe { IdDuplicatasNfe = 1, IdNfe = 1, IdStatusDuplicata = 1, Valor = 120, DataVencimento = Jan },
                new DuplicatasNfe { IdDuplicatasNfe = 2, IdNfe = 1, IdStatusDuplicata = 2, Valor = 80, DataVencimento = Jan.AddDays(1) },
                new DuplicatasNfe { IdDuplicatasNfe = 3, IdNfe = 3, IdStatusDuplicata = 1, Valor = 10, DataVencimento = Jan },
                new Nfeimportadas { IdNfeimportadas = 1, Data = Jan, IdNfe = 1, Ok = true },
                new Nfeimportadas { IdNfeimportadas = 2, Data = Jan.AddDays(1), IdNfe = 2, Ok = false });
        }
    }

    /// <summary>
    /// Through IClassFixture, xUnit creates one BuscasHost and shares it across every test in this
    /// class.
    /// </summary>
    public class BuscasTests : IClassFixture<BuscasHost>
    {
        private readonly HostFixture host;

        public BuscasTests(BuscasHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// A selected entry as the routes read it. idInfo 0 stands for rows with no link, as
        /// Vendedor 0 picks returns without a seller; with a valor it narrows by text, as Modelo
        /// "65" does.
        /// </summary>
        private static JObject Filtro(string chave, int idInfo, string valor = null) =>
            new JObject { ["chave"] = chave, ["idInfo"] = idInfo, ["valor"] = valor, ["sel"] = true };

        /// <summary>The selected period of January 2020, where the fixture's rows are.</summary>
        private static JObject Janeiro() =>
            new JObject { ["chave"] = "Período", ["sel"] = true, ["data1"] = "2020-01-01T00:00:00", ["data2"] = "2020-01-31T00:00:00" };

        /// <summary>
        /// Sends tipoBusca=0, an empty valor and idECF=1; extra adds more query text, such as
        /// orderby, skip and take.
        /// </summary>
        private async Task<JObject> Buscar(string rota, string extra, params JObject[] filtros)
        {
            return (JObject)await host.Post("api/" + rota + "?tipoBusca=0&valor=&idECF=1" + extra, new JArray(filtros));
        }

        /// <summary>
        /// Returns the ids in the order the route sends them, so equality checks also test the
        /// sort.
        /// </summary>
        private static int[] Ids(JObject r) => r["listaItens"].Select(i => (int)i["id"]).ToArray();

        /// <summary>
        /// Single fails the test if the label is missing or repeated, so renaming a total on the
        /// server breaks these checks.
        /// </summary>
        private static decimal Total(JObject r, string chave) => (decimal)r["totais"].Single(t => (string)t["chave"] == chave)["total"];

        private static JToken Opcao(JObject r, string chave, int idInfo) =>
            r["filtrar"].Single(f => (string)f["chave"] == chave && (int)f["idInfo"] == idInfo);

        [Fact]
        public async Task DuplicatasReceber_lists_narrows_by_status_and_totals_what_counts()
        {
            // January holds receivable 1 (Ana, open, 100), 2 (Bruno, paid, 50) and 3 (Bruno,
            // cancelled, 30), listed newest first.
            var todas = await Buscar("DuplicatasReceber/GetDuplicatasByBusca", "", Janeiro());
            Assert.Equal(new[] { 3, 2, 1 }, Ids(todas));
            // The cancelled 30 is left out: 100 + 50 = 150, of which 100 is open and 50 paid.
            Assert.Equal(150m, Total(todas, "Total"));
            Assert.Equal(100m, Total(todas, "Em aberto"));
            Assert.Equal(50m, Total(todas, "Pago"));
            Assert.Equal(1m, Total(todas, "Boletos pendentes"));
            // Bruno's option counts both of his rows, the cancelled one included, even though the
            // totals skip it.
            Assert.Equal(2, (int)Opcao(todas, "Cliente", 2)["quant"]);
            Assert.Equal(new[] { "Data decrescente", "Data crescente", "Valor crescente", "Valor decrescente" }, todas["organizar"].Select(o => (string)o["valor"]));

            var pagas = await Buscar("DuplicatasReceber/GetDuplicatasByBusca", "", Janeiro(), Filtro("Status", 2));
            Assert.Equal(new[] { 2 }, Ids(pagas));
            Assert.True((bool)Opcao(pagas, "Status", 2)["sel"]);
            Assert.Equal("Bruno", (string)pagas["listaItens"][0]["cliente"]);
        }

        [Fact]
        public async Task DuplicatasPagar_leaves_out_the_business_own_invoices_and_narrows_by_status()
        {
            // Only invoice 1's duplicates are listed; invoice 3, issued by Ana, is not. So Total
            // is 120 + 80 = 200.
            var todas = await Buscar("DuplicatasPagar/GetDuplicatasByBusca", "", Janeiro());
            Assert.Equal(new[] { 2, 1 }, Ids(todas));
            Assert.Equal(200m, Total(todas, "Total"));
            Assert.Equal(80m, Total(todas, "Pago"));

            // Status 1 leaves duplicate 1, whose issuer is Carla, with its 120 open.
            var abertas = await Buscar("DuplicatasPagar/GetDuplicatasByBusca", "", Janeiro(), Filtro("Status", 1));
            Assert.Equal(new[] { 1 }, Ids(abertas));
            Assert.Equal("Carla", (string)abertas["listaItens"][0]["forn"]);
            Assert.Equal(120m, Total(abertas, "Em aberto"));
        }

        [Fact]
        public async Task Devolucoes_without_seller_are_chosen_by_id_zero()
        {
            // Returns 2 (60) and 1 (40) make Total 100 and Ticket Médio 100 / 2 = 50.
            var todas = await Buscar("Devolucoes/GetDevolucoesByBusca", "", Janeiro());
            Assert.Equal(new[] { 2, 1 }, Ids(todas));
            Assert.Equal(100m, Total(todas, "Total"));
            Assert.Equal(50m, Total(todas, "Ticket Médio"));
            Assert.Equal("Sem vendedor", (string)Opcao(todas, "Vendedor", 0)["valor"]);

            // Vendedor 0 keeps return 2, whose cost is 30 and whose tipo is the description of
            // TipoDevolucoes 3.
            var semVendedor = await Buscar("Devolucoes/GetDevolucoesByBusca", "", Janeiro(), Filtro("Vendedor", 0));
            Assert.Equal(new[] { 2 }, Ids(semVendedor));
            Assert.Equal(30m, Total(semVendedor, "Custo"));
            Assert.Equal("Dinheiro", (string)semVendedor["listaItens"][0]["tipo"]);
        }

        [Fact]
        public async Task EntradaSaida_narrows_to_exits()
        {
            var todas = await Buscar("EntradaSaida/GetEntradaSaidaByBusca", "", Janeiro());
            Assert.Equal(new[] { 2, 1 }, Ids(todas));
            Assert.Equal(2m, Total(todas, "Registros"));

            // Tipo 2 keeps exit 2 only, shown as SAÍDA, with Total 30.
            var saidas = await Buscar("EntradaSaida/GetEntradaSaidaByBusca", "", Janeiro(), Filtro("Tipo", 2));
            Assert.Equal(new[] { 2 }, Ids(saidas));
            Assert.Equal("SAÍDA", (string)saidas["listaItens"][0]["tipo"]);
            Assert.Equal(30m, Total(saidas, "Total"));
        }

        [Fact]
        public async Task Transferencias_narrow_by_origin_and_total_the_whole_set_past_the_page()
        {
            // orderby=2 puts transfer 2 before transfer 1, so skip=1 and take=1 leave transfer 1.
            // The totals still cover both rows: 100 + 40 = 140, cost 60 + 25 = 85, and 2 records.
            var pagina = await Buscar("Transferencias/GetTransferenciasByBusca", "&orderby=2&skip=1&take=1", Janeiro());
            Assert.Equal(new[] { 1 }, Ids(pagina));
            Assert.Equal(140m, Total(pagina, "Total"));
            Assert.Equal(85m, Total(pagina, "Custo"));
            Assert.Equal(2m, Total(pagina, "Registros"));

            // Origem 2 keeps transfer 2, whose destination is EmpresaSinc 1, Matriz.
            var daFilial = await Buscar("Transferencias/GetTransferenciasByBusca", "", Janeiro(), Filtro("Origem", 2));
            Assert.Equal(new[] { 2 }, Ids(daFilial));
            Assert.Equal("Matriz", (string)daFilial["listaItens"][0]["destino"]);
        }

        [Fact]
        public async Task Nota_narrows_by_the_model_text()
        {
            // Invoices dated the 15th, 12th and 10th come newest first, and Total is 80 + 10 + 200
            // = 290.
            var todas = await Buscar("Nota/GetNotaByBusca", "", Janeiro());
            Assert.Equal(new[] { 2, 3, 1 }, Ids(todas));
            Assert.Equal(290m, Total(todas, "Total"));
            Assert.Equal(3m, Total(todas, "Registros"));

            // Modelo narrows by the text "65", which matches invoice 2 alone, so Ticket Médio is
            // 80 / 1 = 80.
            var modelo65 = await Buscar("Nota/GetNotaByBusca", "", Janeiro(), Filtro("Modelo", 0, "65"));
            Assert.Equal(new[] { 2 }, Ids(modelo65));
            Assert.Equal(80m, Total(modelo65, "Ticket Médio"));
            Assert.Equal("Venda", (string)modelo65["listaItens"][0]["natureza"]);
        }

        [Fact]
        public async Task NotasImportadas_narrow_by_failed_import_and_by_nature_text()
        {
            // No period is sent, yet both 2020 imports are listed, so this route does not fall
            // back to the current month. Number 1234 is padded to nine digits.
            var todas = await Buscar("ImportarNotas/GetNotasImportadasByBusca", "");
            Assert.Equal(new[] { 2, 1 }, Ids(todas));
            Assert.Equal(2m, Total(todas, "Registros"));
            Assert.Equal("000001234", (string)todas["listaItens"][1]["numero"]);

            var comErro = await Buscar("ImportarNotas/GetNotasImportadasByBusca", "", Filtro("Situação", 2));
            Assert.Equal(new[] { 2 }, Ids(comErro));
            Assert.False((bool)comErro["listaItens"][0]["ok"]);

            // Natureza Operação narrows by text, and "Compra" matches invoice 1 and so import 1.
            var compra = await Buscar("ImportarNotas/GetNotasImportadasByBusca", "", Filtro("Natureza Operação", 0, "Compra"));
            Assert.Equal(new[] { 1 }, Ids(compra));
        }

        [Fact]
        public async Task OrdemServico_narrows_by_recipient_in_a_period()
        {
            // Total sums Valor before any discount: 150 + 50 = 200, not 190. Order 3, dated today,
            // falls outside the period.
            var todas = await Buscar("OrdemServico/GetOrdemServicoByBusca", "", Janeiro());
            Assert.Equal(new[] { 2, 1 }, Ids(todas));
            Assert.Equal(200m, Total(todas, "Total"));
            Assert.Equal(2m, Total(todas, "Comandas"));

            // Destinatário 1 keeps order 1, with its ValorProd of 100 and analyst Bruno.
            var daAna = await Buscar("OrdemServico/GetOrdemServicoByBusca", "", Janeiro(), Filtro("Destinatário", 1));
            Assert.Equal(new[] { 1 }, Ids(daAna));
            Assert.Equal(100m, Total(daAna, "Total Produtos"));
            Assert.Equal("Bruno", (string)daAna["listaItens"][0]["analistaInicial"]);
        }

        [Fact]
        public async Task OrdemServicoGenerica_narrows_to_orders_without_analyst()
        {
            var todas = await Buscar("OrdemServicoGenerica/GetOrdemServicoGenericaByBusca", "", Janeiro());
            Assert.Equal(new[] { 2, 1 }, Ids(todas));
            Assert.Equal(10m, Total(todas, "Desconto"));

            // Analista inicial 0 keeps order 2, the one without an analyst.
            var semAnalista = await Buscar("OrdemServicoGenerica/GetOrdemServicoGenericaByBusca", "", Janeiro(), Filtro("Analista inicial", 0));
            Assert.Equal(new[] { 2 }, Ids(semAnalista));
            Assert.Equal("Concluída", (string)semAnalista["listaItens"][0]["status"]);
        }

        [Fact]
        public async Task Without_a_selected_entry_the_month_to_date_applies_and_nothing_narrows()
        {
            // The only entry is not selected, so it neither narrows nor sets a period. The
            // month-to-date default then leaves receivable 4, whose status is 1, not 2.
            var r = await Buscar("DuplicatasReceber/GetDuplicatasByBusca", "", new JObject { ["chave"] = "Status", ["idInfo"] = 2, ["sel"] = false });
            Assert.Equal(new[] { 4 }, Ids(r));
            var periodo = r["filtrar"].Single(f => (string)f["chave"] == "Período");
            Assert.True((bool)periodo["sel"]);
            // The text runs from the 1st of the month to today, as dd/MM/yyyy " até " dd/MM/yyyy;
            // on the 1st, both dates are equal.
            var inicio = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            Assert.Equal(inicio.ToString("dd/MM/yyyy") + " até " + DateTime.Today.ToString("dd/MM/yyyy"), (string)periodo["valor"]);
        }

        [Fact]
        public async Task Service_orders_without_a_period_list_the_open_ones_of_any_date()
        {
            // With no period, open orders of any date are listed newest first, so order 3 (today)
            // comes before order 1 (2020). Order 2, Concluída, is left out.
            var r = await Buscar("OrdemServico/GetOrdemServicoByBusca", "");
            Assert.Equal(new[] { 3, 1 }, Ids(r));
            Assert.Equal(DateTime.Today, (DateTime)r["filtrar"].Single(f => (string)f["chave"] == "Período")["data1"]);
        }

        [Fact]
        public async Task A_selected_entry_the_narrowed_list_no_longer_offers_is_kept_as_sent()
        {
            // Ana's only row is open, so nothing matches. The rebuilt options lack Ana, and
            // UnificarFiltros adds the sent entry back, still selected.
            var r = await Buscar("DuplicatasReceber/GetDuplicatasByBusca", "", Janeiro(), Filtro("Status", 2), Filtro("Cliente", 1, "Ana"));
            Assert.Empty(Ids(r));
            var ana = Opcao(r, "Cliente", 1);
            Assert.True((bool)ana["sel"]);
            Assert.Equal("Ana", (string)ana["valor"]);
        }

        [Fact]
        public async Task DuplicatasReceber_narrows_by_customer_and_totals_only_theirs()
        {
            // Bruno's cancelled 30 stays out of the totals, so Total and Pago are both 50 and
            // nothing is open.
            var bruno = await Buscar("DuplicatasReceber/GetDuplicatasByBusca", "", Janeiro(), Filtro("Cliente", 2));
            Assert.Equal(new[] { 3, 2 }, Ids(bruno));
            Assert.Equal((50m, 0m, 50m), (Total(bruno, "Total"), Total(bruno, "Em aberto"), Total(bruno, "Pago")));
        }
    }
}
