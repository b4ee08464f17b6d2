/*
 * Assembles the startup payload for the mobile app from the database: the first point of sale with
 * its ECF, the default general parameters, the first company with its person record, and the user
 * list from LoginLib. Each piece becomes a small data object serialized to its own JSON string on
 * one InicioAppMob, so a missing row just leaves that field unset. The result comes back wrapped
 * in a one-element list.
 */
using System.Collections.Generic;
using System.Linq; 
using DorsaTix.MyModels; 
using DorsaTix.MyModels.CadCli;
using DorsaTix.MyModels.InicioApp;
using QuateRel.Lib.Login;
using QuateRel.Models;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;

namespace QuateRel.Lib
{
    public class UtilMob
    {
        public static List<InicioAppMob> GetDadosIniciaisMob(DadosContext ObjectContext)
        {
            var configJson = new JsonSerializerSettings();
            // Makes Json.NET skip self-referencing loops instead of throwing, so serializing the
            // user list from LoginLib will not fail if it holds cyclic references.
            configJson.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;

            var inicioAppMob = new InicioAppMob();
            
            // No ordering is applied, so the row taken is whichever the database returns first;
            // only its ids are sent, not the whole entity.
            var pdv =  ObjectContext.PontoVenda.Include(it => it.IdEcfNavigation).FirstOrDefault();
            if (pdv != null)
            {
                var pdvDado = new PontoVendaDado { id = pdv.IdPontoVenda};
                inicioAppMob.pontoVenda = JsonConvert.SerializeObject(pdvDado, configJson);
                var ecfDado = new ECFDado{ id = pdv.IdEcf};
                inicioAppMob.ecf = JsonConvert.SerializeObject(ecfDado, configJson);
            }

            // Takes the general-parameters row flagged Padrao; without one, parametrosGerais stays
            // unset.
            var parametroGeral = ObjectContext.ParametrosGerais.FirstOrDefault(it => it.Padrao);
            if (parametroGeral != null)
            {
                 var pgDado = new ParametrosGeraisDado()
                 {
                     id = parametroGeral.IdParametrosGerais,
                     codigoProdutoSequencial = parametroGeral.CodigoProdutoSequencial
                 };
                inicioAppMob.parametrosGerais = JsonConvert.SerializeObject(pgDado, configJson);
            }
            

            // Eager-loads the person record with its legal and natural person details, so the
            // document lookup below needs no further queries.
            var empresa = ObjectContext.Empresas.Include(it => it.IdEmpresaNavigation)
                .Include(it => it.IdEmpresaNavigation.PessoaJuridica)
                .Include(it => it.IdEmpresaNavigation.PessoaFisica).FirstOrDefault();
            if (empresa != null)
            {
                var empresasDado = new EmpresasDado
                {
                    id = empresa.IdEmpresa,
                    barRestaurante = empresa.BarRestaurante,
                    blockTipoBuscaProd = empresa.BlockTipoBuscaProd,
                    buscaProdPadrao = empresa.BuscaProdPadrao,
                    buscaProdPadraoAdm = empresa.BuscaProdAdm,
                    imprimirViaCozinha = empresa.ImprimirViaCozinha,
                    tabelaProdutosPadrao = empresa.TabelaProdutosPadrao,
                    diasVencimentoDav =  empresa.DiasVencimentoDav
                };
                inicioAppMob.empresa = JsonConvert.SerializeObject(empresasDado, configJson);
                if (empresa.IdEmpresaNavigation != null)
                {
                    inicioAppMob.nomeEmpresa = empresa.IdEmpresaNavigation.Nome;
                    // The nickname falls back to an empty string, while the name is copied as is.
                    inicioAppMob.apelidoEmpresa = empresa.IdEmpresaNavigation.Apelido ?? "";

                    // A CNPJ takes precedence; the CPF is used only when there is no legal-person
                    // record.
                    if (empresa.IdEmpresaNavigation.PessoaJuridica != null)
                    {
                        inicioAppMob.docEmpresa =  empresa.IdEmpresaNavigation.PessoaJuridica.Cnpj;
                    }else if (empresa.IdEmpresaNavigation.PessoaFisica != null)
                    {
                        inicioAppMob.docEmpresa =  empresa.IdEmpresaNavigation.PessoaFisica.Cpf;
                    }

                    // Images are looked up with the company id used as a person id; Any ensures
                    // FirstOrDefault finds a row, at the cost of a second query.
                    if (ObjectContext.PessoaImagens.Any(it => it.IdPessoa == empresa.IdEmpresa))
                    {
                        var imgEmp = ObjectContext.PessoaImagens.FirstOrDefault(it => it.IdPessoa == empresa.IdEmpresa);
                        inicioAppMob.imgEmpresa = imgEmp.ImagemPeq;
                    }
                }
            }

            var usuarios = LoginLib.GetListaUsuarios(ObjectContext);
            // A null or empty list leaves usuarios unset rather than serializing an empty array.
            if (usuarios != null && usuarios.Any())
            {
                inicioAppMob.usuarios = JsonConvert.SerializeObject(usuarios, configJson);
            }

            var list = new List<InicioAppMob>();
            list.Add(inicioAppMob);
            return list;
        }
    }
}
