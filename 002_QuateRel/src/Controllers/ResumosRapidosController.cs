/*
 * Answers a POST with a quick-summary list. It takes the date range and the report type from the
 * selected client filters and asks ResumosRapidosLib for matching records. It then merges the
 * filter list and marks the period that was actually used. The value total and the record count
 * are computed before the records are sorted and wrapped in a ListaModelBase.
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
using QuateRel.Lib.Helpers;
using QuateRel.Lib.Relatorios;
using QuateRel.Lib.Transf;
using QuateRel.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class ResumosRapidosController : Controller
    {
        /// <summary>
        /// Data context received in the constructor and passed to each library call in this
        /// controller.
        /// </summary>
        DadosContext db;

        public ResumosRapidosController(QuateRel.Models.DadosContext _db)
        {
            db = _db;
        }


        [HttpPost("GetResumosRapidos")]
        public ListaModelBase GetResumosRapidos(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody] List<ChaveValorDado> listaFiltros, int take = 50)
        {


            DateTime i = UtilDatasCliServ.GetDataMinima();
            DateTime f = UtilDatasCliServ.GetDataMinima();

            // A selected Período entry supplies the range from data1 and data2. Without one, the
            // range runs from the GetPrimeiroDiaMes date to the GetDiaHojeMes date, each passed
            // through GetDataInicio.
            if (listaFiltros.Any(it => it.sel && it.chave == "Período"))
            {
                ChaveValorDado periodo = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");
                i = periodo.data1;
                f = periodo.data2;
            }
            else
            {
                i = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
                f = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }


            // Report type 1 is used unless a selected Tipo Relatório entry supplies its idInfo.
            int idTipoRel = 1;
            if (listaFiltros.Any(it => it.sel && it.chave == "Tipo Relatório"))
            {
                ChaveValorDado tipoRel = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Tipo Relatório");
                idTipoRel = tipoRel.idInfo;

            }



            var registros = ResumosRapidosLib.GetResumoRapidoByTipo(i, f, idTipoRel, db);




            List<ChaveValorDado> filtros = ResumosRapidosLib.GetFiltrosResumosRapidos(true, db);
            listaFiltros = Util.UnificarFiltros(filtros, listaFiltros);

            // The Período entry is rewritten with the range actually used and marked selected, so
            // a defaulted range is also echoed back. It reads as two dd/MM/yyyy dates joined by
            // "até".
            var periodo2 = listaFiltros.FirstOrDefault(it => it.chave == "Período");
            if (periodo2 != null)
            {
                periodo2.data1 = i;
                periodo2.data2 = f;
                periodo2.valor = i.ToString("dd/MM/yyyy") + " até " + f.ToString("dd/MM/yyyy");
                periodo2.sel = true;
            }




            // Totals are taken before sorting, so the order chosen below cannot change them; only
            // Total is flagged visible.
            List<ChaveValorDado> totais = new List<ChaveValorDado>();
            var v = registros.Sum(it => it.Valor);
            totais.Add(new ChaveValorDado() { chave = "Total", valor = v.ToString("c2"), total = v, totVisivel = true, corFonte = "Green" });

            int reg = registros.Count();
            totais.Add(new ChaveValorDado() { chave = "Registros", valor = reg.ToString("n0"), total = reg, corFonte = "Black" });





            // Values 0 and 1 sort by description, ascending then descending, and 2 and 3 sort by
            // value; any other number keeps the library's order.
            if (orderby == 0)
                registros = registros.OrderBy(it => it.Descricao).ToList();
            else if (orderby == 1)
                registros = registros.OrderByDescending(it => it.Descricao).ToList();
            else if (orderby == 2)
                registros = registros.OrderBy(it => it.Valor).ToList();
            else if (orderby == 3)
                registros = registros.OrderByDescending(it => it.Valor).ToList();



            // The totals and filters are assigned after the library builds the result, so these
            // two properties hold the values computed here.
            ListaModelBase obj = ResumosRapidosLib.GetResumosRapidos(registros, db);
            obj.totais = totais;
            obj.filtrar = listaFiltros;
            return obj;
        }


      

    }


}
