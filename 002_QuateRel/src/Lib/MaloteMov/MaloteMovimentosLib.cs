/*
 * Reads, lists, adds and deletes cash-drawer movement rows (MaloteMovimentos) through a
 * DadosContext. GetMaloteMovimentosByBusca builds a date-bounded query that eager-loads the
 * movement type, payment form, vehicle and person, so GetMaloteMovimentos can turn the
 * materialized rows into display records without further loads. AddMaloteMovimento saves a new
 * manual movement and then prints copies on the non-fiscal printer tied to the ECF.
 * DeleteMaloteMovimento removes only movements that have no person, vehicle or account links.
 */
using System;
using System.Collections.Generic;
using QuateRel.Models;
using System.Linq;
using DorsaTix.MyModels;
using DorsaTix.MyModels.MaloteMov;
using DorsaTix.Helpers;
using QuateRel.Lib.Helpers;
using QuateRel.Lib.ImpNaoFiscal;
using Microsoft.EntityFrameworkCore;

namespace QuateRel.Lib.MaloteMov
{
    public class MaloteMovimentosLib
    {
        public static IQueryable<MaloteMovimentos> GetMaloteMovimentosByBusca(DateTime dataInicio, DateTime dataFim, int tipoBusca, string valorBusca, int idECF, DadosContext db)
        {
            IQueryable<MaloteMovimentos> query = null;

            query = db.MaloteMovimentos.Include(it => it.IdTipoMovimentoNavigation).Include(it => it.IdFormaPagamentoNavigation).Include(it => it.IdVeiculosNavigation).Include(it => it.IdPessoaNavigation);

            // Both bounds pass through UtilDatasCliServ before comparison, and the range is
            // inclusive at both ends. The query stays deferred until the caller enumerates it.
            DateTime dI = UtilDatasCliServ.GetDataInicio(dataInicio);
            query = query.Where(it => it.DataMovimento >= dI);

            DateTime dF = UtilDatasCliServ.GetDataFim(dataFim);
            query = query.Where(it => it.DataMovimento <= dF);

            return query;
        }

        /// <summary>
        /// Only the period entry can be produced, so without comPeriodo the list is empty; the
        /// counter i numbers entries from 1.
        /// </summary>
        public static List<ChaveValorDado> GetFiltrosMaloteMovimentos(IQueryable<MaloteMovimentos> query, bool comPeriodo, DadosContext db)
        {
            List<ChaveValorDado> lFiltros = new List<ChaveValorDado>();
            int i = 1;
            if (comPeriodo)
            {
                lFiltros.Add(new ChaveValorDado()
                {
                    quant = 0,
                    quantVisivel = false,
                    id = i,
                    idInfo = 0,
                    chave = "Período",
                    valor = "",
                    totVisivel = true,
                    corFonte = "Blue",
                });
                i++;
            }

            return lFiltros;
        }

        public static ListaModelBase GetMaloteMovimentos(List<MaloteMovimentos> query, DadosContext db)
        {
            ListaModelBase lm = new ListaModelBase();
            lm.organizar = new List<ChaveValorDado>();
            lm.filtrar = new List<ChaveValorDado>();
            List<MaloteMovimentoDado> listaDados = new List<MaloteMovimentoDado>();

            if (query.Any())
            {
                foreach (MaloteMovimentos p in query)
                {
                    MaloteMovimentoDado m = new MaloteMovimentoDado()
                    {
                        id = p.IdMaloteMovimentos,
                        data = p.DataMovimento ?? DateTime.Now,
                        valor = p.Valor,
                        desconto = p.Desconto ?? 0,
                        acrescimo = p.Acrescimo ?? 0,
                        motivo = (p.Motivo ?? ""),
                    };
                    // Discount and surcharge are flagged visible only when strictly positive.
                    if (m.desconto > 0)
                    {
                        m.visivelDesconto = true;
                    }
                    if (m.acrescimo > 0)
                    {
                        m.visivelAcrescimo = true;
                    }
                    // Suprimento true is labelled and coloured as an inflow in blue; otherwise the
                    // row is shown as a withdrawal in red.
                    if (p.Suprimento)
                    {
                        m.descricao = "Suplemento";
                        m.corDescricao = "Blue";
                    }
                    else
                    {
                        m.descricao = "Sangria";
                        m.corDescricao = "Red";
                    }
                    if (p.IdTipoMovimentoNavigation != null)
                    {
                        m.tipo = p.IdTipoMovimentoNavigation.Descricao;
                    }
                    if (p.IdFormaPagamentoNavigation != null)
                    {
                        m.formaPag = p.IdFormaPagamentoNavigation.Descricao;
                    }
                    if (p.IdPessoaNavigation != null)
                    {
                        m.pessoaVeiculo = p.IdPessoaNavigation.Nome;
                        m.visivelPessoaVeiculo = true;
                    }
                    else
                    {
                        m.visivelPessoaVeiculo = false;
                    }
                    // The vehicle is checked after the person, so when both are linked the text
                    // becomes "(plate) name" of the vehicle, and the visibility flag stays true.
                    if (p.IdVeiculosNavigation != null)
                    {
                        m.pessoaVeiculo = "(" + p.IdVeiculosNavigation.Placa + ") " + p.IdVeiculosNavigation.Nome;
                        m.visivelPessoaVeiculo = true;
                    }
                    else if (p.IdPessoaNavigation == null)
                    {
                        m.visivelPessoaVeiculo = false;
                    }

                    listaDados.Add(m);
                }
            }

            // Only the two sort labels, ids 0 and 1, are offered here; the rows are returned in
            // input order.
            lm.organizar.Add(new ChaveValorDado() { id = 0, valor = "Data decrescente" });
            lm.organizar.Add(new ChaveValorDado() { id = 1, valor = "Data crescente" });

            lm.listaItens = listaDados;

            return lm;
        }

