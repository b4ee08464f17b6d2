/*
 * Builds deferred Entity Framework Core queries over sale coupons and their items for a date
 * window. Each static method starts from a set on the supplied DadosContext, normalizes both dates
 * through UtilDatasCliServ, and adds inclusive lower and upper filters on DataInicioEmissao.
 * Nothing runs against the database here, so callers enumerate or compose the returned IQueryable
 * later, and the context must stay alive until then.
 */
using System;
using System.Linq;
using System.Data;
using QuateRel.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Mvc.Filters;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DorsaTix.Helpers;

namespace QuateRel.Lib.CupomVenda
{
    public class CupomFiscalBuscaLib
    {
        /// <summary>
        /// Items are filtered by the emission date of their parent coupon through the navigation
        /// property, which the provider translates into a join rather than loading coupons first.
        /// </summary>
        public static IQueryable<ItensCupomFiscal> GetItensCupomFiscalVendaByBusca(DateTime dataInicio, DateTime dataFim, int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<ItensCupomFiscal> itensCfvs = null;
            itensCfvs = db.ItensCupomFiscal;

            DateTime dI = UtilDatasCliServ.GetDataInicio(dataInicio);
            // The bound is computed once into a local, so the query captures a fixed value in its
            // closure.
            itensCfvs = itensCfvs.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao >= dI);

            DateTime dF = UtilDatasCliServ.GetDataFim(dataFim);
            // Both comparisons are inclusive, so a coupon stamped exactly at the value returned by
            // GetDataFim is kept.
            itensCfvs = itensCfvs.Where(it => it.IdCupomFiscalVendaNavigation.DataInicioEmissao <= dF);

            return itensCfvs;
        }

        /// <summary>
        /// Same inclusive window as the other coupon queries, with no related entities loaded.
        /// </summary>
        public static IQueryable<CupomFiscalVenda> GetDatasCupomFiscalVendaByBusca(DateTime dataInicio, DateTime dataFim, int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<CupomFiscalVenda> dats = null;
            dats = db.CupomFiscalVenda;

            DateTime dI = UtilDatasCliServ.GetDataInicio(dataInicio);
            dats = dats.Where(it => it.DataInicioEmissao >= dI);

            DateTime dF = UtilDatasCliServ.GetDataFim(dataFim);
            dats = dats.Where(it => it.DataInicioEmissao <= dF);

            return dats;
        }

        public static IQueryable<CupomFiscalVenda> GetVendsCupomFiscalVendaByBusca(DateTime dataInicio, DateTime dataFim, int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<CupomFiscalVenda> vends = null;
            vends = db.CupomFiscalVenda;

            DateTime dI = UtilDatasCliServ.GetDataInicio(dataInicio);
            vends = vends.Where(it => it.DataInicioEmissao >= dI);

            DateTime dF = UtilDatasCliServ.GetDataFim(dataFim);
            vends = vends.Where(it => it.DataInicioEmissao <= dF);

            return vends;
        }

        public static IQueryable<CupomFiscalVenda> GetClientesCupomFiscalVendaByBusca(DateTime dataInicio, DateTime dataFim, int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<CupomFiscalVenda> cfvs = null;
            cfvs = db.CupomFiscalVenda;

            DateTime dI = UtilDatasCliServ.GetDataInicio(dataInicio);
            cfvs = cfvs.Where(it => it.DataInicioEmissao >= dI);

            DateTime dF = UtilDatasCliServ.GetDataFim(dataFim);
            cfvs = cfvs.Where(it => it.DataInicioEmissao <= dF);

            return cfvs;
        }

        public static IQueryable<CupomFiscalVenda> GetCupomFiscalVendaByBusca(DateTime dataInicio, DateTime dataFim, int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<CupomFiscalVenda> cfvs = null;
            // Include asks for eager loading of the situation, client, seller, the seller's
            // employee record and payments, so they arrive with each coupon when the query is
            // enumerated.
            cfvs = db.CupomFiscalVenda
                .Include(it => it.IdSituacoesItensNavigation)
                .Include(it => it.IdClientesNavigation)
                .Include(it => it.IdVendedorNavigation)
                .Include(it => it.IdVendedorNavigation.IdFuncionariosNavigation)
                .Include(it => it.PagamentosCupomFiscal);

            DateTime dI = UtilDatasCliServ.GetDataInicio(dataInicio);
            cfvs = cfvs.Where(it => it.DataInicioEmissao >= dI);

            DateTime dF = UtilDatasCliServ.GetDataFim(dataFim);
            cfvs = cfvs.Where(it => it.DataInicioEmissao <= dF);

            return cfvs;
        }

    }
}
