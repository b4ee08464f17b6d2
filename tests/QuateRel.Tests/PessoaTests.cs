/*
 * Checks the person register endpoints against one PessoaHost shared by every fact of the class,
 * along with the static validators of UtilCadCli, which are called directly without the host.
 * Those endpoints cover listing, document and e-mail checks, saving, customer login, password
 * change, addresses, birthdays and accounts. The host seeds reference rows, then people, then
 * their detail rows, each batch saved before the next. Its birthdays fall in the month after the
 * current one, so only the person born today is in the default current-month window. Several facts
 * write to the shared database, and the rows they change are not the ones other facts' assertions
 * read, so the facts pass in any order.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using DorsaTix.MyModels.CadCli;
using DorsaTix.Validations.CadCli;
using Newtonsoft.Json.Linq;
using QuateRel.Models;
using Xunit;

namespace QuateRel.Tests
{
    /// <summary>
    /// People of two situations: natural and legal persons with log-ins, an employee, a person with
    /// addresses, birthdays in the month after this one and one today, and an open and a closed account.
    /// </summary>
    public class PessoaHost : HostFixture
    {
        /// <summary>The month of the seeded birthdays: never the current one.</summary>
        public static readonly int Mes = DateTime.Today.Month % 12 + 1;
        /// <summary>
        /// Person 7's birth date is today's date thirty years back. It falls inside the default
        /// window, and the age is expected to read "30 ano(s)".
        /// </summary>
        public static readonly DateTime Hoje30 = DateTime.Today.AddYears(-30);

        public PessoaHost()
        {
            Seed(new Situacao { IdSituacao = 1, Descricao = "ATIVO", CorFonte = "Green" },
                new Situacao { IdSituacao = 2, Descricao = "INATIVO", CorFonte = "Red" },
                new Uf { Idunidadefed = 1, CodigoUf = "SP", Nome = "São Paulo" });
            Seed(new Municipios { Idmunicipio = 1, CodigoMunicipio = "3550308", Nome = "São Paulo", CodigoUf = "SP" },
                new Municipios { Idmunicipio = 2, CodigoMunicipio = "3509502", Nome = "Campinas", CodigoUf = "SP" });
            // Persons 1 and 2 have a login and a password. Person 3 has a login but no password.
            // Person 4 is in situation 2, person 5 has the password changed by AlterarSenha,
            // person 6 carries an address on its own row and person 8 has no address.
            Seed(new Pessoa { IdPessoa = 1, Nome = "Ana Silva", UsuarioAcesso = "ana@x.com", SenhaAcesso = "1", Telefone = "111", IdSituacao = 1 },
                new Pessoa { IdPessoa = 2, Nome = "Beta Silva Ltda", UsuarioAcesso = "beta@x.com", SenhaAcesso = "2", IdSituacao = 1 },
                new Pessoa { IdPessoa = 3, Nome = "Carlos Silva", UsuarioAcesso = "carlos@x.com", IdSituacao = 1 },
                new Pessoa { IdPessoa = 4, Nome = "Dora Silva", IdSituacao = 2 },
                new Pessoa { IdPessoa = 5, Nome = "Eva", SenhaAcesso = "velha", IdSituacao = 1 },
                new Pessoa { IdPessoa = 6, Nome = "Fabio", Cep = "01001000", Logradouro = "Rua Um", Numero = "1", Bairro = "Sé", CodigoUf = "SP", CodigoMunicipio = "3550308", IdSituacao = 1 },
                new Pessoa { IdPessoa = 7, Nome = "Hoje", IdSituacao = 1 },
                new Pessoa { IdPessoa = 8, Nome = "Gil", IdSituacao = 1 });
            // The detail rows reuse the Pessoa ids: 1, 3, 4 and 7 are natural persons, 2 is a
            // legal person and 3 is also an employee. Because Mes is at most 12 and days 5, 10 and
            // 20 exist in every month, these dates are always valid; in December, Mes is 12 % 12 +
            // 1 = 1. Person 1 has a closed account and an open one.
            Seed(new PessoaFisica { IdPessoaFisica = 1, Cpf = 52998224725, DataNascimento = new DateTime(1990, Mes, 5), DiaNascimento = 5, MesNascimento = Mes },
                new PessoaJuridica { IdPessoaJuridica = 2, Cnpj = 11222333000181 },
                new PessoaFisica { IdPessoaFisica = 3, Cpf = 11144477735, DataNascimento = new DateTime(2000, Mes, 10), DiaNascimento = 10, MesNascimento = Mes },
                new Funcionarios { IdFuncionarios = 3 },
                new PessoaFisica { IdPessoaFisica = 4, Cpf = 39053344705, DataNascimento = new DateTime(1985, Mes, 20), DiaNascimento = 20, MesNascimento = Mes },
                new PessoaFisica { IdPessoaFisica = 7, Cpf = 1, DataNascimento = Hoje30, DiaNascimento = Hoje30.Day, MesNascimento = Hoje30.Month },
                new PessoaImagens { IdPessoa = 2, Descricao = "logo", Padrao = true },
                new Enderecos { IdEnderecos = 1, IdPessoa = 6, Cep = "13010000", Logradouro = "Rua Dois", Numero = "2", Bairro = "Centro", CodigoUf = "SP", CodigoMunicipio = "3509502" },
                new PessoaConta { IdPessoaConta = 1, IdPessoa = 1, DataAbertura = new DateTime(2024, 1, 1), DataFechamento = new DateTime(2024, 6, 1), Saldo = -10, TotalDebitos = 10 },
                new PessoaConta { IdPessoaConta = 2, IdPessoa = 1, DataAbertura = new DateTime(2024, 6, 1), Saldo = 69.5m, TotalCreditos = 100, TotalDebitos = 30.5m });
        }
    }

    public class PessoaTests : IClassFixture<PessoaHost>
    {
        /// <summary>
        /// Only the base helpers are used, so the field has the base type.
        /// </summary>
        private readonly HostFixture host;

        public PessoaTests(PessoaHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Returns the names of "listaItens" in the order the host sent them.
        /// </summary>
        private static string[] Nomes(JToken lista) => lista["listaItens"].Select(i => (string)i["nome"]).ToArray();

        [Fact]
        public async Task GetPessoas_lists_by_situation_and_text_ordered_and_paged()
        {
            var lista = await host.Get("api/CadCli/GetPessoas?valor=SILVA");
            // The default situation is 1, so inactive Dora is left out. The lower-case "silva"
            // used below matches the same people.
            Assert.Equal(new[] { "Ana Silva", "Beta Silva Ltda", "Carlos Silva" }, Nomes(lista));
            Assert.Equal("ATIVO", (string)lista["listaItens"][0]["situacao"]);
            // Beta's default image gives the image id "2" as text.
            Assert.Equal("2", (string)lista["listaItens"][1]["imgId"]);
            Assert.Equal("De Z até A", (string)lista["organizar"][1]["valor"]);
            // With orderby=1 the order is Z to A: Carlos, Beta, Ana. Take 2 keeps the first two.
            Assert.Equal(new[] { "Carlos Silva", "Beta Silva Ltda" }, Nomes(await host.Get("api/CadCli/GetPessoas?valor=silva&orderby=1&take=2")));
            // skip counts pages of take rows, not single rows. Skip 1 with take 2 passes over
            // Carlos and Beta and leaves only Ana.
            Assert.Equal(new[] { "Ana Silva" }, Nomes(await host.Get("api/CadCli/GetPessoas?valor=silva&orderby=1&take=2&skip=1")));
            Assert.Equal(new[] { "Dora Silva" }, Nomes(await host.Get("api/CadCli/GetPessoas?valor=silva&situacao=2")));
        }

        [Fact]
        public async Task VerificarDado_tells_a_registered_document_or_email_and_a_missing_document()
        {
            // Document messages end with a newline, while the e-mail message below does not.
            Assert.Equal("Documento já cadastrado\n", (string)(await host.Get("api/CadCli/VerificarDado?verificacao=1&dado=52998224725"))["erros"]);
            Assert.Equal("Documento já cadastrado\n", (string)(await host.Get("api/CadCli/VerificarDado?verificacao=1&dado=11222333000181"))["erros"]);
            // A number that matches no registered document answers true.
            Assert.True((bool)await host.Get("api/CadCli/VerificarDado?verificacao=1&dado=12345678900"));
            // A text that is not a number counts as no document at all.
            Assert.Equal("Documento não informado\n", (string)(await host.Get("api/CadCli/VerificarDado?verificacao=1&dado=abc"))["erros"]);
            Assert.Equal("E-Mail já cadastrado", (string)(await host.Get("api/CadCli/VerificarDado?verificacao=2&dado=beta@x.com"))["erros"]);
            Assert.True((bool)await host.Get("api/CadCli/VerificarDado?verificacao=2&dado=livre@x.com"));
        }

        [Fact]
        public async Task PostCadCliGeral_saves_a_new_and_a_changed_record_and_GetCadCli_reads_it_back()
        {
            var novo = await host.Post("api/CadCli/PostCadCliGeral", new { docPessoa = 98765432100, nome = "Joana", email = "joana@x.com", senha = "s", confSenha = "s", telefone = "1" });
            // A body without idPessoa creates a person, and the new id comes back in the answer.
            int id = (int)novo["idPessoa"];
            Assert.NotEqual(0, id);
            // Sending the same idPessoa changes that record. This body has no password, yet the
            // Read below shows the stored "s" is kept.
            await host.Post("api/CadCli/PostCadCliGeral", new { idPessoa = id, docPessoa = 98765432100, nome = "Joana Lima", email = "joana@x.com", celular = "9" });
            var ficha = await host.Get("api/CadCli/GetCadCli?id=" + id);
            Assert.Equal("Joana Lima", (string)ficha["nome"]);
            Assert.Equal("9", (string)ficha["celular"]);
            // pessoaJuridica is left out, so the record is a natural person.
            Assert.Equal("PESSOA FÍSICA", (string)ficha["tipoPessoa"]);
            Assert.Equal(98765432100, (long)ficha["docPessoa"]);
            Assert.Equal("s", host.Read(db => db.Pessoa.Single(p => p.IdPessoa == id).SenhaAcesso));

            int idPj = (int)(await host.Post("api/CadCli/PostCadCliGeral", new { pessoaJuridica = true, docPessoa = 11444777000161, nome = "Loja", email = "loja@x.com", senha = "s", confSenha = "s" }))["idPessoa"];
            var pj = await host.Get("api/CadCli/GetCadCli?id=" + idPj);
            Assert.Equal("PESSOA JURÍDICA", (string)pj["tipoPessoa"]);
            Assert.True((bool)pj["pessoaJuridica"]);
            Assert.Equal(11444777000161, (long)pj["docPessoa"]);
            // An unknown id answers an empty record with id 0, not an error.
            Assert.Equal(0, (int)(await host.Get("api/CadCli/GetCadCli?id=999"))["idPessoa"]);
        }

        [Fact]
        public async Task PostCadCliGeral_answers_the_validation_message_and_saves_nothing()
        {
            var erro = await host.Post("api/CadCli/PostCadCliGeral", new { docPessoa = 52998224725, nome = "", email = "beta@x.com", senha = "a", confSenha = "b" });
            Assert.Equal("v", (string)erro["titulo"]);
            // This lists every failed check, joined by newlines without one at the end, in the
            // order name, password pair, document, then e-mail.
            Assert.Equal("Informe o nome\nInforme senha e confirnma senha iguais\nDocumento já cadastrado\nE-Mail já cadastrado", (string)erro["erros"]);
            // Beta's e-mail is still counted once, so the refused record was not saved.
            Assert.Equal(1, host.Read(db => db.Pessoa.Count(p => p.UsuarioAcesso == "beta@x.com")));
        }

        [Fact]
        public async Task Login_finds_the_customer_by_email_cpf_or_cnpj_and_keeps_a_first_password()
        {
            Assert.Equal("Ana Silva", (string)(await host.Post("api/CadCli/Login", new { usuario = "ana@x.com", senha = "1" }))["nome"]);
            Assert.Equal(1, (int)(await host.Post("api/CadCli/Login", new { usuario = "52998224725", senha = "1" }))["idPessoa"]);
            Assert.Equal(2, (int)(await host.Post("api/CadCli/Login", new { usuario = "11222333000181", senha = "2" }))["idPessoa"]);
            // Carlos has no stored password. His first login succeeds with whatever password he
            // sends, and the Read shows that password was stored.
            Assert.Equal(3, (int)(await host.Post("api/CadCli/Login", new { usuario = "carlos@x.com", senha = "primeira" }))["idPessoa"]);
            Assert.Equal("primeira", host.Read(db => db.Pessoa.Single(p => p.IdPessoa == 3).SenhaAcesso));
        }

        [Fact]
        public async Task Login_refuses_empty_fields_unknown_user_and_wrong_password()
        {
            Assert.Equal("Informe um usuário e senha", (string)(await host.Post("api/CadCli/Login", new { usuario = "ana@x.com", senha = "" }))["erros"]);
            Assert.Equal("Usuário não cadastrado", (string)(await host.Post("api/CadCli/Login", new { usuario = "fulano", senha = "1" }))["erros"]);
            // "123" matches no document, so it gets the wrong-pair message rather than "não
            // cadastrado".
            Assert.Equal("Usuário ou senha inválidos", (string)(await host.Post("api/CadCli/Login", new { usuario = "123", senha = "1" }))["erros"]);
            Assert.Equal("Usuário ou senha inválidos", (string)(await host.Post("api/CadCli/Login", new { usuario = "ana@x.com", senha = "errada" }))["erros"]);
        }

        [Fact]
        public async Task AlterarSenha_changes_the_password()
        {
            Assert.True((bool)await host.Post("api/CadCli/AlterarSenha", new { idPessoa = 5, senhaAtual = "velha", novaSenha = "nova", confirmaSenha = "nova" }));
            Assert.Equal("nova", host.Read(db => db.Pessoa.Single(p => p.IdPessoa == 5).SenhaAcesso));
        }

        [Fact]
        public async Task AlterarSenha_checks_fields_confirmation_person_and_current_password()
        {
            // Posts a password change and returns the "erros" text of the answer.
            async Task<string> Erro(int id, string atual, string nova, string conf) =>
                (string)(await host.Post("api/CadCli/AlterarSenha", new { idPessoa = id, senhaAtual = atual, novaSenha = nova, confirmaSenha = conf }))["erros"];
            // The checks run in this order: empty fields, mismatched confirmation, unknown person,
            // then wrong current password.
            Assert.Equal("Informe a senha atual, nova senha e confirmação de senha", await Erro(5, "", "n", "n"));
            Assert.Equal("Nova senha e confirmação de senha precisam ser iguais", await Erro(5, "x", "n", "m"));
            Assert.Equal("Usuário inválido! Id: 99", await Erro(99, "x", "n", "n"));
            // "errada" is neither "velha" nor "nova", so this holds whether or not the other fact
            // has already changed Eva's password.
            Assert.Equal("Senha atual não confere", await Erro(5, "errada", "n", "n"));
        }

        [Fact]
        public async Task Addresses_are_listed_added_changed_and_removed()
        {
            var ends = await host.Get("api/CadCli/GetEnds?id=6");
            // The address on the person's own row comes first and is the main one. The Enderecos
            // rows follow it.
            Assert.Equal(new[] { "Rua Um", "Rua Dois" }, ends.Select(e => (string)e["logradouro"]));
            Assert.True((bool)ends[0]["principal"]);
            // The city name comes from the municipality code 3509502 stored on address row 1.
            Assert.Equal("Campinas", (string)ends[1]["cidade"]);

            var end = new CadCliEnd { idPessoa = 6, cep = "13010001", logradouro = "Rua Tres", numero = "3", bairro = "Centro", cidade = "Campinas", uf = "SP" };
            // A body without idEndereco adds a new row. Its id is then read from the database so
            // the next post changes that same row.
            await host.Post("api/CadCli/PostCadCliEnd", end);
            end.idEndereco = host.Read(db => db.Enderecos.Single(e => e.Logradouro == "Rua Tres").IdEnderecos);
            end.logradouro = "Rua Quatro";
            await host.Post("api/CadCli/PostCadCliEnd", end);
            ends = await host.Get("api/CadCli/GetEnds?id=6");
            Assert.Equal(new[] { "Rua Um", "Rua Dois", "Rua Quatro" }, ends.Select(e => (string)e["logradouro"]));
            // No municipality code was sent, so the stored code is the one matching the city
            // "Campinas".
            Assert.Equal("3509502", (string)ends[2]["codigoMunicipio"]);
            // A given municipality code is stored as sent.
            end.cidade = "São Paulo";
            end.codigoMunicipio = "3550308";
            await host.Post("api/CadCli/PostCadCliEnd", end);
            Assert.Equal("3550308", (string)(await host.Get("api/CadCli/GetEnds?id=6"))[2]["codigoMunicipio"]);

            end.principal = true;
            await host.Post("api/CadCli/PostCadCliEnd", end);
            // Marking the row as main moves it to the front of the list.
            Assert.Equal("Rua Quatro", (string)(await host.Get("api/CadCli/GetEnds?id=6"))[0]["logradouro"]);

            Assert.True((bool)await host.Send(HttpMethod.Delete, "api/CadCli/DelCadCliEnd?idPessoa=6&idEnd=1"));
            Assert.True((bool)await host.Send(HttpMethod.Delete, "api/CadCli/DelCadCliEnd?idPessoa=6&idEnd=0"));
            // After deleting row 1 and then address id 0, only Rua Quatro is left.
            Assert.Equal(new[] { "Rua Quatro" }, (await host.Get("api/CadCli/GetEnds?id=6")).Select(e => (string)e["logradouro"]));
        }

        [Fact]
        public async Task PostCadCliEnd_makes_the_first_address_the_main_one()
        {
            // Person 8 had no address, so its first address is the main one without being asked
            // for.
            await host.Post("api/CadCli/PostCadCliEnd", new CadCliEnd { idPessoa = 8, cep = "01001000", logradouro = "Praça", numero = "5", bairro = "Sé", cidade = "São Paulo", uf = "SP" });
            var end = Assert.Single(await host.Get("api/CadCli/GetEnds?id=8"));
            Assert.True((bool)end["principal"]);
            Assert.Equal("São Paulo", (string)end["cidade"]);
        }

        [Fact]
        public async Task Address_jobs_answer_invalid_data_and_unknown_person_or_address()
        {
            // An empty address reports only the missing cep.
            Assert.Equal("Informe um cep\n", (string)(await host.Post("api/CadCli/PostCadCliEnd", new CadCliEnd { idPessoa = 6 }))["erros"]);
            var semPessoa = new CadCliEnd { idPessoa = 99, cep = "1", logradouro = "R", numero = "1", bairro = "B", cidade = "C", uf = "SP" };
            Assert.Equal("PESSOA NÃO LOCALIZADA. ID:99", (string)(await host.Post("api/CadCli/PostCadCliEnd", semPessoa))["erros"]);
            // These expected texts are compared exactly, spacing included, so a change to the
            // host's wording breaks them.
            Assert.Equal("ENDEREÇO NÃO LOCALIZADA. ID: 77", (string)(await host.Send(HttpMethod.Delete, "api/CadCli/DelCadCliEnd?idPessoa=6&idEnd=77"))["erros"]);
            Assert.Equal("PESSOA NÃO LOCALIZADA. ID: 77", (string)(await host.Send(HttpMethod.Delete, "api/CadCli/DelCadCliEnd?idPessoa=77&idEnd=0"))["erros"]);
        }

        /// <summary>
        /// Builds the birthday filter: one selected "Período" entry with two dates in month Mes.
        /// Birthdays match by day and month whatever the year, since the seeded birth years differ
        /// from 2020.
        /// </summary>
        private static JArray Periodo(int diaI, int diaF) => new JArray(new JObject
        {
            ["chave"] = "Período", ["sel"] = true,
            ["data1"] = new DateTime(2020, PessoaHost.Mes, diaI), ["data2"] = new DateTime(2020, PessoaHost.Mes, diaF),
        });

        [Fact]
        public async Task GetNiverByBusca_lists_birthdays_of_the_period_by_kind_ordered()
        {
            var lista = await host.Send(HttpMethod.Post, "api/Pessoa/GetNiverByBusca", Periodo(1, 15));
            // Days 1 to 15 take Ana (5th) and Carlos (10th) and leave out Dora (20th).
            Assert.Equal(new[] { "Ana Silva", "Carlos Silva" }, Nomes(lista));
            Assert.Equal("ATIVO", (string)lista["listaItens"][0]["situacao"]);
            Assert.True((bool)lista["filtrar"][0]["sel"]);
            // Kind 1 gives only Carlos, the one person with an employee row.
            Assert.Equal(new[] { "Carlos Silva" }, Nomes(await host.Send(HttpMethod.Post, "api/Pessoa/GetNiverByBusca?tipoBusca=1", Periodo(1, 28))));
            // Kind 2 gives Dora and Ana, Z to A, leaving out the employee Carlos; Dora's situation
            // 2 does not keep her out.
            Assert.Equal(new[] { "Dora Silva", "Ana Silva" }, Nomes(await host.Send(HttpMethod.Post, "api/Pessoa/GetNiverByBusca?tipoBusca=2&orderby=1", Periodo(1, 28))));
            Assert.Equal(new[] { "Carlos Silva" }, Nomes(await host.Send(HttpMethod.Post, "api/Pessoa/GetNiverByBusca?orderby=1&take=1", Periodo(1, 15))));

            // A period from the 20th of one month to the 10th of the next takes the end of the first and the start of the second.
            int mes2 = PessoaHost.Mes % 12 + 1, mes3 = mes2 % 12 + 1;
            host.Seed(new Pessoa { IdPessoa = 20, Nome = "Iara", IdSituacao = 1 }, new Pessoa { IdPessoa = 21, Nome = "Joel", IdSituacao = 1 });
            host.Seed(new PessoaFisica { IdPessoaFisica = 20, Cpf = 2, DataNascimento = new DateTime(1995, mes2, 25), DiaNascimento = 25, MesNascimento = mes2 },
                new PessoaFisica { IdPessoaFisica = 21, Cpf = 3, DataNascimento = new DateTime(1995, mes3, 5), DiaNascimento = 5, MesNascimento = mes3 });
            // When mes3 wraps to January, the end date moves to 2021 so the period still runs
            // forward.
            var virada = new JArray(new JObject { ["chave"] = "Período", ["sel"] = true, ["data1"] = new DateTime(2020, mes2, 20), ["data2"] = new DateTime(mes3 < mes2 ? 2021 : 2020, mes3, 10) });
            Assert.Equal(new[] { "Iara", "Joel" }, Nomes(await host.Send(HttpMethod.Post, "api/Pessoa/GetNiverByBusca", virada)));
        }

        [Fact]
        public async Task GetNiverByBusca_without_a_period_takes_this_month_until_today()
        {
            // An empty filter array uses the first of the current month up to today. Every other
            // birthday lies in later months, so Hoje is the only person listed.
            var lista = await host.Send(HttpMethod.Post, "api/Pessoa/GetNiverByBusca", new JArray());
            var item = Assert.Single(lista["listaItens"]);
            Assert.Equal("Hoje", (string)item["nome"]);
            Assert.Equal("30 ano(s)", (string)item["idade"]);
            var hoje = DateTime.Today;
            // The default period is echoed back as its own filter entry, in dd/MM/yyyy format.
            Assert.Equal(new DateTime(hoje.Year, hoje.Month, 1).ToString("dd/MM/yyyy") + " até " + hoje.ToString("dd/MM/yyyy"), (string)lista["filtrar"][0]["valor"]);
        }

        [Fact]
        public async Task GetPessoaConta_gives_the_open_account_or_opens_one()
        {
            var conta = await host.Get("api/PessoaConta/GetPessoaConta?idPessoa=1");
            // Account 1 is closed, so the open account 2 is the one returned.
            Assert.Equal(2, (int)conta["idPessoaConta"]);
            Assert.Equal(69.5m, (decimal)conta["saldo"]);
            Assert.Equal(100m, (decimal)conta["totalCreditos"]);
            Assert.Equal(30.5m, (decimal)conta["totalDebitos"]);

            var nova = await host.Get("api/PessoaConta/GetPessoaConta?idPessoa=2");
            Assert.Equal(0m, (decimal)nova["saldo"]);
            // Person 2 had no account; the call opened one with a zero balance and no closing
            // date.
            Assert.True(host.Read(db => db.PessoaConta.Any(c => c.IdPessoa == 2 && c.DataFechamento == null)));

            // The raw client is used because the test checks the 204 status itself.
            var semId = await host.Client.GetAsync("api/PessoaConta/GetPessoaConta?idPessoa=0");
            Assert.Equal(HttpStatusCode.NoContent, semId.StatusCode);
        }

        [Theory]
        [InlineData(0, false, "Informe um cpf/cnpj\n")]
        [InlineData(12345678900, false, "CPF inválido\n")]
        [InlineData(11222333000180, true, "CNPJ inválido\n")]
        [InlineData(11222333000181, true, "")]
        public void ValidarCadCliGeral_checks_the_document_by_kind(long doc, bool juridica, string esperado)
        {
            // idPessoa 1 marks an existing record, so no password is asked for and only the
            // document is checked.
            var ficha = new CadCliGeral { idPessoa = 1, docPessoa = doc, pessoaJuridica = juridica, nome = "N", email = "n@x.com" };
            Assert.Equal(esperado, UtilCadCli.ValidarCadCliGeral(ficha));
        }

        [Fact]
        public void ValidarCadCliGeral_checks_name_email_and_the_password_only_of_a_new_record()
        {
            var ficha = new CadCliGeral { docPessoa = 98765432100 };
            // A new record (id 0) also needs a password and its confirmation.
            Assert.Equal("Informe o nome\nInforme o e-mail\nInforme senha/confirnma senha\n", UtilCadCli.ValidarCadCliGeral(ficha));
            ficha.email = "sem-arroba";
            ficha.idPessoa = 3;
            // With id 3 the password is no longer asked for, and "sem-arroba" is refused as an
            // e-mail.
            Assert.Equal("Informe o nome\nE-Mail inválido\n", UtilCadCli.ValidarCadCliGeral(ficha));
        }

        [Fact]
        public void ValidarCadCliEnd_checks_the_other_fields_only_once_a_cep_is_given()
        {
            Assert.Equal("Informe um cep\n", UtilCadCli.ValidarCadCliEnd(new CadCliEnd()));
            // Once a cep is given, each remaining empty field adds its own line.
            Assert.Equal("Informe o endereço\nInforme o número\nInforme o bairro\nInforme a cidade\nInforme o estado\n",
                UtilCadCli.ValidarCadCliEnd(new CadCliEnd { cep = "1" }));
        }
    }
}