        public static List<MaloteCuponsFiscais> GetUltimoMaloteCuponsFiscais(int idEcf, DadosContext ObjectContext)
        {
            // The newest record is taken to be the one with the highest IdMaloteCuponsFiscais for
            // that ECF. When none exists, the method returns null rather than an empty list.
            MaloteCuponsFiscais p = ObjectContext.MaloteCuponsFiscais.OrderByDescending(it => it.IdMaloteCuponsFiscais).Where(it => it.IdEcf == idEcf).FirstOrDefault();

            List<MaloteCuponsFiscais> lista = new List<MaloteCuponsFiscais>();
            if (p == null)
            {
                return null;
            }
            lista.Add(p);
            return lista;
        }

        public static ErroValidacaoDado AddMaloteMovimento(MaloteMovimentoDado obj, int idEcf, DadosContext ObjectContext)
        {
            MaloteMovimentos item = new MaloteMovimentos();
            // These fixed values mark the row as a manual, unprinted app entry with zero account
            // type and no duplicate interaction, two of the conditions DeleteMaloteMovimento
            // checks.
            item.Desconto = 0;
            item.Acrescimo = 0;
            item.IdTipoMovimento = obj.idTipo;
            item.DataMovimento = obj.data;
            item.Motivo = obj.motivo;
            item.Valor = obj.valor;
            item.Operador = "app";
            item.Manual = true;
            item.InteragirDuplicataRecebimento = false;
            item.IdSituacoesItens = 1;
            item.Idu = UtilCliServ.GetIDU();
            item.IdEcf = idEcf;
            item.Impresso = false;
            item.Manual = true;
            item.GerarDespesasVeiculos = false;
            item.IdTipoContaPessoa = 0;
            // An idForma of 0 means no form was chosen, so the first payment form flagged Dinheiro
            // is used.
            if (obj.idForma == 0)
            {
                FormaPagamento pagD = ObjectContext.FormaPagamento.Where(it => it.Dinheiro).FirstOrDefault();
                item.IdFormaPagamento = pagD.IdFormaPagamento;
            }
            else
                item.IdFormaPagamento = obj.idForma;


            TipoMovimento tipo = ObjectContext.TipoMovimento.Where(it => it.IdTipoMovimento == obj.idTipo).FirstOrDefault();

            // Suprimento is copied from the movement type, not the request, so the type decides
            // between inflow and withdrawal.
            item.IdTipoMovimento = tipo.IdTipoMovimento;
            item.Suprimento = tipo.Suprimento;
            ObjectContext.MaloteMovimentos.Add(item);
            // Saving before printing gives the row its IdMaloteMovimentos, which both the print
            // call and the returned result use.
            ObjectContext.SaveChanges();

            ImpNaoFiscais impNF = Helpers.Util.GetImpNaoFiscal(item.IdEcf, ObjectContext);

            // ViasSangriaSuprimento sets the copy count: 0 prints nothing, 1 prints once, and any
            // higher value prints twice.
            if (impNF.ViasSangriaSuprimento > 0)
            {
                ImpNaoFiscalLib.ImprimirMaloteMovimento(item.IdMaloteMovimentos, impNF.IdImpNaoFiscais, 0, ObjectContext);

                if (impNF.ViasSangriaSuprimento > 1)
                {
                    ImpNaoFiscalLib.ImprimirMaloteMovimento(item.IdMaloteMovimentos, impNF.IdImpNaoFiscais, 0, ObjectContext);
                }
            }

            return new ErroValidacaoDado() { entidade = item.IdMaloteMovimentos };
        }

        public static ErroValidacaoDado DeleteMaloteMovimento(int idMaloteMovimento, int idEcf, DadosContext ObjectContext)
        {
            MaloteMovimentos p = ObjectContext.MaloteMovimentos.Where(it => it.IdMaloteMovimentos == idMaloteMovimento).FirstOrDefault();
            if (p == null)
            {
                return new ErroValidacaoDado() { erros = "Malote movimento não encontrado" };
            }

            // Any link to an account type, a duplicate receipt, a person or a vehicle blocks
            // removal and returns the message instead.
            if (p.IdTipoContaPessoa > 0 || p.InteragirDuplicataRecebimento || p.IdPessoa != null || p.IdVeiculos != null)
            {
                return new ErroValidacaoDado() { erros = "Malote movimento com integração com pessoas não pode ser removido de dispositivos móveis" };
            }

            ObjectContext.MaloteMovimentos.Remove(p);
            ObjectContext.SaveChanges();

            // Success is signalled by entidade = true, while failures fill erros instead.
            return new ErroValidacaoDado() { entidade = true };
        }
    }
}
