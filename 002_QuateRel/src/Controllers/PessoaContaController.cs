/*
 * Returns a person's account summary: for a positive id it loads the entity through PessoaContaLib
 * and copies its opening and closing dates, ids, balance and credit and debit totals into a
 * PessoaContaDado.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using DorsaTix.MyModels;
using DorsaTix.MyModels.Pessoa;
using DorsaTix.MyModels.OSGenerica;
using DorsaTix.Helpers;
using QuateRel.Lib.OSGenerica;
using QuateRel.Lib.Pessoas;
using QuateRel.Lib.Estoque;
using QuateRel.Models;
using QuateRel.Lib.Helpers;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class PessoaContaController : Controller
    {
        private DadosContext db;
        public PessoaContaController(DadosContext _db)
        {
            db=_db;
        }
        
        [HttpGet("GetPessoaConta")]
        public PessoaContaDado GetPessoaConta(int idPessoa){
          // Ids of zero or below return null without querying the database.
          if(idPessoa <= 0){
              return null;
          }
          var model = PessoaContaLib.GetPessoaConta(idPessoa, db);
          var ret = new PessoaContaDado{dataAbertura = model.DataAbertura, dataFechamento = model.DataFechamento, idPessoa = model.IdPessoa, idPessoaConta = model.IdPessoaConta, saldo = model.Saldo, totalCreditos = model.TotalCreditos, totalDebitos = model.TotalDebitos};
          return ret;
        }
    }
}
