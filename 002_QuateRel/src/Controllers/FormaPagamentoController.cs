/*
 * Exposes payment methods over two GET endpoints. One returns the full FormaPagamento table. The
 * other asks FormaPagamentoLib for per-payment-method totals of one idECF, then sorts and pages
 * that list in memory before handing the page back to the library to build the response.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using DorsaTix.MyModels;
using QuateRel.Lib.FormaPag;
using QuateRel.Models;
using System.Collections.Generic;
using System.Linq;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class FormaPagamentoController : Controller 
    {
        DadosContext db;

        public FormaPagamentoController(DadosContext _db)
        {
            db = _db;
        }

        /// <summary>
        /// Returns every row of the table, with no filtering or paging.
        /// </summary>
        [HttpGet]
        public List<FormaPagamento> Get()
        {
            List<FormaPagamento> listaFP = db.FormaPagamento.ToList();
            return listaFP;
        }

        [HttpGet("GetTotFormaPagamentoByCaixa")]
        public ListaModelBase GetTotFormaPagamentoByCaixa(int tipoBusca, string valor, int idECF, int orderby, int skip, int take=50)
        {
            List<ChaveValorDado> FVRLista = FormaPagamentoLib.GetTotaisFormaPagamentoByCaixa(idECF, db);

            // 0 and 1 sort by chave ascending or descending, and 2 and 3 sort by total. Any other
            // orderby returns the whole list unsorted and unpaged.
            if (orderby == 0)
            {
                FVRLista = FVRLista.OrderBy(it => it.chave).Skip(skip * take).Take(take).ToList();
            }
            else if (orderby == 1)
            {
                FVRLista = FVRLista.OrderByDescending(it => it.chave).Skip(skip * take).Take(take).ToList();
            }
            else if (orderby == 2)
            {
                FVRLista = FVRLista.OrderBy(it => it.total).Skip(skip * take).Take(take).ToList();
            }
            else if (orderby == 3)
            {
                FVRLista = FVRLista.OrderByDescending(it => it.total).Skip(skip * take).Take(take).ToList();
            }
            ListaModelBase listaRetorno = FormaPagamentoLib.GetTotFormaPagamento(FVRLista,db);
            return listaRetorno;
        }

    }
}
