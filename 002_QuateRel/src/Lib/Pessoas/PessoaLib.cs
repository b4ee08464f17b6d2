/*
 * Lists people whose birthday falls within a day-and-month window regardless of year.
 * GetNiverByBusca builds the query, optionally narrowed by the Funcionarios navigation.
 * GetFiltrosNiver returns at most a period header entry. GetPessoaNiver maps the loaded rows to
 * items with age text and situation colour, reading PessoaFisica and IdSituacaoNavigation, which
 * every branch of the query includes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DorsaTix.MyModels;
using DorsaTix.MyModels.Pessoa;
using QuateRel.Models;
using DorsaTix.Helpers;
using Microsoft.EntityFrameworkCore;

namespace QuateRel.Lib.Pessoas
{
    public class PessoaLib
    {
        public static IQueryable<Pessoa> GetNiverByBusca(DateTime dataInicio, DateTime dataFim, int tipo, string valorBusca, int idECF, DadosContext ObjectContext)
        {
            DateTime dI = UtilDatasCliServ.GetDataInicio(dataInicio);
            DateTime dF = UtilDatasCliServ.GetDataFim(dataFim);
            int diaI = dI.Date.Day;
            int mesI = dI.Date.Month;
            int diaF = dF.Date.Day;
            int mesF = dF.Date.Month;
            // Dates become month*100+day so they compare as one number without the year, e.g. 15
            // March is 315 and 2 November is 1102. The database side builds the same key from
            // MesNascimento and DiaNascimento.
            int chaveI = mesI * 100 + diaI;
            int chaveF = mesF * 100 + diaF;
            // viraAno is set when the end key is below the start. Example: 15 Dec to 10 Jan gives
            // 1215 and 110, so birthdays on 3 Jan (103) and 20 Dec (1220) are kept but 1 Jun (601)
            // is not. Equal keys select a single day.
            bool viraAno = chaveI > chaveF;
            // A period that passes the year end keeps the dates after its start or before its end.
            Expression<Func<Pessoa, bool>> noPeriodo = it => (!viraAno && it.PessoaFisica.MesNascimento * 100 + it.PessoaFisica.DiaNascimento >= chaveI && it.PessoaFisica.MesNascimento * 100 + it.PessoaFisica.DiaNascimento <= chaveF) || (viraAno && (it.PessoaFisica.MesNascimento * 100 + it.PessoaFisica.DiaNascimento >= chaveI || it.PessoaFisica.MesNascimento * 100 + it.PessoaFisica.DiaNascimento <= chaveF));
            // The branches differ only in the Funcionarios Include and check; any tipo other than
            // 1 or 2 returns every person in the window.
            if (tipo == 1) //Funcionarios
            {
                var queryConsulta = ObjectContext.Pessoa
                .Include(it => it.Funcionarios)
                .Include(it => it.IdSituacaoNavigation)
                .Include(it => it.PessoaFisica)
                .Where(noPeriodo).Where(it => it.Funcionarios != null
                );
                return queryConsulta;
            }
            else if (tipo == 2) //Não é Funcionario
            {
                var queryConsulta = ObjectContext.Pessoa
                .Include(it => it.Funcionarios)
                .Include(it => it.IdSituacaoNavigation)
                .Include(it => it.PessoaFisica)
                .Where(noPeriodo).Where(it => it.Funcionarios == null
                );
                return queryConsulta;
            }
            else
            {
                var queryConsulta = ObjectContext.Pessoa
                .Include(it => it.IdSituacaoNavigation)
                .Include(it => it.PessoaFisica)
                .Where(noPeriodo
                );
                return queryConsulta;
            }

        }

        /// <summary>
        /// Only the optional period header is built, with id 1, so the list is empty when
        /// comPeriodo is false.
        /// </summary>
        public static List<ChaveValorDado> GetFiltrosNiver(IQueryable<Pessoa> query, bool comPeriodo, DadosContext db)
        {
            var items = new List<ChaveValorDado>();

            int id = 1;

            if (comPeriodo)
            {
                items.Add(new ChaveValorDado
                {
                    quant = 0,
                    quantVisivel = false,
                    id = id,
                    idInfo = 0,
                    chave = "Período",
                    valor = "",
                    totVisivel = true,
                    corFonte = "Blue"
                });
                id++;
            }

            return items;
        }

        /// <summary>
        /// Maps loaded people to PessoaNiverDado items. organizar gets the same four sort options
        /// used for service orders, and filtrar stays empty.
        /// </summary>
        public static ListaModelBase GetPessoaNiver(List<Pessoa> query, DadosContext db)
        {
            var OBJ = new ListaModelBase();
            OBJ.organizar = new List<ChaveValorDado>();
            OBJ.filtrar = new List<ChaveValorDado>();
            var items = new List<PessoaNiverDado>();
            
            if (query.Any())
                foreach (var item in query)
                {
                    // A missing DataNascimento falls back to the current time before the age is
                    // calculated from it.
                    var p = new PessoaNiverDado()
                    {
                        id = item.IdPessoa,
                        nome = item.Nome,
                        apelido = item.Apelido,
                        email = item.Email,
                        niver = item.PessoaFisica.DataNascimento ?? DateTime.Now,
                        obs = item.Observacao,
                        telefone = item.Telefone                        
                    };
                    var idade = DorsaTix.Helpers.UtilDatasCliServ.CalculaIdade(p.niver);
                    // The age text is singular for exactly 1, plural above 1, and left unset for 0
                    // or less.
                    if (idade > 1)
                        p.idade = idade.ToString() + " ano(s)";
                    else if (idade == 1)
                        p.idade = idade.ToString() + " ano";
                    // Situation is read without a null check, relying on the IdSituacaoNavigation
                    // Include in GetNiverByBusca.
                    p.situacao = item.IdSituacaoNavigation.Descricao;
                    p.corSituacao = item.IdSituacaoNavigation.CorFonte;
                    items.Add(p);
                }

            OBJ.organizar.Add(new ChaveValorDado { id = 0, valor = "Data decrescente" });
            OBJ.organizar.Add(new ChaveValorDado { id = 1, valor = "Data crescente" });
            OBJ.organizar.Add(new ChaveValorDado { id = 2, valor = "Valor crescente" });
            OBJ.organizar.Add(new ChaveValorDado { id = 3, valor = "Valor decrescente" });

            OBJ.listaItens = items;
            return OBJ;
        }
    }
}
