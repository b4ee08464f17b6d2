// Stand-in, not the product's code: lets SQLite, which takes the place of SQL Server on machines
// that have none, accept the SQL Server-only pieces of the model: varbinary(max), getdate() and newid(),
// and compare text without case, as SQL Server's default collation does.
using System;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;

namespace QuateRel.Models
{
    public static class SqliteStandIn
    {
        public static void Configure(DbContextOptionsBuilder options, string connection)
        {
            options.UseSqlite(connection).AddInterceptors(new Funcoes());
        }

        /// <summary>
        /// SQLite takes no "(max)" length: such columns keep the provider's own type.
        /// Text columns compare without case (NOCASE).
        /// </summary>
        public static void Adapt(ModelBuilder modelBuilder)
        {
            foreach (var p in modelBuilder.Model.GetEntityTypes().SelectMany(t => t.GetProperties()))
            {
                if (p.GetColumnType()?.Contains("(max)") == true)
                    p.SetColumnType(null);
                if (p.ClrType == typeof(string))
                    p.SetCollation("NOCASE");
            }
        }

        /// <summary>
        /// Gives each connection the SQL Server functions that the model's defaults call, and an
        /// instr (what Contains becomes) that ignores case, non-ASCII letters too.
        /// </summary>
        private class Funcoes : DbConnectionInterceptor
        {
            public override void ConnectionOpened(DbConnection connection, ConnectionEndEventData eventData)
            {
                var c = (SqliteConnection)connection;
                c.CreateFunction("getdate", () => DateTime.Now);
                c.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant());
                c.CreateFunction("instr", (string texto, string parte) =>
                    texto == null || parte == null ? (int?)null : texto.IndexOf(parte, StringComparison.OrdinalIgnoreCase) + 1, true);
            }

            public override Task ConnectionOpenedAsync(DbConnection connection, ConnectionEndEventData eventData, CancellationToken cancellationToken = default)
            {
                ConnectionOpened(connection, eventData);
                return Task.CompletedTask;
            }
        }
    }
}
