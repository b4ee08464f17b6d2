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

        public void Dispose() => factory.Dispose();
    }
}
