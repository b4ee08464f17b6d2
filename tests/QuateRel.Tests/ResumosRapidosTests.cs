/*
 * Integration tests for the quick-summaries endpoint. A class fixture seeds one shared database
 * with March 2024 sales, payments, cash movements, invoices and service orders. Each test posts a
 * period filter and a report type number to api/ResumosRapidos/GetResumosRapidos and checks the
 * descriptions and values that come back. Because IClassFixture builds the host once for the
 * class, every test reads the same seeded rows. The expected numbers are traced by hand from those
 * rows, so changing one seed value can move several assertions.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;
using QuateRel.Models;

namespace QuateRel.Tests
{
    /// <summary>
    /// The host with sales, payments, cash movements, invoices and service orders in March 2024,
    /// one sale outside that period and one sale today.
    /// </summary>
    public class ResumosRapidosHost : HostFixture
    {
        /// <summary>
        /// Anchor date for most seeded rows: 5 March 2024, 10:00. Dia.AddHours(8) stays on the 5th
        /// at 18:00, inside the period. Dia.AddMonths(-1) falls on 5 February, outside every
        /// filtered period.
        /// </summary>
        public static readonly DateTime Dia = new DateTime(2024, 3, 5, 10, 0, 0);

        public ResumosRapidosHost()
        {
            // Lookup rows whose ids the later Seed calls reference. Situations 1, 2 and 200 serve
            // as active, cancelled and pending for sales and items.
            Seed(new SituacoesItens { IdSituacoesItens = 1 }, new SituacoesItens { IdSituacoesItens = 2 },
                new SituacoesItens { IdSituacoesItens = 200 }, new Situacao { IdSituacao = 1 }, new Ecf { IdEcf = 1 },
                new TipoContaCliente { IdTipoContaCliente = 1 }, new CategoriaPagamento { Idcategoria = 1 },
                new FinalidadeProdutos { IdFinalidadeProdutos = 1 }, new StatusMaloteCuponsFiscais { IdStatusMaloteCuponsFiscais = 1 },
                new StatusNfe { IdStatusNfe = 100 }, new SituacaoTributariaPis { Idsittribpis = 1 },
                new SituacaoTributariaCofins { Idsittribcofins = 1 }, new TipoDevolucoes { IdTipoDevolucoes = 1 },
                new StatusOrdemServico { IdStatusOrdemServico = 1 }, new Uf { Idunidadefed = 1, CodigoUf = "SP" }, new Uf { Idunidadefed = 2, CodigoUf = "RJ" },
                new Municipios { Idmunicipio = 1, CodigoMunicipio = "3550308", Nome = "SAO PAULO", CodigoUf = "SP" },
                new Municipios { Idmunicipio = 2, CodigoMunicipio = "3304557", Nome = "RIO DE JANEIRO", CodigoUf = "RJ" },
                new GrupoFormaPagamento { IdGrupoFormaPagamento = 1, Descricao = "A VISTA" },
                new GrupoFormaPagamento { IdGrupoFormaPagamento = 2, Descricao = "CARTOES" },
                new TipoProduto { IdTipoProduto = 1, Descricao = "MERCADORIA" }, new TipoProduto { IdTipoProduto = 2, Descricao = "SERVICO" },
                new SituacaoTributariaEcf { Idsittribecf = 1, CodigoSituacaoTributariaEcf = "00" },
                new SituacaoTributariaEcf { Idsittribecf = 2, CodigoSituacaoTributariaEcf = "FF" },
                new Departamentos { IdDepartamentos = 1, Descricao = "BEBIDAS" }, new Categorias { IdCategorias = 1, Descricao = "REFRIGERANTES" },
                new ProdutosBase { IdProdutosBase = 1, Codigo = "1", Descricao = "REFRI" },
                new ProdutosBase { IdProdutosBase = 2, Codigo = "2", Descricao = "SALGADO" });
            // People, payment forms, products, movement types, malotes, invoice natures, one
            // return and three manual entry/exit rows. PIX (form 3) has no payment group, so it
            // drops out of the group summaries. Product 2 has no department or category, so it
            // lands in the SEM lines.
            Seed(new Pessoa { IdPessoa = 10, Nome = "VENDEDOR", IdSituacao = 1 }, new Pessoa { IdPessoa = 50, Nome = "VENDEDOR2", IdSituacao = 1 }, new Pessoa { IdPessoa = 20, Nome = "LOJA", IdSituacao = 1 },
                new Pessoa { IdPessoa = 30, Nome = "CLIENTE1", IdSituacao = 1, CodigoMunicipio = "3550308", CodigoUf = "SP" },
                new Pessoa { IdPessoa = 40, Nome = "CLIENTE2", IdSituacao = 1, CodigoMunicipio = "3304557", CodigoUf = "RJ" },
                new FormaPagamento { IdFormaPagamento = 1, Descricao = "DINHEIRO", Dinheiro = true, IdGrupoFormaPagamento = 1, IdTipoContaCliente = 1 },
                new FormaPagamento { IdFormaPagamento = 2, Descricao = "CREDITO", Cartao = true, IdGrupoFormaPagamento = 2, IdTipoContaCliente = 1 },
                new FormaPagamento { IdFormaPagamento = 3, Descricao = "PIX", IdTipoContaCliente = 1 },
                new Produtos { IdProdutos = 1, IdProdutosBase = 1, IdDepartamentos = 1, IdCategorias = 1, NaoComprar = true, IdTipoProduto = 1, IdCategoriasPagamento = 1, IdFinalidadeProdutos = 1 },
                new Produtos { IdProdutos = 2, IdProdutosBase = 2, IdTipoProduto = 1, IdCategoriasPagamento = 1, IdFinalidadeProdutos = 1 },
                new TipoMovimento { IdTipoMovimento = 1, Descricao = "TROCO", Suprimento = true, IdTipoContaCliente = 1 },
                new TipoMovimento { IdTipoMovimento = 2, Descricao = "FORNECEDOR", IdTipoContaCliente = 1 },
                new MaloteCuponsFiscais { IdMaloteCuponsFiscais = 1, DataFiscalFechamento = Dia.AddHours(8), IdEcf = 1, IdStatusMaloteCuponsFiscais = 1 },
                new MaloteCuponsFiscais { IdMaloteCuponsFiscais = 2, DataFiscalFechamento = Dia.AddMonths(-1), IdEcf = 1, IdStatusMaloteCuponsFiscais = 1 },
                new NaturezaOperacaoNfe { IdNaturezaOperacaoNfe = 1, Descricao = "VENDA", IdTipoContaCliente = 1 },
                new NaturezaOperacaoNfe { IdNaturezaOperacaoNfe = 2, Descricao = "devolução de venda", IdTipoContaCliente = 1 },
                new Devolucoes { IdDevolucoes = 1, TotalLiquido = 25, IdSituacoesItens = 1, Data = Dia, IdTipoDevolucoes = 1 },
                new EntradaSaida { IdEntradaSaida = 1, TotalLiquidoVenda = 40, IdSituacoesItens = 1, DataAbertura = Dia },
                new EntradaSaida { IdEntradaSaida = 2, TotalLiquidoVenda = 60, IdSituacoesItens = 1, DataAbertura = Dia, ChaveNotaEntradaSaida = "3524" },
                new EntradaSaida { IdEntradaSaida = 3, TotalLiquidoVenda = 500, IdSituacoesItens = 1, DataAbertura = Dia, Entrada = true });
            // Sales: 1 simple, 2 ECF late on the 6th by seller 50, 3 cancelled, 4 pending NFC-e, 5 in February, 6 today.
            Seed(new PessoaFisica { IdPessoaFisica = 30, Cpf = 12345678901 }, new Empresas { IdEmpresa = 20 },
                new Funcionarios { IdFuncionarios = 10, Vendedor = true }, new Funcionarios { IdFuncionarios = 50, Vendedor = true },
                Venda(1, Dia, 1, 100, coo: 0, acrescimo: 5, vendedor: 10, referencia: "MESA 1"),
                Venda(2, new DateTime(2024, 3, 6, 23, 30, 0), 1, 200, coo: 15, vendedor: 50),
                Venda(3, Dia.AddDays(1), 2, 50, referencia: "MESA 1"),
                Venda(4, Dia.AddDays(2), 200, 30, acrescimo: 2, chave: "35240300000000000000650010000000041000000040", referencia: "MESA 1"),
                Venda(5, Dia.AddMonths(-1), 1, 70),
                Venda(6, DateTime.Today, 1, 12),
                new MaloteMovimentos { IdTipoMovimento = 1, Valor = 20, IdMaloteCuponsFiscais = 1, IdSituacoesItens = 1, IdEcf = 1 },
                new MaloteMovimentos { IdTipoMovimento = 1, Valor = 30, IdMaloteCuponsFiscais = 1, IdSituacoesItens = 1, IdEcf = 1 },
                new MaloteMovimentos { IdTipoMovimento = 2, Valor = 15, IdMaloteCuponsFiscais = 1, IdSituacoesItens = 1, IdEcf = 1 },
                new MaloteMovimentos { IdTipoMovimento = 2, Valor = 99, IdMaloteCuponsFiscais = 2, IdSituacoesItens = 1, IdEcf = 1 },
                Nota(1, 1, 30), Nota(2, 1, 40), Nota(3, 2, 30),
                new OrdemServico { IdOrdemServico = 1, DataAbertura = Dia.AddDays(-4), IdDestinatario = 30, IdStatusOrdemServico = 1 },
                new OrdemServico { IdOrdemServico = 2, DataAbertura = Dia.AddDays(3), IdDestinatario = 30, IdStatusOrdemServico = 1 });
            // Payments, sale items, invoice items and service-order products. Sale 2 is paid 160
            // by credit in 3 instalments plus 40 cash. Its second item has situation 2 and is
            // excluded from the item summaries.
            Seed(Pagamento(1, 1, 100, 1, dinheiro: true), Pagamento(2, 2, 160, 3, cartao: true), Pagamento(2, 1, 40, 1, dinheiro: true),
                Pagamento(3, 1, 50, 1, dinheiro: true), Pagamento(4, 3, 30, 1), Pagamento(5, 1, 70, 1, dinheiro: true), Pagamento(6, 3, 12, 1),
                Item(1, 1, 2, 60, 18, "1800", 1), Item(1, 2, 1, 40, null, "FF", 1), Item(2, 1, 5, 200, 18, "1800", 2),
                Item(2, 2, 9, 90, null, "FF", 1, situacao: 2), Item(3, 1, 1, 50, 18, "1800", 1), Item(4, 2, 1, 30, null, "FF", 1),
                ItemNota(1, "1", 3, 300), ItemNota(1, "2", 1, 10), ItemNota(2, "1", 1, 100), ItemNota(3, "1", 7, 700),
                new ProdutosOrdemServico { IdOrdemServico = 1, IdProdutos = 1, Quantidade = 2, CodigoProduto = "1", DescricaoProduto = "REFRI" },
                new ProdutosOrdemServico { IdOrdemServico = 2, IdProdutos = 1, Quantidade = 1.5m, CodigoProduto = "1", DescricaoProduto = "REFRI" },
                new ProdutosOrdemServico { IdOrdemServico = 2, IdProdutos = 2, Quantidade = 4, CodigoProduto = "2", DescricaoProduto = "SALGADO" });
        }

        /// <summary>
        /// Builds a sale on ECF 1. A coo of 0 with no chave is what report 20 counts as a simple
        /// sale; a nonzero coo makes it an ECF sale, and a chave makes it an NF-e/NFC-e sale.
        /// </summary>
        static CupomFiscalVenda Venda(int id, DateTime data, int situacao, decimal total, int coo = 0, decimal acrescimo = 0,
            int? vendedor = null, string chave = null, string referencia = null) =>
            new CupomFiscalVenda { IdCupomFiscalVenda = id, IdEcf = 1, DataInicioEmissao = data, IdSituacoesItens = situacao, ValorTotalLiquido = total,
                Coo = coo, Acrescimo = acrescimo, IdVendedor = vendedor, ChaveNfe = chave, NomeReferenciaPreVenda = referencia };

        /// <summary>
        /// The Dinheiro and Cartao flags are set per payment, apart from the form's own flags.
        /// Report 21 splits sale 2's credit and cash lines on them. The other payment kinds are
        /// always false here.
        /// </summary>
        static PagamentosCupomFiscal Pagamento(int venda, int forma, decimal valor, int parcelas, bool dinheiro = false, bool cartao = false) =>
            new PagamentosCupomFiscal { IdCupomFiscalVenda = venda, IdFormaPagamento = forma, ValorPago = valor, Parcelas = parcelas,
                Dinheiro = dinheiro, Cartao = cartao, Debito = false, Cheque = false, Bol = false };

        /// <summary>
        /// Item rows share payment category 1. The tipo argument picks MERCADORIA (1) or SERVICO
        /// (2), which report 7 groups on together with the rate.
        /// </summary>
        static ItensCupomFiscal Item(int venda, int produto, decimal quantidade, decimal total, decimal? aliquota, string aliquotaStr, int tipo, int situacao = 1) =>
            new ItensCupomFiscal { IdCupomFiscalVenda = venda, IdProdutos = produto, Quantidade = quantidade, ValorTotalLiquido = total, Aliquota = aliquota,
                AliquotaStr = aliquotaStr, IdTipoProduto = tipo, IdSituacoesItens = situacao, IdCategoriaPagamento = 1 };

        /// <summary>
        /// Every invoice is dated Dia, has status 100, comes from emitter 20 and is finalized.
        /// Natureza 2 is the return nature, so invoice 3 is the one the invoice reports leave out.
        /// </summary>
        static Nfe Nota(int id, int natureza, int destinatario) =>
            new Nfe { IdNfe = id, DataEmissao = Dia, IdNaturezaOperacao = natureza, IdStatusNfe = 100, IdPessoaEmitente = 20,
                IdPessoaDestinatario = destinatario, Finalizada = true };

        /// <summary>
        /// The PIS and COFINS codes point at the situations seeded with id 1.
        /// </summary>
        static ItensNfe ItemNota(int nota, string codigo, decimal quantidade, decimal total) =>
            new ItensNfe { IdNfe = nota, CodigoProduto = codigo, QuantidadeComercial = quantidade, TotalComercial = total,
                CodigoSituacaoTributariaPis = 1, CodigoSituacaoTributariaCofins = 1 };
    }

    /// <summary>
    /// Each test calls Resumo with a report type and usually orderby 0, then compares the
    /// listaItens pairs against totals traced from the fixture's seed.
    /// </summary>
    public class ResumosRapidosTests : IClassFixture<ResumosRapidosHost>
    {
        /// <summary>
        /// Held as the base HostFixture because only its Post method is used.
        /// </summary>
        private readonly HostFixture host;

        public ResumosRapidosTests(ResumosRapidosHost host)
        {
            this.host = host;
        }

        /// <summary>The summary of the given type from 1 March 2024 to ate, by default the 10th (or the default filters when tipo is null).</summary>
        private async Task<JObject> Resumo(int? tipo, int orderby = -1, int ate = 10)
        {
            // An empty filter array makes the endpoint fall back to its defaults; the null-tipo
            // test relies on this.
            var filtros = new JArray();
            if (tipo != null)
            {
                // data2 is midnight on day ate. The 23:30 sale on the 6th still counts with ate 6,
                // so the period end is widened to the end of that day.
                filtros.Add(new JObject { ["chave"] = "Período", ["sel"] = true, ["data1"] = new DateTime(2024, 3, 1), ["data2"] = new DateTime(2024, 3, ate) });
                filtros.Add(new JObject { ["chave"] = "Tipo Relatório", ["sel"] = true, ["idInfo"] = tipo });
            }
            // orderby goes in the query string. The default of -1 leaves the endpoint's own order,
            // while 0 and 3 are used below for alphabetical and value order.
            return (JObject)await host.Post("api/ResumosRapidos/GetResumosRapidos?orderby=" + orderby, filtros);
        }

        /// <summary>Description and value of each item, in the order returned.</summary>
        private static (string, decimal)[] Itens(JObject r) =>
            r["listaItens"].Select(i => ((string)i["descricao"], (decimal)i["valor"])).ToArray();

        /// <summary>
        /// totais[0] holds the summed value; the first test reads totais[1] as the line count.
        /// </summary>
        private static decimal Total(JObject r) => (decimal)r["totais"][0]["total"];

        [Fact]
        public async Task GetResumosRapidos_gives_the_chosen_summary_sorted_with_total_count_and_filters()
        {
            // orderby 3 sorts by value, descending, so CREDITO 160 leads DINHEIRO 140.
            var r = await Resumo(1, orderby: 3);
            // Active sales of the period only: cash 100 + 40, credit 160; the cancelled, pending and February sales are left out.
            Assert.Equal(new[] { ("CREDITO", 160m), ("DINHEIRO", 140m), ("PIX", 0m) }, Itens(r));
            // The percentage share goes into idInfo: 160 × 100 / 300 rounded to 2 places gives
            // 53.33%.
            Assert.Equal(Math.Round(160m * 100 / 300, 2) + "%", (string)r["listaItens"][0]["idInfo"]);
            Assert.Equal(300m, Total(r));
            // Three lines are listed, PIX included at zero.
            Assert.Equal(3m, (decimal)r["totais"][1]["total"]);
            var periodo = r["filtrar"].Single(f => (string)f["chave"] == "Período");
            // The period filter comes back formatted as dd/MM/yyyy with "até" between the two
            // dates.
            Assert.Equal("01/03/2024 até 10/03/2024", (string)periodo["valor"]);
            // Every available report type comes back as a Tipo Relatório filter option, with the
            // requested one marked sel.
            Assert.Equal(26, r["filtrar"].Count(f => (string)f["chave"] == "Tipo Relatório"));
            Assert.True((bool)r["filtrar"].Single(f => (string)f["chave"] == "Tipo Relatório" && (int)f["idInfo"] == 1)["sel"]);
            Assert.Equal(4, r["organizar"].Count());

            // orderby 0 sorts by description, which here happens to match the value order.
            Assert.Equal(new[] { "CREDITO", "DINHEIRO", "PIX" }, Itens(await Resumo(1, orderby: 0)).Select(i => i.Item1));
        }

        [Fact]
        public async Task Without_filters_it_gives_payment_forms_in_reais_over_the_current_month()
        {
            // PIX 12 comes from sale 6, the sale seeded with today's date.
            var r = await Resumo(null);
            Assert.Equal(new[] { ("DINHEIRO", 0m), ("CREDITO", 0m), ("PIX", 12m) }, Itens(r));
            var periodo = r["filtrar"].Single(f => (string)f["chave"] == "Período");
            // With no period sent, the returned Período filter runs from the first of the current
            // month to today.
            Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), (DateTime)periodo["data1"]);
            Assert.Equal(DateTime.Today, (DateTime)periodo["data2"]);
        }

        [Fact]
        public async Task Payment_summaries_count_active_sales_by_form_instalments_and_percentage()
        {
            // Report 0 returns raw percentages, 160/300 and 140/300 of 100. Both sides are rounded
            // to 10 places before they are compared.
            var porcento = await Resumo(0, orderby: 0);
            Assert.Equal(new[] { ("CREDITO", Math.Round(160m * 100 / 300, 10)), ("DINHEIRO", Math.Round(140m * 100 / 300, 10)), ("PIX", 0m) },
                Itens(porcento).Select(i => (i.Item1, Math.Round(i.Item2, 10))));
            // The last day counts up to 23:59:59: the credit sale at 23:30 on the 6th is in.
            Assert.Equal(160m, Itens(await Resumo(1, orderby: 0, ate: 6))[0].Item2);
            // Report 8 labels each form with its instalment count, zero-padded to two digits. PIX
            // does not appear here.
            Assert.Equal(new[] { ("CREDITO (03x)", 160m), ("DINHEIRO (01x)", 140m) }, Itens(await Resumo(8, orderby: 0)));
            // Single payments split by kind, with a 01x line that only shows the sum.
            var parcelas = await Resumo(9, orderby: 0);
            // Report 9 gives a 01x line of value 0 whose descricao2 carries the 140 single-payment
            // sum. Instalment counts above one get their own lines.
            Assert.Equal(new[] { ("01x", 0m), ("03x", 160m), ("1x DINHEIRO", 140m) }, Itens(parcelas));
            Assert.Equal(140m.ToString("c2"), (string)parcelas["listaItens"][0]["descricao2"]);
        }

        [Fact]
        public async Task Cash_movements_are_read_by_the_malote_closing_date_and_split_by_supply()
        {
            // Only malote 1 closes inside the period, on the 5th at 18:00; malote 2's 99 falls in
            // February. TROCO is a supply type, 20 + 30 = 50. FORNECEDOR is not, and is labelled
            // Sangria.
            Assert.Equal(new[] { ("FORNECEDOR (Sangria)", 15m), ("TROCO (Suprimento)", 50m) }, Itens(await Resumo(2, orderby: 0)));
            // Report 3 keeps only supply movements and report 4 only the others, without the
            // suffix.
            Assert.Equal(new[] { ("TROCO", 50m) }, Itens(await Resumo(3)));
            Assert.Equal(new[] { ("FORNECEDOR", 15m) }, Itens(await Resumo(4)));
        }

        [Fact]
        public async Task Payment_groups_count_every_sale_of_the_period_whatever_its_situation()
        {
            // Group totals take in sale 3 even though it is cancelled. A VISTA sums the cash
            // payments of sales 1, 2 and 3: 100 + 40 + 50 = 190.
            var reais = await Resumo(5, orderby: 0);
            Assert.Equal(new[] { ("A VISTA", 190m), ("CARTOES", 160m) }, Itens(reais));
            // valorTotal carries the total of all groups on each line: 190 + 160 = 350.
            Assert.Equal(350m, (decimal)reais["listaItens"][0]["valorTotal"]);
            var porcento = await Resumo(6, orderby: 0);
            // Report 6 puts the share in descricao2 with two decimals and " %": 160 of 350 is
            // 45.71 %.
            Assert.Equal((100 * 160m / 350).ToString("f2") + " %", (string)porcento["listaItens"][1]["descricao2"]);
        }

        [Fact]
        public async Task Item_summaries_count_active_items_of_active_and_pending_sales()
        {
            // Report 7 groups by product type and rate. Sale 1 gives MERCADORIA 18 at 60. The FF
            // items of sales 1 and 4 give 40 + 30 = 70. Sale 2's first item gives SERVICO 18 at
            // 200.
            var icms = (await Resumo(7, orderby: 0))["listaItens"].Select(i => ((string)i["descricao"], (string)i["descricao2"])).ToArray();
            Assert.Equal(new[] { 60m.ToString("c2"), 70m.ToString("c2"), 200m.ToString("c2") }, icms.Select(i => i.Item2));
            // The rate may print with or without trailing zeros, so only the 18 is pinned.
            Assert.Matches(@"^MERCADORIA \(18([.,]0+)?\)$", icms[0].Item1);
            Assert.Equal("MERCADORIA (FF)", icms[1].Item1);
            Assert.StartsWith("SERVICO (18", icms[2].Item1);
            // Report 12 lists product code, name, quantity to three decimals and value. REFRI: 2 +
            // 5 = 7 units, 60 + 200 = 260. SALGADO: 1 + 1 = 2 units, 40 + 30 = 70.
            Assert.Equal(new[] { ("1 - REFRI (" + 7m.ToString("f3") + ")", 260m), ("2 - SALGADO (" + 2m.ToString("f3") + ")", 70m) },
                Itens(await Resumo(12, orderby: 0)));
            // Report 13 swaps the two, showing the currency value in the text and the quantity as
            // the value.
            Assert.Equal(new[] { ("1 - REFRI (" + 260m.ToString("c2") + ")", 7m), ("2 - SALGADO (" + 70m.ToString("c2") + ")", 2m) },
                Itens(await Resumo(13, orderby: 0)));
            // Report 14 groups by department; product 2 has none and falls under SEM DEPARTAMENTO.
            Assert.Equal(new[] { ("BEBIDAS (" + 7m.ToString("f3") + ")", 260m), ("SEM DEPARTAMENTO (" + 2m.ToString("f3") + ")", 70m) },
                Itens(await Resumo(14, orderby: 0)));
            // Report 15 does the same by category; only the name before " (" is checked.
            Assert.Equal(new[] { "REFRIGERANTES", "SEM CATEGORIA" }, Itens(await Resumo(15, orderby: 0)).Select(i => i.Item1.Split(" (")[0]));
            // Without orderby, reports 22 and 23 return one line, holding REFRI's 260 and 7.
            Assert.Equal(new[] { 260m }, Itens(await Resumo(22)).Select(i => i.Item2));
            Assert.Equal(new[] { 7m }, Itens(await Resumo(23)).Select(i => i.Item2));
        }

        [Fact]
        public async Task Sales_summaries_by_reference_seller_receipt_and_payment_kind()
        {
            // Report 10 groups by pre-sale reference. The giro is the sale count: MESA 1 covers
            // sales 1 and 4, 100 + 30 = 130. Cancelled sale 3 is excluded, and sale 2 without a
            // reference shows an empty name.
            Assert.Equal(new[] { (" (giro 1)", 200m), ("MESA 1 (giro 2)", 130m) }, Itens(await Resumo(10, orderby: 0)));
            // Seller 50 sold without a surcharge and is not listed.
            Assert.Equal(new[] { ("10 - VENDEDOR", 5m), ("SEM VENDEDOR", 2m) }, Itens(await Resumo(11, orderby: 0)));
            // The return's 25 is shown negated. Manual exits split on whether they carry a note
            // key, and entry 3, marked Entrada, is not listed. Sales split into ECF (coo 15),
            // NF-e/NFC-e (has a key) and simple.
            Assert.Equal(new[] { ("DEVOLUÇÕES", -25m), ("SAÍDA MANUAL COM NOTA", 60m), ("SAÍDA MANUAL SEM NOTA", 40m),
                ("VENDAS ECF", 200m), ("VENDAS NF-E/NFC-E", 30m), ("VENDAS SIMPLES", 100m) }, Itens(await Resumo(20, orderby: 0)));
            // Report 21 splits by payment kind and receipt. Sale 1's cash without a coo is VENDAS
            // DINHEIRO. Sale 2's cash and card become the CUPOM lines. Sale 4's PIX is not listed.
            Assert.Equal(new[] { ("SAÍDA MANUAL COM NOTA", 60m), ("SAÍDA MANUAL SEM NOTA", 40m), ("VENDAS CARTÃO CUPOM", 160m),
                ("VENDAS DINHEIRO", 100m), ("VENDAS DINHEIRO CUPOM", 40m) }, Itens(await Resumo(21, orderby: 0)));
        }

        [Fact]
        public async Task Invoice_summaries_leave_out_returns_and_group_by_product_state_city_and_client()
        {
            // Return invoice 3 is excluded. REFRI sums invoices 1 and 2: 3 + 1 units, 300 + 100.
            // SALGADO has 1 unit at 10.
            Assert.Equal(new[] { ("REFRI (" + 4m.ToString("f3") + ")", 400m), ("SALGADO (" + 1m.ToString("f3") + ")", 10m) },
                Itens(await Resumo(16, orderby: 0)));
            // Report 17 splits products by the recipient's state. Only the text up to the first
            // ')' is compared, and SALGADO (RJ) appears at 0.
            Assert.Equal(new[] { ("REFRI (RJ)", 100m), ("REFRI (SP)", 300m), ("SALGADO (RJ)", 0m), ("SALGADO (SP)", 10m) },
                Itens(await Resumo(17, orderby: 0)).Select(i => (i.Item1.Substring(0, i.Item1.IndexOf(')') + 1), i.Item2)));
            var cidades = await Resumo(18, orderby: 0);
            // Report 18 shows each recipient city with its state.
            Assert.Equal(new[] { ("RIO DE JANEIRO - RJ", 100m), ("SAO PAULO - SP", 300m) }, Itens(cidades));
            // idInfo2 is SAO PAULO's share of 400 in percent: 300 × 100 / 400 = 75.
            Assert.Equal(75m.ToString("n2"), (string)cidades["listaItens"][1]["idInfo2"]);
            var clientes = await Resumo(19, orderby: 0);
            // A recipient with a PessoaFisica row gets its CPF masked from 12345678901; CLIENTE2
            // has none and shows its name alone.
            Assert.Equal(new[] { ("CLIENTE1 (123.456.789-01)", 300m), ("CLIENTE2", 100m) }, Itens(clientes));
            Assert.Equal("SAO PAULO - SP", (string)clientes["listaItens"][0]["idInfo2"]);
        }

        [Fact]
        public async Task Service_order_summaries_sum_quantities_and_show_each_person_latest_order()
        {
            // Both service orders fall in the period (1 March and 8 March). REFRI sums 2 + 1.5 =
            // 3.5 and SALGADO 4.
            Assert.Equal(new[] { ("1 - REFRI", 3.5m), ("2 - SALGADO", 4m) }, Itens(await Resumo(24, orderby: 0)));
            // Report 25 returns one line per person, and person 30 is the only recipient.
            var pessoa = Assert.Single((await Resumo(25))["listaItens"]);
            Assert.Equal("CLIENTE1 (Id: 30)", (string)pessoa["descricao"]);
            // The latest order, opened on the 8th, is shown with a short weekday and dd/MM/yy.
            Assert.Equal(ResumosRapidosHost.Dia.AddDays(3).ToString("ddd dd/MM/yy"), (string)pessoa["idInfo"]);
            // Only the suffix is checked, because the day count depends on today's date.
            Assert.EndsWith(" dia(s) decorridos", (string)pessoa["idInfo2"]);
        }
    }
}
