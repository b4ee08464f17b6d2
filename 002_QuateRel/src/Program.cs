/*
 * Starts the web API host, registering controllers with Newtonsoft JSON and the DadosContext on
 * the database provider chosen in configuration.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QuateRel.Lib;
using QuateRel.Models;

namespace QuateRel
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            // Both statics are set before Build, because contexts made later, whether by DI or
            // directly, read them. Only the exact text "Sqlite" selects SQLite, since == compares
            // case-sensitively.
            ObjMem.DefaultConnection = builder.Configuration.GetConnectionString("DefaultConnection");
            DadosContext.UsarSqlite = builder.Configuration["Database:Provider"] == "Sqlite";

            builder.Services.AddControllers().AddNewtonsoftJson();
            builder.Services.AddDbContext<DadosContext>();

            var app = builder.Build();
            // Only under SQLite is the schema created here, from the model; EnsureCreated leaves
            // an existing database as it is.
            if (DadosContext.UsarSqlite)
            {
                using var db = new DadosContext();
                db.Database.EnsureCreated();
            }
            app.MapControllers();
            app.Run();
        }
    }
}
