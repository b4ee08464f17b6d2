/*
 * Exposes create, read, update and delete endpoints for Empresas rows through the injected
 * DadosContext. Each write action saves its change before returning. Updates and deletes answer
 * NotFound when the target row is absent.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using QuateRel.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class EmpresasController : Controller
    {
        DadosContext db;
        public EmpresasController(DadosContext _db)
        {
            db = _db;
        }


        [HttpGet]
        public List<Empresas> Get()
        {
            return db.Empresas.ToList();
        }

        [HttpGet("{id}")]
        public Empresas Get(int id)
        {
            return db.Empresas.FirstOrDefault(it => it.IdEmpresa == id);
        }


        /// <summary>
        /// Invalid model state returns 400 with the errors. Otherwise the entity is added and
        /// saved, and the saved object, including any store-generated key, is echoed back.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] Empresas value)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            
            db.Empresas.Add(value);
            await db.SaveChangesAsync();

            return Ok(value);
        }

        /// <summary>
        /// Update marks the body entity as modified, and that entity's own key selects the row. The
        /// route id is consulted only when saving throws a concurrency exception. In that case a
        /// missing row gives 404, and any other conflict is rethrown.
        /// </summary>
        [HttpPut("{id}")]
        public async Task<IActionResult> Put(int id, [FromBody] Empresas value)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                db.Update(value);
                await db.SaveChangesAsync();
            }
            catch(DbUpdateConcurrencyException)
            {
                if (!EmpresaExists(id))
                {
                    return NotFound();
                }
                else
                {
                    throw;
                }
            }

            return Ok(value);
        }

        /// <summary>
        /// The entity is loaded first so an unknown id yields 404 rather than a failed save.
        /// </summary>
        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(int id)
        {
            var empresa = await db.Empresas.FirstOrDefaultAsync(it => it.IdEmpresa == id);
            if (empresa == null)
            {
                return NotFound();
            }

            db.Empresas.Remove(empresa);
            await db.SaveChangesAsync();

            return Ok();
        }

        private bool EmpresaExists(int key)
        {
            return db.Empresas.Any(p => p.IdEmpresa == key);
        }
    }
}
