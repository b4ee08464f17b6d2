/*
 * Tests the register (caixa) endpoints through the HostFixture web host. They cover recording,
 * deleting and printing cash movements, listing and searching movements with totals, totalling
 * open sales and movements per payment form, and closing and printing a register. CaixaHost seeds
 * the shared reference rows once for the whole class. Its factories Mov, Venda and Pag build rows
 * for Seed, and Impressos reads and then deletes the slip files a register's printer wrote. Every
 * test shares one fixture and database, so each seeds ids no other test uses. Tests on the same
 * register must drain its folder before another test checks that folder for slips.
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
    /// The host with payment forms (1 cash, 2 credit, 3 debit, 4 customer account), movement types
    /// (1 cash-in, 2 cash-out, 3 cash-in crediting the customer account) and one register per job,
    /// each with a printer writing into a folder of its own.
    /// </summary>
    public class CaixaHost : HostFixture
    {
        /// <summary>
        /// The fiscal day turns over at 04:00, not midnight: at 02:30 it is still the previous
        /// date, while at 04:00 it is today. The closing test uses this as the open closing's
        /// fiscal day.
        /// </summary>
        public static readonly DateTime DiaFiscal = DateTime.Now.Hour < 4 ? DateTime.Now.Date.AddDays(-1) : DateTime.Now.Date;

        public CaixaHost()
        {
            // Raw SQL keeps the explicit key 0. Rows 1 and 2 must exist before payment form 4 and
            // movement type 3, seeded next, refer to them.
            Read(db => db.Database.ExecuteSqlRaw("INSERT INTO TIPO_CONTA_CLIENTE (IdTipoContaCliente, Descricao) VALUES (0, 'SEM INTERAÇÃO'), (1, 'CREDITADA'), (2, 'DEBITADA')"));
            // Situation 500 marks rows that listings and totals leave out, and 200 marks pending
            // rows that a closing resets.
            Seed(new SituacoesItens { IdSituacoesItens = 1, Descricao = "Ativo" },
                new SituacoesItens { IdSituacoesItens = 200, Descricao = "Pendente" },
                new SituacoesItens { IdSituacoesItens = 500, Descricao = "Excluído" },
                new StatusMaloteCuponsFiscais { IdStatusMaloteCuponsFiscais = 1, Descricao = "Aberto" },
                new FormaPagamento { IdFormaPagamento = 1, Descricao = "DINHEIRO", Ativo = true, Dinheiro = true },
                new FormaPagamento { IdFormaPagamento = 2, Descricao = "CREDITO", Ativo = true, Cartao = true, CreditoAvista = true },
                new FormaPagamento { IdFormaPagamento = 3, Descricao = "DEBITO", Ativo = true, Cartao = true, Debito = true },
                new FormaPagamento { IdFormaPagamento = 4, Descricao = "CONTA CLIENTE", Ativo = true, IdTipoContaCliente = 2 },
                new TipoMovimento { IdTipoMovimento = 1, Descricao = "TROCO", Suprimento = true },
                new TipoMovimento { IdTipoMovimento = 2, Descricao = "RETIRADA" },
                new TipoMovimento { IdTipoMovimento = 3, Descricao = "PAGAMENTO CONTA", Suprimento = true, IdTipoContaCliente = 1 });
            // Registers 1 to 6 each get a matching printer and point of sale, so register n prints
            // into Pasta(n).
            for (int ecf = 1; ecf <= 6; ecf++)
            {
                // Removing a leftover folder makes sure Impressos only sees slips written by this
                // fixture.
                if (Directory.Exists(Pasta(ecf)))
                    Directory.Delete(Pasta(ecf), true);
                Directory.CreateDirectory(Pasta(ecf));
                // Only register 3 prints its closing, which is why only the closing test on
                // register 3 expects a slip from InsertMaloteCuponsFiscais.
                Seed(new Ecf { IdEcf = ecf },
                    new ImpNaoFiscais { IdImpNaoFiscais = ecf, Descricao = "CAIXA " + ecf, TotColunas = 48, ViasSangriaSuprimento = 1, ImprimirFechamento = ecf == 3, CaminhoRemoto = Pasta(ecf) + Path.DirectorySeparatorChar });
                Seed(new PontoVenda { IdPontoVenda = ecf, IdEcf = ecf, IdImpNaoFiscaisPadrao = ecf });
            }
        }

        /// <summary>
        /// The process id in the name keeps two test processes running at once out of each other's
        /// folders.
        /// </summary>
        public static string Pasta(int ecf) => Path.Combine(Path.GetTempPath(), "caixa-" + ecf + "-" + Environment.ProcessId);

        /// <summary>
        /// Suprimento is derived from the type: only type 2 (cash-out) gives false. With the
        /// defaults, a movement is in cash (form 1), active (situation 1) and in no closing yet
        /// (malote null). The motivo "mov " + id is what the print test looks for.
        /// </summary>
        public static MaloteMovimentos Mov(int id, int ecf, int tipo, decimal valor, DateTime data, int? forma = 1, int situacao = 1, int? malote = null) =>
            new MaloteMovimentos { IdMaloteMovimentos = id, IdEcf = ecf, IdTipoMovimento = tipo, Suprimento = tipo != 2, Valor = valor, DataMovimento = data, IdFormaPagamento = forma, IdSituacoesItens = situacao, IdMaloteCuponsFiscais = malote, Motivo = "mov " + id, IdTipoContaPessoa = 0 };

        /// <summary>
        /// Subtotal and net total both take total. Mesa goes into NomeReferenciaPreVenda, the name
        /// the closing slip prints a per-table line under.
        /// </summary>
        public static CupomFiscalVenda Venda(int id, int ecf, int coo, decimal total, int situacao = 1, int? malote = null, string mesa = null) =>
            new CupomFiscalVenda { IdCupomFiscalVenda = id, IdEcf = ecf, Coo = coo, DataInicioEmissao = DateTime.Now, Subtotal = total, ValorTotalLiquido = total, IdSituacoesItens = situacao, IdMaloteCuponsFiscais = malote, NomeReferenciaPreVenda = mesa, CupomFechado = true };

        /// <summary>
        /// CreditoDevolucao marks a payment made with return credit, which the closing total
        /// subtracts.
        /// </summary>
        public static PagamentosCupomFiscal Pag(int venda, int forma, decimal valor, bool creditoDevolucao = false) =>
            new PagamentosCupomFiscal { IdCupomFiscalVenda = venda, IdFormaPagamento = forma, ValorPago = valor, Parcelas = 1, CreditoDevolucao = creditoDevolucao };

        /// <summary>The texts of the slips printed for a register, and the folder emptied.</summary>
        public static string[] Impressos(int ecf)
        {
            // Each file holds a JSON array, and the slip text is the "texto" of its first element.
            // A file in any other shape makes Parse or the cast throw.
            var arquivos = Directory.GetFiles(Pasta(ecf));
            var textos = arquivos.Select(a => (string)JArray.Parse(File.ReadAllText(a))[0]["texto"]).ToArray();
            // Deleting what was just read means the next call returns only slips written since.
            foreach (var a in arquivos)
                File.Delete(a);
            return textos;
        }
    }

    /// <summary>
    /// xUnit builds CaixaHost once for the class, so rows seeded by one test stay visible to the
    /// others.
    /// </summary>
    public class CaixaTests : IClassFixture<CaixaHost>
    {
        private readonly CaixaHost host;

        public CaixaTests(CaixaHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Picks the one entry of the array in campo whose "chave" matches. Single throws if the
        /// key is missing or repeated, so a wrong key fails the test instead of reading zero.
        /// </summary>
        private static decimal Total(JToken lista, string chave, string campo = "totais") =>
            (decimal)lista[campo].Single(t => (string)t["chave"] == chave)["total"];

        [Fact]
        public async Task AddMaloteMovimento_records_and_prints_a_cash_out_and_DeleteMaloteMovimento_removes_it()
        {
            // idForma 0 sends no real form; the asserts below expect the row stored with form 1
            // (cash).
            var novo = new JObject { ["data"] = DateTime.Now, ["valor"] = 30.5m, ["motivo"] = "banco", ["idForma"] = 0, ["idTipo"] = 2 };
            int id = (int)(await host.Post("api/MaloteMovimentos/AddMaloteMovimento?idEcf=1", novo))["entidade"];

            var mov = host.Read(db => db.MaloteMovimentos.Single(m => m.IdMaloteMovimentos == id));
            Assert.False(mov.Suprimento);
            Assert.Equal(30.5m, mov.Valor);
            Assert.Equal(1, mov.IdFormaPagamento);
            Assert.Equal(1, mov.IdSituacoesItens);
            // Reading the slip also empties register 1's folder, which the refusal test later
            // expects to find empty.
            var slip = Assert.Single(CaixaHost.Impressos(1));
            Assert.Contains("SANGRIA - RETIRADA", slip);

            Assert.True((bool)(await host.Get($"api/MaloteMovimentos/DeleteMaloteMovimento?idEcf=1&idMaloteMovimento={id}"))["entidade"]);
            Assert.False(host.Read(db => db.MaloteMovimentos.Any(m => m.IdMaloteMovimentos == id)));
        }

        [Fact]
        public async Task AddMaloteMovimento_stores_the_sent_payment_form_and_it_is_counted_there()
        {
            var novo = new JObject { ["data"] = DateTime.Now, ["valor"] = 18m, ["motivo"] = "cartão", ["idForma"] = 3, ["idTipo"] = 2 };
            int id = (int)(await host.Post("api/MaloteMovimentos/AddMaloteMovimento?idEcf=1", novo))["entidade"];
            // Drains the cash-out slip so later tests on register 1 start with an empty folder.
            CaixaHost.Impressos(1);

            Assert.Equal(3, host.Read(db => db.MaloteMovimentos.Single(m => m.IdMaloteMovimentos == id).IdFormaPagamento));
            var lista = await host.Get("api/FormaPagamento/GetTotFormaPagamentoByCaixa?idECF=1&orderby=2&skip=0");
            // A cash-out counts against its own form, so 18.00 out by debit shows as -18.00 under
            // DEBITO rather than under cash.
            Assert.Equal(-18m, Total(lista, "DEBITO", "listaItens"));
        }

        [Fact]
        public async Task DeleteMaloteMovimento_refuses_a_movement_tied_to_a_customer_account_and_an_unknown_slip_prints_nothing()
        {
            // Type 3 credits the customer account, and IdTipoContaPessoa 1 ties the row to a
            // person, which is what blocks removal below.
            var conta = CaixaHost.Mov(11, 1, 3, 20m, DateTime.Now);
            conta.IdTipoContaPessoa = 1;
            host.Seed(conta);

            var r = await host.Get("api/MaloteMovimentos/DeleteMaloteMovimento?idEcf=1&idMaloteMovimento=11");
            Assert.Equal("Malote movimento com integração com pessoas não pode ser removido de dispositivos móveis", (string)r["erros"]);
            Assert.True(host.Read(db => db.MaloteMovimentos.Any(m => m.IdMaloteMovimentos == 11)));
            Assert.Equal("Malote movimento não encontrado", (string)(await host.Get("api/MaloteMovimentos/DeleteMaloteMovimento?idEcf=1&idMaloteMovimento=999"))["erros"]);

            (await host.Client.GetAsync("api/MaloteMovimentos/GetImprimirMaloteMovimento?idMaloleMovimento=999&idImpNaoFiscal=1&idEmp=0")).EnsureSuccessStatusCode();
            // Printing an unknown movement still answers with success but writes no file.
            Assert.Empty(Directory.GetFiles(CaixaHost.Pasta(1)));
        }

        [Fact]
        public async Task GetMaloteMovimentosByCaixa_lists_the_open_movements_of_the_register_with_totals()
        {
            // Closing 50 holds movement 54, so that movement is no longer open for register 5.
            host.Seed(new MaloteCuponsFiscais { IdMaloteCuponsFiscais = 50, IdEcf = 5, IdStatusMaloteCuponsFiscais = 1, DataFiscalFechamento = new DateTime(2024, 1, 1) });
            host.Seed(new Situacao { IdSituacao = 1, Descricao = "ATIVO" }, new Pessoa { IdPessoa = 50, Nome = "Rui", IdSituacao = 1 });
            var comPessoa = CaixaHost.Mov(51, 5, 1, 100m, new DateTime(2024, 5, 1, 9, 0, 0));
            comPessoa.IdPessoa = 50;
            host.Seed(comPessoa,
                CaixaHost.Mov(52, 5, 2, 30m, new DateTime(2024, 5, 1, 10, 0, 0)),
                CaixaHost.Mov(53, 5, 2, 7m, new DateTime(2024, 5, 1, 11, 0, 0), situacao: 500),
                CaixaHost.Mov(54, 5, 2, 9m, new DateTime(2024, 5, 1, 12, 0, 0), malote: 50));

            var lista = await host.Get("api/MaloteMovimentos/GetMaloteMovimentosByCaixa?idECF=5&orderby=1&skip=0");

            // Movement 53 is excluded (situation 500) and 54 already belongs to a closing, so only
            // 51 and 52 are open.
            Assert.Equal(new[] { 51, 52 }, lista["listaItens"].Select(i => (int)i["id"]));
            Assert.Equal("Suplemento", (string)lista["listaItens"][0]["descricao"]);
            // A person with no vehicle is shown.
            Assert.Equal("Rui", (string)lista["listaItens"][0]["pessoaVeiculo"]);
            Assert.True((bool)lista["listaItens"][0]["visivelPessoaVeiculo"]);
            Assert.Equal("RETIRADA", (string)lista["listaItens"][1]["tipo"]);
            Assert.Equal("DINHEIRO", (string)lista["listaItens"][1]["formaPag"]);
            // Total adds amounts regardless of direction: 100 in plus 30 out gives 130. Movimentos
            // is the count of listed rows, 2.
            Assert.Equal(130m, Total(lista, "Total"));
            Assert.Equal(30m, Total(lista, "Sangrias"));
            Assert.Equal(100m, Total(lista, "Suprimentos"));
            Assert.Equal(2m, Total(lista, "Movimentos"));
        }

        [Fact]
        public async Task GetMaloteMovimentosByBusca_narrows_the_movements_to_the_period_with_totals()
        {
            // Movement 62 falls at 18:00 on the period's last day and still counts, so the end
            // date covers that whole day. Movement 63 falls on the next day and is left out.
            host.Seed(CaixaHost.Mov(61, 1, 1, 40m, new DateTime(2025, 3, 10, 9, 0, 0)),
                CaixaHost.Mov(62, 2, 2, 15m, new DateTime(2025, 3, 11, 18, 0, 0)),
                CaixaHost.Mov(63, 1, 2, 99m, new DateTime(2025, 3, 12, 9, 0, 0)));
            var filtros = new JArray(new JObject { ["chave"] = "Período", ["sel"] = true, ["data1"] = new DateTime(2025, 3, 10), ["data2"] = new DateTime(2025, 3, 11) });

            var lista = await host.Post("api/MaloteMovimentos/GetMaloteMovimentosByBusca?idECF=1&orderby=0&skip=0", filtros);

            // orderby=0 lists the later movement, 62, before 61.
            Assert.Equal(new[] { 62, 61 }, lista["listaItens"].Select(i => (int)i["id"]));
            var periodo = lista["filtrar"].Single(f => (string)f["chave"] == "Período");
            Assert.True((bool)periodo["sel"]);
            Assert.Equal("10/03/2025 até 11/03/2025", (string)periodo["valor"]);
            // 40.00 in plus 15.00 out gives 55.00, with each direction also totalled on its own.
            Assert.Equal(55m, Total(lista, "Total"));
            Assert.Equal(15m, Total(lista, "Sangrias"));
            Assert.Equal(40m, Total(lista, "Suprimentos"));
        }

        [Fact]
        public async Task GetImprimirMaloteMovimento_writes_the_slip_into_the_printer_folder()
        {
            host.Seed(CaixaHost.Mov(21, 2, 1, 12.5m, new DateTime(2025, 6, 1, 8, 30, 0)));

            (await host.Client.GetAsync("api/MaloteMovimentos/GetImprimirMaloteMovimento?idMaloleMovimento=21&idImpNaoFiscal=2&idEmp=0")).EnsureSuccessStatusCode();

            var slip = Assert.Single(CaixaHost.Impressos(2));
            // The slip shows the movement time as dd/MM/yyyy HH:mm, a header from the direction
            // and the type description, and the motivo. The row has IdTipoContaPessoa 0, and the
            // slip is expected to state that the account was not altered.
            Assert.All(new[] { "01/06/2025 08:30", "COMPROVANTE NÃO-FISCAL", "SUPRIMENTO - TROCO", "CONTA PESSOA NÃO ALTERADA", "MOTIVO/OBSERVAÇÕES: mov 21" },
                texto => Assert.Contains(texto, slip));
        }

        [Fact]
        public async Task GetTotFormaPagamentoByCaixa_totals_the_open_sales_and_movements_per_payment_form()
        {
            // The last closing left 10.00 in the drawer; its own sale no longer counts.
            host.Seed(new MaloteCuponsFiscais { IdMaloteCuponsFiscais = 40, IdEcf = 4, IdStatusMaloteCuponsFiscais = 1, TrocoFica = 10m, DataFiscalFechamento = new DateTime(2025, 1, 1) });
            // Sale 43 is excluded (500) and 44 belongs to closing 40, so only 41 and 42 are open
            // sales on register 4.
            host.Seed(CaixaHost.Venda(41, 4, 401, 50m), CaixaHost.Venda(42, 4, 402, 80m),
                CaixaHost.Venda(43, 4, 403, 40m, situacao: 500), CaixaHost.Venda(44, 4, 400, 70m, malote: 40));
            host.Seed(CaixaHost.Pag(41, 1, 50m), CaixaHost.Pag(42, 2, 60m), CaixaHost.Pag(42, 4, 20m),
                CaixaHost.Pag(43, 1, 40m), CaixaHost.Pag(44, 1, 70m),
                CaixaHost.Mov(45, 4, 1, 100m, DateTime.Now), CaixaHost.Mov(46, 4, 2, 30.5m, DateTime.Now, forma: null),
                CaixaHost.Mov(47, 4, 1, 20m, DateTime.Now, forma: 2), CaixaHost.Mov(48, 4, 2, 5m, DateTime.Now, forma: 3));

            var lista = await host.Get("api/FormaPagamento/GetTotFormaPagamentoByCaixa?idECF=4&orderby=2&skip=0");

            var itens = lista["listaItens"];
            // With orderby=2 the forms come in ascending order of total (-5, 20, 50, 80), and the
            // cash-moved row comes after them.
            Assert.Equal(new[] { "DEBITO", "CONTA CLIENTE", "DINHEIRO", "CREDITO", "TOTAL DINHEIRO MOVIMENTADO" }, itens.Select(i => (string)i["chave"]));
            // The only debit activity is movement 48, 5.00 out.
            Assert.Equal(-5m, Total(lista, "DEBITO", "listaItens"));
            Assert.Equal(20m, Total(lista, "CONTA CLIENTE", "listaItens"));
            // This row holds cash sales only: 50.00 from sale 41. Cash movements show up only in
            // the last row, where movement 46, with no form, is counted as cash.
            Assert.Equal(50m, Total(lista, "DINHEIRO", "listaItens"));
            // 60.00 paid by credit on sale 42 plus movement 47, 20.00 in with form 2.
            Assert.Equal(80m, Total(lista, "CREDITO", "listaItens"));
            // 10.00 left + 100.00 in - 30.50 out + 50.00 cash sales.
            Assert.Equal(129.5m, Total(lista, "TOTAL DINHEIRO MOVIMENTADO", "listaItens"));
            Assert.Equal("Purple", (string)itens.Last()["corFonte"]);
            // organizar carries the four sort options the client offers.
            Assert.Equal(4, lista["organizar"].Count());
        }

        [Fact]
        public async Task InsertMaloteCuponsFiscais_closes_the_register_with_the_counted_amounts_and_prints_it()
        {
            // This open closing belongs to register 2. The new closing on register 3 is expected
            // to get number 5, one past this row's 4.
            host.Seed(new MaloteCuponsFiscais { IdMaloteCuponsFiscais = 30, IdEcf = 2, IdStatusMaloteCuponsFiscais = 1, Numero = 4, DataFiscalFechamento = CaixaHost.DiaFiscal });
            host.Seed(CaixaHost.Venda(31, 3, 301, 50m), CaixaHost.Venda(32, 3, 302, 60m, mesa: "MESA 1"),
                CaixaHost.Venda(33, 3, 305, 9m, situacao: 200),
                CaixaHost.Mov(34, 3, 1, 100m, DateTime.Now), CaixaHost.Mov(35, 3, 2, 30m, DateTime.Now),
                CaixaHost.Mov(36, 3, 2, 8m, DateTime.Now, situacao: 200));
            host.Seed(CaixaHost.Pag(31, 1, 50m), CaixaHost.Pag(32, 2, 60m));
            // The asserts expect din to be stored as form 1 with its Dinheiro flag and cred as
            // form 2, while pix is stored under no form.
            var contados = new JArray(new JObject { ["IdInfo2"] = "din", ["Valor"] = 110m }, new JObject { ["IdInfo2"] = "cred", ["Valor"] = 60m }, new JObject { ["IdInfo2"] = "pix", ["Valor"] = 1m });

            Assert.True((bool)(await host.Post("api/MaloteCuponsFiscais/InsertMaloteCuponsFiscais?idECF=3&trocoFica=10&obs=turno", contados))["entidade"]);

            var m = host.Read(db => db.MaloteCuponsFiscais.Include(x => x.MaloteValoresInformados).Single(x => x.IdEcf == 3));
            Assert.Equal(5, m.Numero);
            // The COO range spans the sales taken into the closing; pending sale 33 (COO 305) is
            // not one of them.
            Assert.Equal((301, 302), (m.CooInicio, m.CooFim));
            Assert.Equal(10m, m.TrocoFica);
            Assert.Equal("turno", m.Observacoes);
            Assert.Equal(new[] { (1, 110m, true), (2, 60m, false) }, m.MaloteValoresInformados.OrderBy(v => v.IdFormaPagamento).Select(v => (v.IdFormaPagamento, v.Valor, v.Dinheiro ?? false)));
            // Pending rows are set back to 1 and left for the next closing.
            Assert.Equal(new[] { 31, 32 }, host.Read(db => db.CupomFiscalVenda.Where(v => v.IdMaloteCuponsFiscais == m.IdMaloteCuponsFiscais).Select(v => v.IdCupomFiscalVenda).OrderBy(v => v).ToList()));
            // The movements follow the same rule: 34 and 35 join the closing and pending 36 does
            // not.
            Assert.Equal(new[] { 34, 35 }, host.Read(db => db.MaloteMovimentos.Where(v => v.IdMaloteCuponsFiscais == m.IdMaloteCuponsFiscais).Select(v => v.IdMaloteMovimentos).OrderBy(v => v).ToList()));
            var pendente = host.Read(db => db.CupomFiscalVenda.Single(v => v.IdCupomFiscalVenda == 33));
            Assert.Equal((1, null), (pendente.IdSituacoesItens, pendente.IdMaloteCuponsFiscais));
            var movPendente = host.Read(db => db.MaloteMovimentos.Single(v => v.IdMaloteMovimentos == 36));
            Assert.Equal((1, null), (movPendente.IdSituacoesItens, movPendente.IdMaloteCuponsFiscais));

            // The slip prints because register 3's printer has ImprimirFechamento set. "Nº CAIXA:
            // 5" shows the new closing number.
            var fechamento = Assert.Single(CaixaHost.Impressos(3));
            Assert.All(new[] { "FECHAMENTO DE CAIXA", "Nº CAIXA: 5", "MESA 1", "OBSERVAÇÕES: turno" }, texto => Assert.Contains(texto, fechamento));
        }

        [Fact]
        public async Task PrintMaloteCuponsFiscais_prints_the_closing_totals_of_sales_and_movements()
        {
            // TrocoFica 5.00 is the cash left in the drawer, which the DINHEIRO line subtracts.
            host.Seed(new MaloteCuponsFiscais { IdMaloteCuponsFiscais = 60, IdEcf = 6, IdStatusMaloteCuponsFiscais = 1, TrocoFica = 5m, DataFiscalFechamento = new DateTime(2025, 1, 2), Numero = 1 });
            host.Seed(CaixaHost.Venda(61, 6, 601, 40m, malote: 60, mesa: "MESA 2"), CaixaHost.Venda(62, 6, 602, 30m, malote: 60),
                CaixaHost.Venda(63, 6, 603, 99m, situacao: 500, malote: 60));
            // Debit nets out: sale 62 pays 25.00 by debit and movement 65 takes 25.00 out by
            // debit.
            host.Seed(CaixaHost.Pag(61, 1, 40m), CaixaHost.Pag(62, 3, 25m), CaixaHost.Pag(62, 4, 5m, creditoDevolucao: true), CaixaHost.Pag(63, 1, 99m),
                CaixaHost.Mov(64, 6, 1, 20m, DateTime.Now, malote: 60), CaixaHost.Mov(65, 6, 2, 25m, DateTime.Now, forma: 3, malote: 60),
                CaixaHost.Mov(66, 6, 1, 12m, DateTime.Now, forma: 2, malote: 60));

            // The print endpoint prints register 6's closing even though that register's printer
            // does not print closings on insert.
            Assert.True((bool)(await host.Post("api/MaloteCuponsFiscais/PrintMaloteCuponsFiscais?idECF=6", new JObject()))["entidade"]);

            var linhas = Assert.Single(CaixaHost.Impressos(6)).Split('\n');
            // Slip lines start with a label and end with the amount. The amount is compared with
            // ToString("n2") so the check uses the same culture as the slip.
            string Linha(string nome) => linhas.Single(l => l.StartsWith(nome)).Substring(nome.Length).Trim();
            // Cash: 40.00 sold + 20.00 in - 5.00 left in the drawer; the cancelled sale counts nowhere.
            Assert.Equal(55m.ToString("n2"), Linha("DINHEIRO"));
            // A non-cash cash-in makes a line of its own; debit nets to zero and is left out.
            Assert.Equal(12m.ToString("n2"), Linha("CREDITO"));
            Assert.DoesNotContain(linhas, l => l.StartsWith("DEBITO"));
            // The sales total less what was paid with return credit.
            Assert.Equal(65m.ToString("n2"), Linha("TOTAL CAIXA:"));
            // Only sale 61 carries a table name, so MESA 2 holds its 40.00 alone.
            Assert.Equal(40m.ToString("n2"), Linha("MESA 2"));
            // Neither valid sale names an attendant, so both land here: 40.00 + 30.00 = 70.00.
            // Less the 5.00 of return credit, that gives the 65.00 total.
            Assert.Equal(70m.ToString("n2"), Linha("SEM ATENDENTE"));
        }
    }
}
