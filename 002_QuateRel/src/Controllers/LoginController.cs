/*
 * Handles sign-in and two lookups for the front end. Login looks up the account by access user
 * name or card, then by CPF, then by CNPJ. It checks the password and passes the account to
 * LoginLib to build the returned user data. Failures come back as HTTP 200 with an
 * ErroValidacaoDado whose titulo is "v", so the client tells success from failure by the body, not
 * the status code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels;
using QuateRel.Models;
using DorsaTix.MyModels.CadCli;
using QuateRel.Lib.Helpers;
using QuateRel.Lib.Login;
using DorsaTix.MyModels.Permissoes;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class LoginController : Controller
    {
		private readonly DadosContext db;
        public LoginController(DadosContext _db)
        {
            db = _db;
        }

		[HttpPost("Login")]
		public async Task<IActionResult> Login([FromBody] UsuarioLoginDado usuario)
		{
			if (String.IsNullOrEmpty(usuario.usuario) || String.IsNullOrEmpty(usuario.senha))
			{
				ErroValidacaoDado val = new ErroValidacaoDado();
				val.titulo = "v";
				val.erros = "Informe um usuário e senha";
				return Ok(val);
			}
			// The card comparison only counts when the stored card is non-empty, so accounts
			// without a card can match only by UsuarioAcesso.
			var user = await this.db.Pessoa.FirstOrDefaultAsync(it => it.UsuarioAcesso == usuario.usuario || 
			                                                     (it.CartaoAcesso != null && it.CartaoAcesso != "" && it.CartaoAcesso == usuario.usuario));
			if (user == null)
			{
				/// Não encontrado pelo usuario  => Fisica
				long doc=0;
				// A login that is not numeric cannot be a CPF or CNPJ, so it fails here without
				// further queries.
				if (!long.TryParse(usuario.usuario, out doc)) 
				{
					ErroValidacaoDado val = new ErroValidacaoDado();
					val.titulo = "v";
					val.erros = "Usuário não cadastrado";
					return Ok(val);
				}
				user = await this.db.Pessoa.Include(it => it.PessoaFisica).FirstOrDefaultAsync(it => it.PessoaFisica.Cpf == doc);
			}
			if (user == null)
			{
				/// Não encontrado pelo usuario  => Juridica
				long doc=0;
				if (!long.TryParse(usuario.usuario, out doc)) 
				{
					ErroValidacaoDado val = new ErroValidacaoDado();
					val.titulo = "v";
					val.erros = "Usuário não cadastrado";
					return Ok(val);
				}
				// This is reached only after a numeric login matched no CPF, and the same number
				// is then tried as a CNPJ.
				user = await this.db.Pessoa.Include(it => it.PessoaJuridica).FirstOrDefaultAsync(it => it.PessoaJuridica.Cnpj == doc);
			}
			if (user == null)
			{
				ErroValidacaoDado val = new ErroValidacaoDado();
				val.titulo = "v";
				val.erros = "Usuário ou senha inválidos";
				return Ok(val);
			}
			// An account with no stored password takes the submitted one, which is saved at once,
			// and the login proceeds as a success.
			if (string.IsNullOrEmpty(user.SenhaAcesso)) {
				
				// ACertar Senha Zerada
				user.SenhaAcesso = usuario.senha;
				this.db.SaveChanges ();

			} else if (user.SenhaAcesso != usuario.senha) {

				ErroValidacaoDado val = new ErroValidacaoDado();
				val.titulo = "v";
				val.erros = "Usuário ou senha inválidos";
				return Ok(val);
			}
			// The response is the UsuarioLoginDado that LoginLib builds from the found account,
			// not the object that was submitted.
			usuario = LoginLib.GetUsuario (user, db);
			return Ok (usuario);
		}


		[HttpGet("GetListaUsuarios")]
		public async Task<List<DorsaTix.MyModels.CadCli.UsuarioLoginDado>> GetUsuariosLogin(string valor, int skip, int take = 50)
		{
			return LoginLib.GetListaUsuarios (db);
		}
        
		[HttpGet("GetPermissoes")]
		public async Task<List<DorsaTix.MyModels.Permissoes.PermissaoDado>> GetPermissoes(string valor, int skip, int take = 500)
        {
            var listaPermissao = new List<DorsaTix.MyModels.Permissoes.PermissaoDado>();

            IQueryable<QuateRel.Models.Permissoes> query = db.Permissoes;
            // skip is a page index: skip 1 with the default take of 500 reads rows 500 to 999. No
            // ordering is set, so page contents follow whatever order the database returns.
            query = query.Skip(skip * take).Take(take);

            // Enumerating the query runs it, and each row is mapped to a PermissaoDado.
            foreach (var item in query)
            {
                var it = new DorsaTix.MyModels.Permissoes.PermissaoDado()
                {
                    id = item.IdPermissoes,
                    descricao = item.Descricao,
                    msgUsuario = item.MensagemUsuario,
                    idModulo = (int)item.IdModulo,
                    posicao = item.Posicao
                };

                listaPermissao.Add(it);
            }

            return listaPermissao;
        }
    }
}
