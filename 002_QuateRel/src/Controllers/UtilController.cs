/*
 * Exposes a single GET endpoint that returns the InicioAppMob list UtilMob.GetDadosIniciaisMob
 * builds from the data context.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using DorsaTix.Helpers;
using DorsaTix.MyModels;
using DorsaTix.MyModels.ListaDado;
using QuateRel.Lib;
using QuateRel.Lib.Estoque;
using QuateRel.Lib.Transf;
using QuateRel.Models;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class UtilController : Controller
    {
        DadosContext db;

        public UtilController(QuateRel.Models.DadosContext _db)
        {
            db = _db;
        }








        /// <summary>
        /// With no template of its own, this action answers a GET to the controller route itself,
        /// api/Util.
        /// </summary>
        [HttpGet]
        public List<InicioAppMob> GetInicioAppMob()
        {
            return UtilMob.GetDadosIniciaisMob(db);
        }



    }
}
