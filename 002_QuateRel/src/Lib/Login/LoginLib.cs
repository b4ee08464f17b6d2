/*
 * Builds login records for people who have an access password. GetListaUsuarios selects every
 * Pessoa whose SenhaAcesso is neither null nor empty and passes each one to GetUsuario. GetUsuario
 * copies the identity and credential fields, then loads the person's profiles and permissions
 * through separate queries on the same DadosContext.
 */
using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels;
using DorsaTix.MyModels.CadCli;
using DorsaTix.MyModels.Permissoes;
using QuateRel.Models;
using System.Collections.Generic;
using System.Linq;

namespace QuateRel.Lib.Login
{
    public class LoginLib
    {
        public static List<UsuarioLoginDado> GetListaUsuarios(DadosContext db)
        {
            List<UsuarioLoginDado> listaUsuarios = new List<UsuarioLoginDado>();

            // Filtering in the query keeps people without a password out of the result, so a table
            // with no qualifying rows returns an empty list rather than null.
            IQueryable<Pessoa> query = db.Pessoa.Where(it => it.SenhaAcesso != null && it.SenhaAcesso != "");
            if(query != null && query.Any())
            {
                foreach(Pessoa p in query.ToList())
                {
                    // Each call runs its own profile and permission queries, so the number of
                    // database round trips grows with the number of users.
                    UsuarioLoginDado l = GetUsuario(p, db);
                    listaUsuarios.Add(l);
                }
            }

            return listaUsuarios;
        }

        public static UsuarioLoginDado GetUsuario(Pessoa p, DadosContext db)
        {
            UsuarioLoginDado l = new UsuarioLoginDado();
            l.idPessoa = p.IdPessoa;
            l.nome = p.Nome;
            l.cartaoAcesso = p.CartaoAcesso;
            l.senha = p.SenhaAcesso;
            l.usuario = p.UsuarioAcesso;
            l.percentualDesconto = 10;

            IQueryable<PessoaPerfil> perfil = db.PessoaPerfil.Include(it => it.IdPerfilNavigation).Where(it => it.IdPessoa == p.IdPessoa);
            // perfis is assigned only when at least one profile row exists; with none, it keeps
            // whatever default the object already holds.
            if(perfil.Any())
            {
                l.perfis = new List<ChaveValorDado>();
                foreach(PessoaPerfil perF in perfil)
                {
                    l.perfis.Add(new ChaveValorDado()
                    {
                        idInfo = perF.IdPerfil,
                        chave = perF.IdPerfil.ToString(),
                        valor = perF.IdPerfilNavigation.Descricao,
                        corFonte = perF.IdPerfilNavigation.CorFonte,
                    });
                }
            }

            IQueryable<PessoaPermissoes> permissoes = db.PessoaPermissoes.Include(it => it.IdPermissoesNavigation).Where(it => it.IdPessoa == p.IdPessoa);
            // Permissions follow the same rule as profiles: permissoes is left untouched when the
            // person has none.
            if(permissoes.Any())
            {
                l.permissoes = new List<PermissaoDado>();
                foreach(PessoaPermissoes perP in permissoes)
                {
                    l.permissoes.Add(new PermissaoDado()
                    {
                        id = perP.IdPermissoes,
                        idModulo = (int)perP.IdPermissoesNavigation.IdModulo,
                        posicao = perP.IdPermissoesNavigation.Posicao,
                    });

                }
            }

            return l;
        }
    }
}
