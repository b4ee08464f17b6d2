/*
 * Serves HTTP endpoints under api/CadCli for listing people, checking a data value, logging in,
 * changing a password, and reading, saving and deleting a person's general record and addresses.
 * Each action works through the injected DadosContext, either querying it directly or passing it
 * to the CadPessoaLib and CadCliLib helpers. Validation failures come back with HTTP 200 as an
 * ErroValidacaoDado whose titulo is "v" and whose erros holds the message. Caught exceptions come
 * back as titulo "e" with the exception attached. Success returns true or the saved object, so
 * clients must inspect the body rather than the status code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.EntityFrameworkCore;

using DorsaTix.MyModels;
using DorsaTix.MyModels.CadCli;
using QuateRel.Lib;
using QuateRel.Models;

namespace QuateRel.Controllers
{
    /// <summary>
    /// Each action's template is appended to this prefix, so GetPessoas answers at GET
    /// api/CadCli/GetPessoas.
    /// </summary>
    [Route("api/[controller]")]
    public class CadCliController : Controller
    {
        /// <summary>
        /// Context supplied by dependency injection; every action reads and saves through this one
        /// instance.
        /// </summary>
        DadosContext db;

        public CadCliController(DadosContext _db)
        {
            db = _db;
        }


        /// <summary>
        /// Lists people in one situation, optionally filtered by name, and pages the rows. situacao
        /// 0 is treated as 1. skip is a page index, not a row count: skip=2, take=50 skips 100 rows
        /// and returns rows 101 to 150.
        /// </summary>
        [HttpGet("GetPessoas")]
        public ListaModelBase GetPessoas(int situacao, string valor, int orderby, int skip, int take = 50)
        {
            if (situacao == 0) situacao = 1;

            var query = db.Pessoa.Include(it => it.IdSituacaoNavigation).Where(it => it.IdSituacao == situacao);
            // Lower-casing both sides makes the match case-insensitive, so valor "ana" matches
            // "MARIANA".
            if (!string.IsNullOrEmpty(valor)) query = query.Where(it => it.Nome.ToLower().Contains(valor.ToLower()));

            // When orderby is neither 0 nor 1, no ordering, Skip or Take is applied, so every
            // matching row is loaded.
            if (orderby == 0) query = query.OrderBy(it => it.Nome).Skip(skip * take).Take(take);
            else if (orderby == 1) query = query.OrderByDescending(it => it.Nome).Skip(skip * take).Take(take);

            // ToList runs the query here; the helper receives materialised rows plus the context
            // for any further lookups.
            return CadPessoaLib.GetPessoas(query.ToList(), db);
        }


        /// <summary>
        /// Only verificacao 1 or 2 calls the helper. Any other value leaves result empty and
        /// answers true without checking dado.
        /// </summary>
        [HttpGet("VerificarDado")]
        public ActionResult VerificarDado(int verificacao, string dado)
        {
            string result = "";
            if (verificacao == 1) result = CadCliLib.VerificarDado(1, dado, db, 0);
            else if (verificacao == 2) result = CadCliLib.VerificarDado(2, dado, db, 0);

            // A null or empty message from the helper means the value passed.
            if (!string.IsNullOrEmpty(result))
            {
                ErroValidacaoDado resposta = new ErroValidacaoDado();
                resposta.titulo = "v";
                resposta.erros = result;
                return Ok(resposta);
            }
            else return Ok(true);
        }


        /// <summary>
        /// A null result from the helper makes the action echo the posted ficha back unchanged.
        /// </summary>
        [HttpPost("PostCadCliGeral")]
        public async Task<IActionResult> PostCadCliGeral([FromBody]CadCliGeral ficha)
        {
            var result = await CadCliLib.PostCadCliGeral(ficha, db);
            if (result != null) return Ok(result);
            else return Ok(ficha);
        }


        /// <summary>
        /// Looks the person up by access user name or access card, then by CPF, then by CNPJ, each
        /// step running only if the one before found nothing. It then checks or sets the password.
        /// </summary>
        [HttpPost("Login")]
        public async Task<IActionResult> Login([FromBody]UsuarioLoginDado usuario)
        {
            if (string.IsNullOrEmpty(usuario.usuario) || string.IsNullOrEmpty(usuario.senha))
            {
                ErroValidacaoDado erro = new ErroValidacaoDado();
                erro.titulo = "v";
                erro.erros = "Informe um usuário e senha";
                return Ok(erro);
            }

            // One input is compared against two columns. A person with no card can only match
            // through UsuarioAcesso.
            Pessoa per = await db.Pessoa.FirstOrDefaultAsync(it => it.UsuarioAcesso == usuario.usuario || (it.CartaoAcesso != null && it.CartaoAcesso != "" && it.CartaoAcesso == usuario.usuario));

            if (per == null)
            {
                long doc = 0;
                // Input that is not a number, or parses to 0, stops the search here with "Usuário
                // não cadastrado".
                long.TryParse(usuario.usuario, out doc);
                if (doc == 0)
                {
                    ErroValidacaoDado erro = new ErroValidacaoDado();
                    erro.titulo = "v";
                    erro.erros = "Usuário não cadastrado";
                    return Ok(erro);
                }

                // The numeric input is tried as a CPF. For example, "12345678901" parses to
                // 12345678901 and is compared with PessoaFisica.Cpf.
                per = await db.Pessoa.Include(it => it.PessoaFisica).FirstOrDefaultAsync(it => it.PessoaFisica.Cpf == doc);
            }

            // Reached only when the CPF lookup also failed. The same number is then tried as a
            // CNPJ.
            if (per == null)
            {
                long doc = 0;
                long.TryParse(usuario.usuario, out doc);
                if (doc == 0)
                {
                    ErroValidacaoDado erro = new ErroValidacaoDado();
                    erro.titulo = "v";
                    erro.erros = "Usuário não cadastrado";
                    return Ok(erro);
                }

                per = await db.Pessoa.Include(it => it.PessoaJuridica).FirstOrDefaultAsync(it => it.PessoaJuridica.Cnpj == doc);
            }

            // Unknown users and wrong passwords get the same message.
            if (per == null)
            {
                ErroValidacaoDado erro = new ErroValidacaoDado();
                erro.titulo = "v";
                erro.erros = "Usuário ou senha inválidos";
                return Ok(erro);
            }

            // When no password is stored yet, the one supplied is saved and the login succeeds, so
            // the first login sets the password.
            if (string.IsNullOrEmpty(per.SenhaAcesso))
            {
                per.SenhaAcesso = usuario.senha;
                db.SaveChanges();
            }
            else if (per.SenhaAcesso != usuario.senha)
            {
                ErroValidacaoDado erro = new ErroValidacaoDado();
                erro.titulo = "v";
                erro.erros = "Usuário ou senha inválidos";
                return Ok(erro);
            }


            // The response is the request object itself, filled in with the person's id, name and
            // card. Any other fields it arrived with are returned as sent.
            usuario.idPessoa = per.IdPessoa;
            usuario.nome = per.Nome;
            usuario.cartaoAcesso = per.CartaoAcesso;
            return Ok(usuario);
        }


        /// <summary>
        /// The checks run in this order: all three fields present, new password equal to its
        /// confirmation, person exists, current password matches. The first check that fails
        /// decides the message.
        /// </summary>
        [HttpPost("AlterarSenha")]
        public async Task<IActionResult> AlterarSenha([FromBody]AlterarSenhaDado alterarSenha)
        {
            if (string.IsNullOrEmpty(alterarSenha.senhaAtual) || string.IsNullOrEmpty(alterarSenha.novaSenha) || string.IsNullOrEmpty(alterarSenha.confirmaSenha))
            {
                ErroValidacaoDado erro = new ErroValidacaoDado();
                erro.titulo = "v";
                erro.erros = "Informe a senha atual, nova senha e confirmação de senha";
                return Ok(erro);
            }

            if (alterarSenha.novaSenha != alterarSenha.confirmaSenha)
            {
                ErroValidacaoDado erro = new ErroValidacaoDado();
                erro.titulo = "v";
                erro.erros = "Nova senha e confirmação de senha precisam ser iguais";
                return Ok(erro);
            }


            Pessoa per = null;
            // The existence check runs before the password lookup. An unknown or zero id therefore
            // gets its own message instead of "Senha atual não confere".
            if (alterarSenha.idPessoa == 0 || !(db.Pessoa.Any(it => it.IdPessoa == alterarSenha.idPessoa)))
            {
                ErroValidacaoDado erro = new ErroValidacaoDado();
                erro.titulo = "v";
                erro.erros = "Usuário inválido! Id: " + alterarSenha.idPessoa;
                return Ok(erro);
            }

            // Because the person is known to exist, a null here can only mean the current password
            // did not match.
            per = db.Pessoa.FirstOrDefault(it => it.IdPessoa == alterarSenha.idPessoa
                        && it.SenhaAcesso == alterarSenha.senhaAtual);
            if (per == null)
            {
                ErroValidacaoDado erro = new ErroValidacaoDado();
                erro.titulo = "v";
                erro.erros = "Senha atual não confere";
                return Ok(erro);
            }

            // A failed save is returned as titulo "e" rather than thrown.
            try
            {
                per.SenhaAcesso = alterarSenha.novaSenha;
                await db.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                ErroValidacaoDado dado = new ErroValidacaoDado();
                dado.titulo = "e";
                dado.exception = ex;
                return Ok(dado);
            }


            return Ok(true);
        }


        #region Cadastro Cliente DADOS GERAIS

        /// <summary>
        /// An unknown id returns an empty CadCliGeral rather than null or an error status. The
        /// email field is filled from UsuarioAcesso. PessoaFisica is checked first, so if both a
        /// physical and a legal record exist, the CPF is reported.
        /// </summary>
        [HttpGet("GetCadCli")]
        public CadCliGeral GetCadCli(int id)
        {
            Pessoa doPessoa = db.Pessoa
                .Include(it => it.PessoaFisica)
                .Include(it => it.PessoaJuridica)
                .FirstOrDefault(it => it.IdPessoa == id);

            CadCliGeral ficha = new CadCliGeral();
            if (doPessoa != null)
            {
                ficha = new CadCliGeral();
                ficha.idPessoa = doPessoa.IdPessoa;
                ficha.nome = doPessoa.Nome;
                ficha.email = doPessoa.UsuarioAcesso;
                ficha.telefone = doPessoa.Telefone;
                ficha.celular = doPessoa.Celular;

                if (doPessoa.PessoaFisica != null)
                {
                    ficha.docPessoa = doPessoa.PessoaFisica.Cpf;
                    ficha.tipoPessoa = "PESSOA FÍSICA";
                }
                else if (doPessoa.PessoaJuridica != null)
                {
                    ficha.docPessoa = doPessoa.PessoaJuridica.Cnpj;
                    ficha.tipoPessoa = "PESSOA JURÍDICA";
                    ficha.pessoaJuridica = true;
                }
            }

            return ficha;
        }

        #endregion


        #region Cadastro Cliente ENDEREÇO

        /// <summary>
        /// Builds the address list from two sources: the address columns on the Pessoa row, marked
        /// principal with no idEndereco, followed by each row of Enderecos. An unknown id yields an
        /// empty list. Each address with a municipality code costs one extra Municipios query.
        /// </summary>
        [HttpGet("GetEnds")]
        public List<CadCliEnd> GetEnds(int id)
        {
            Pessoa p = db.Pessoa.Include(it => it.Enderecos).FirstOrDefault(it => it.IdPessoa == id);

            var arr = new List<CadCliEnd>();

            // The main address is listed only when Logradouro is set, so clearing Logradouro hides
            // it.
            if (p != null && !string.IsNullOrEmpty(p.Logradouro))
            {
                CadCliEnd t = new CadCliEnd
                {
                    logradouro = p.Logradouro,
                    complemento = p.Complemento,
                    numero = p.Numero,
                    pontoReferencia = p.PontoReferencia,
                    bairro = p.Bairro,
                    cep = p.Cep,
                    uf = p.CodigoUf,
                    idPessoa = p.IdPessoa,
                    principal = true
                };

                // cidade and codigoMunicipio are filled only when the code matches a Municipios
                // row; otherwise both stay unset.
                if (!string.IsNullOrEmpty(p.CodigoMunicipio))
                {
                    Municipios mun = db.Municipios.FirstOrDefault(it => it.CodigoMunicipio == p.CodigoMunicipio);
                    if (mun != null)
                    {
                        t.codigoMunicipio = mun.CodigoMunicipio;
                        t.cidade = mun.Nome;
                    }
                }
                arr.Add(t);
            }

            if (p != null && p.Enderecos != null && p.Enderecos.Any())
                foreach (var item in p.Enderecos)
                {
                    CadCliEnd t = new CadCliEnd
                    {
                        logradouro = item.Logradouro,
                        complemento = item.Complemento,
                        numero = item.Numero,
                        pontoReferencia = item.PontoReferencia,
                        bairro = item.Bairro,
                        cep = item.Cep,
                        uf = item.CodigoUf,
                        idPessoa = item.IdPessoa,
                        idEndereco = item.IdEnderecos
                    };
                    if (!string.IsNullOrEmpty(item.CodigoMunicipio))
                    {
                        Municipios mun = db.Municipios.FirstOrDefault(it => it.CodigoMunicipio == item.CodigoMunicipio);
                        if (mun != null)
                        {
                            t.codigoMunicipio = mun.CodigoMunicipio;
                            t.cidade = mun.Nome;
                        }
                    }
                    arr.Add(t);
                }

            return arr;
        }


        /// <summary>
        /// Same pattern as PostCadCliGeral: a null result from the helper echoes the posted address
        /// back.
        /// </summary>
        [HttpPost("PostCadCliEnd")]
        public async Task<IActionResult> PostCadCliEnd([FromBody]CadCliEnd end)
        {
            var result = await CadCliLib.PostCadCliEnd(end, db);
            if (result != null) return Ok(result);
            else return Ok(end);
        }
        
        
        /// <summary>
        /// idEnd 0 refers to the main address stored on the Pessoa row, matching the entry GetEnds
        /// marks principal with no idEndereco. Any other value deletes that row from Enderecos.
        /// </summary>
        [HttpDelete("DelCadCliEnd")]
        public async Task<IActionResult> DelCadCliEnd(int idPessoa, int idEnd)
        {
            try
            {
                if (idEnd == 0)
                {
                    var ped = db.Pessoa.FirstOrDefault(it => it.IdPessoa == idPessoa);
                    if (ped == null)
                    {
                        ErroValidacaoDado erro = new ErroValidacaoDado();
                        erro.titulo = "v";
                        erro.erros = "PESSOA NÃO LOCALIZADA. ID: " + idPessoa;
                        return Ok(erro);
                    }

                    // Only street, number, complement, reference point and district are cleared;
                    // CEP, state and municipality codes keep their values. Because Logradouro
                    // becomes null, GetEnds stops listing this address.
                    ped.Logradouro = null;
                    ped.Numero = null;
                    ped.Complemento = null;
                    ped.PontoReferencia = null;
                    ped.Bairro = null;
                }
                else
                {
                    Enderecos end = db.Enderecos.FirstOrDefault(it => it.IdEnderecos == idEnd);
                    if (end == null)
                    {
                        ErroValidacaoDado erro = new ErroValidacaoDado();
                        erro.titulo = "v";
                        erro.erros = "ENDEREÇO NÃO LOCALIZADA. ID: " + idEnd;
                        return Ok(erro);
                    }

                    // Remove only marks the row. The delete happens at the SaveChanges below.
                    db.Remove(end);
                }

                // One save covers both branches, and any exception it throws is returned as titulo
                // "e".
                db.SaveChanges();
            }
            catch (Exception e)
            {
                ErroValidacaoDado dado = new ErroValidacaoDado();
                dado.titulo = "e";
                dado.exception = e;
                return Ok(dado);
            }


            return Ok(true);
        }

        #endregion
    }
}
