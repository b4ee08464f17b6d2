/*
 * Serves restaurant table (mesa) requests for a point of sale: fetching an open table, posting
 * table data as key-value pairs, and getting a table for printing. Each action delegates to
 * MemoCashLib with the shared context and returns the result's entidade when it has one, otherwise
 * the whole result object.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using System.Net.Http;
using System.Security.Cryptography;
using QuateRel.Models;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using DorsaTix.MyModels;
using DorsaTix.Helpers;
using QuateRel.Lib.Helpers;
using QuateRel.Lib.ImpNaoFiscal;
using QuateRel.Lib.MemoCash;


namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class MemoCashController : Controller
    {
        DadosContext db;

        public MemoCashController(DadosContext _db)
        {
            db = _db;
        }

        [HttpGet("GetMesaAberta")]
        public ActionResult GetMesaAberta(string referencia, int idPDV)
        {
            // A numeric reference is normalized through parsing, so "007" becomes "7"; a
            // non-numeric reference is passed on as typed.
            int idRef = 0;
            if (Int32.TryParse(referencia, out idRef))
            {
                referencia = idRef.ToString();
            }

            var dt = MemoCashLib.GetMesaAberta(referencia, idPDV, db);
            // Clients get either the bare entity or the full wrapper, so they must handle both
            // shapes.
            if(dt.entidade != null)
            {
                return Ok(dt.entidade);
            }
            return Ok(dt);
        }

        [HttpPost("PostMesa")]
        public ActionResult PostMesa([FromBody]List<ChaveValorDado> lista)
        {
            // The list carries the table data as key-value pairs that MemoCashLib.PostMesa reads.
            var dt = MemoCashLib.PostMesa(lista, db);
            if (dt.entidade != null)
            {
                return Ok(dt.entidade);
            }
            return Ok(dt);
        }

        [HttpGet("GetImprimirMesa")]
        public ActionResult GetImprimirMesa(string referencia, int idPDV)
        {
            // Unlike GetMesaAberta, the reference is used here without numeric normalization.
            var dt = MemoCashLib.GetImprimirMesa(referencia, idPDV, db);
            if (dt.entidade != null)
            {
                return Ok(dt.entidade);
            }
            return Ok(dt);
        }

    }
}
