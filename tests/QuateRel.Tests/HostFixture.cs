using System;
using System.IO;
using System.Net.Http;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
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

        /// <summary>Reads the database as the host left it, in a scope of its own.</summary>
        public T Read<T>(Func<DadosContext, T> read)
        {
            using var scope = factory.Services.CreateScope();
            return read(scope.ServiceProvider.GetRequiredService<DadosContext>());
        }

        public void Dispose() => factory.Dispose();
    }
}
