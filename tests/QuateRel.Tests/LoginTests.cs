/*
 * Checks the login endpoints of the real host against a database seeded once for the whole class.
 * LoginHost inserts its rows in three Seed batches, and xUnit hands that one instance to every
 * fact through IClassFixture. Each fact posts or gets JSON through the fixture's client and checks
 * the answer's camel-case fields. A refused login still comes back as a success status with an
 * "erros" text, which is why Send's EnsureSuccessStatusCode does not throw on it.
 */
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using QuateRel.Models;
using Xunit;

namespace QuateRel.Tests
{
    /// <summary>The host with a person who has a password, a profile and a permission, and one who has none.</summary>
    public class LoginHost : HostFixture
    {
        public LoginHost()
        {
            // Each Seed call saves before the next one runs. Situation, profile and module
            // therefore exist before the permissions and people that point to them by id, and
            // person 1 exists before its detail rows.
            Seed(new Situacao { IdSituacao = 1 },
                new Perfil { IdPerfil = 5, Descricao = "Caixa", CorFonte = "#000" },
                new Modulo { IdModulo = 2 });
            // Bia has no password and so tests the user listing. Permission 8 has no user message
            // and belongs to nobody, but it still shows up in the paged permission table.
            Seed(new Permissoes { IdPermissoes = 7, Descricao = "Vender", Posicao = 3, MensagemUsuario = "Pode vender", IdModulo = 2 },
                new Permissoes { IdPermissoes = 8, Descricao = "Cancelar", Posicao = 4, IdModulo = 2 },
                new Pessoa { IdPessoa = 1, Nome = "Ana", UsuarioAcesso = "ana", SenhaAcesso = "123", CartaoAcesso = "C9", IdSituacao = 1 },
                new Pessoa { IdPessoa = 2, Nome = "Bia", UsuarioAcesso = "bia", IdSituacao = 1 });
            // The PessoaFisica id equals the Pessoa id 1, which gives Ana the CPF that the CPF
            // login uses. Her card C9 is on the Pessoa row.
            Seed(new PessoaFisica { IdPessoaFisica = 1, Cpf = 12345678901 },
                new PessoaPerfil { IdPessoa = 1, IdPerfil = 5 },
                new PessoaPermissoes { IdPessoa = 1, IdPermissoes = 7 });
        }
    }

    /// <summary>
    /// xUnit builds one LoginHost for this class and disposes it after the last fact.
    /// </summary>
    public class LoginTests : IClassFixture<LoginHost>
    {
        private readonly HostFixture host;

        public LoginTests(LoginHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// The login body carries the keys usuario and senha.
        /// </summary>
        private Task<JToken> Login(string usuario, string senha) =>
            host.Post("api/Login/Login", new JObject { ["usuario"] = usuario, ["senha"] = senha });

        [Fact]
        public async Task Login_gives_the_user_with_profiles_and_permissions()
        {
            var u = await Login("ana", "123");
            Assert.Equal(1, (int)u["idPessoa"]);
            // A profile's description comes back under "valor" and its id under "idInfo".
            Assert.Equal("Caixa", (string)u["perfis"][0]["valor"]);
            Assert.Equal(5, (int)u["perfis"][0]["idInfo"]);
            // Permission 7 reaches Ana only through her PessoaPermissoes row. Its module id 2 is
            // copied into the answer.
            Assert.Equal(7, (int)u["permissoes"][0]["id"]);
            Assert.Equal(2, (int)u["permissoes"][0]["idModulo"]);
        }

        [Fact]
        public async Task Login_finds_the_user_by_access_card_and_by_cpf()
        {
            Assert.Equal(1, (int)(await Login("C9", "123"))["idPessoa"]);
            // Both log-ins use the password "123". A CPF is sent as its digits in text.
            Assert.Equal(1, (int)(await Login("12345678901", "123"))["idPessoa"]);
        }

        [Fact]
        public async Task Login_refuses_wrong_password_unknown_user_and_empty_fields()
        {
            Assert.Equal("Usuário ou senha inválidos", (string)(await Login("ana", "errada"))["erros"]);
            Assert.Equal("Usuário não cadastrado", (string)(await Login("ninguem", "123"))["erros"]);
            // A text of digits only that matches nobody gives the wrong-pair message, not the one
            // for an unknown user.
            Assert.Equal("Usuário ou senha inválidos", (string)(await Login("999", "123"))["erros"]);
            // An empty password is refused with this message even for a known user.
            Assert.Equal("Informe um usuário e senha", (string)(await Login("ana", ""))["erros"]);
        }

        [Fact]
        public async Task GetListaUsuarios_lists_only_people_with_a_password()
        {
            // The answer is a bare JSON array, read as a string and parsed here.
            var lista = JArray.Parse(await host.Client.GetStringAsync("api/Login/GetListaUsuarios"));
            var ana = Assert.Single(lista, u => (string)u["usuario"] == "ana");
            Assert.DoesNotContain(lista, u => (string)u["usuario"] == "bia");
            Assert.Equal("Caixa", (string)ana["perfis"][0]["valor"]);
            Assert.Equal(7, (int)ana["permissoes"][0]["id"]);
        }

        [Fact]
        public async Task GetPermissoes_pages_the_permissions_table()
        {
            var pagina0 = JArray.Parse(await host.Client.GetStringAsync("api/Login/GetPermissoes?skip=0"));
            // With no take, page 0 holds both seeded permissions.
            Assert.Equal(new[] { 7, 8 }, pagina0.Select(p => (int)p["id"]).OrderBy(i => i));
            Assert.Equal("Pode vender", (string)pagina0.First(p => (int)p["id"] == 7)["msgUsuario"]);
            var pagina1 = JArray.Parse(await host.Client.GetStringAsync("api/Login/GetPermissoes?skip=1&take=1"));
            Assert.Single(pagina1);
        }
    }
}
