using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using QuateRel.Models;

namespace QuateRel.Tests
{
    /// <summary>The real host, on the SQLite stand-in in a new database file.</summary>
    public class HostFixture : IDisposable
    {
        private readonly WebApplicationFactory<Program> factory;
        public HttpClient Client { get; }

        public HostFixture()
        {
            string arquivo = Path.Combine(Path.GetTempPath(), "quaterel-" + Guid.NewGuid() + ".db");
            factory = new WebApplicationFactory<Program>().WithWebHostBuilder(b => b
                .UseSetting("Database:Provider", "Sqlite")
                .UseSetting("ConnectionStrings:DefaultConnection", "Data Source=" + arquivo));
            Client = factory.CreateClient();
        }

        public void Seed(params object[] rows)
        {
            using var scope = factory.Services.CreateScope();
            var db = scope.ServiceProvider.GetRequiredService<DadosContext>();
            db.AddRange(rows);
            db.SaveChanges();
        }

        /// <summary>
        /// Sends a request with a JSON body (a JToken, a JSON text or an object; none when null) and
        /// reads the JSON answer; an empty answer is null.
        /// </summary>
        public async Task<JToken> Send(HttpMethod metodo, string rota, object corpo = null)
        {
            var pedido = new HttpRequestMessage(metodo, rota);
            if (corpo != null)
                pedido.Content = new StringContent(corpo as string ?? JToken.FromObject(corpo).ToString(), Encoding.UTF8, "application/json");
            var resposta = await Client.SendAsync(pedido);
            resposta.EnsureSuccessStatusCode();
            string texto = await resposta.Content.ReadAsStringAsync();
            return texto == "" ? null : JToken.Parse(texto);
        }

        public Task<JToken> Get(string rota) => Send(HttpMethod.Get, rota);

        public Task<JToken> Post(string rota, object corpo) => Send(HttpMethod.Post, rota, corpo);

        /// <summary>Reads the database as the host left it, in a scope of its own.</summary>
        public T Read<T>(Func<DadosContext, T> read)
        {
            using var scope = factory.Services.CreateScope();
            return read(scope.ServiceProvider.GetRequiredService<DadosContext>());
        }

        public void Dispose() => factory.Dispose();
    }
}
