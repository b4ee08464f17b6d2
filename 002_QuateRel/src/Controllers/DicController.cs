/*
 * Serves list endpoints under api/Dic that a client uses to fill lookup lists. Each Get action
 * builds an Entity Framework query on the injected DadosContext, optionally narrows it with the
 * text in valor, and pages it. It then copies each row into a ChaveValorDado, with the row id in
 * idInfo, a code or id string in chave and a display text in valor. The Post actions hand the
 * posted ChaveValorDado to the matching DicLib method along with the same context. The Get actions
 * contain no await, so their query runs synchronously while the foreach enumerates it.
 */
using Microsoft.AspNetCore.Mvc;
using QuateRel.Models;
using DorsaTix.MyModels;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using System.Linq;
using QuateRel.Lib;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class DicController : Controller
    {
        /// <summary>
        /// Set once by dependency injection in the constructor and shared by every action of this
        /// controller instance, including the DicLib calls.
        /// </summary>
        private DadosContext db;
        public DicController(DadosContext _db)
        {
            db = _db;
        }

        /// <summary>
        /// When valor is given, it filters compositions by a numeric pattern number instead of
        /// matching text. Paging uses skip as a page index with a default page size of 500, and no
        /// ordering is applied before Skip/Take.
        /// </summary>
        [HttpGet("GetComposicoes")]
        public async Task<List<ChaveValorDado>> GetComposicoes(string valor, int skip, int take=500)
        {
            var res = new List<ChaveValorDado>();
            var q = db.Composicao.AsQueryable();
            if (!string.IsNullOrEmpty(valor))
            {
                int padrao = 0;
                // If valor is not a number (for example "abc"), TryParse leaves padrao at 0. The
                // filter then returns compositions whose PadraoComposicao is 0 rather than an
                // empty list.
                int.TryParse(valor, out padrao);
                q = q.Where(it => it.PadraoComposicao == padrao);
            }
            // skip counts pages, not rows. With skip=2 and take=500, rows 1000 to 1499 of the
            // query are returned, and take=0 yields an empty list.
            q = q.Skip(skip*take).Take(take).AsNoTracking();
            foreach(var cf in q)
            {
                ChaveValorDado o = new ChaveValorDado();
                o.idInfo = cf.IdComposicao;
                o.chave = cf.Codigo;
                o.valor = cf.Descricao;
                res.Add(o);
            }

            return res;
        }

        [HttpGet("GetProdutos")]
        public async Task<List<ChaveValorDado>> GetProdutos(string valor, int skip, int take=50)
        {
            List<ChaveValorDado> res = new List<ChaveValorDado>();

            // Only products with MateriaPrima false and IdSituacoesProduto 1 are listed. The
            // Include loads the base product, because the code, description and IdPontoVenda used
            // below all come from that navigation.
            var q = db.Produtos.Include(it=>it.IdProdutosBaseNavigation).Where(it=>it.MateriaPrima==false && it.IdSituacoesProduto==1);
            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.IdProdutosBaseNavigation.Descricao.Contains(valor)).OrderBy(it=>it.IdProdutosBaseNavigation.Descricao);


            
            // With the default take of 50, skip=1 returns rows 50 to 99.
            q = q.Skip(skip * take).Take(take).AsNoTracking();
            foreach(var cf in q)
            {
                ChaveValorDado o = new ChaveValorDado();
                o.idInfo = cf.IdProdutos;
                o.chave = cf.IdProdutosBaseNavigation.Codigo;
                o.valor = cf.IdProdutosBaseNavigation.Descricao;
                // Besides key and text, each product item carries the sale price in total and a
                // point-of-sale id in quant. A null IdPontoVenda becomes 0 through
                // GetValueOrDefault.
                o.total = cf.ValorVenda;
                o.quant = cf.IdProdutosBaseNavigation.IdPontoVenda.GetValueOrDefault();
                // PedirComposicao is passed in selUnica and PermiteAlterarPreco in sel, and
                // totVisivel is always true for products.
                o.selUnica = cf.PedirComposicao;
                o.sel = cf.PermiteAlterarPreco;
                o.totVisivel = true;
                res.Add(o);
            }
            

            return res;
        }

        /// <summary>
        /// take has no default, so a request that omits it binds take to 0 and gets every payment
        /// method.
        /// </summary>
        [HttpGet("GetFormaPag")]
        public async Task<List<ChaveValorDado>> GetFormaPag(string valor, int skip, int take)
        {
            List<ChaveValorDado> res = new List<ChaveValorDado>();
            var q = db.FormaPagamento.AsQueryable();

            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.Descricao.Contains(valor)).OrderBy(it=> it.Descricao);

            // Paging and AsNoTracking are applied only when take is positive. With take=0 or a
            // negative value, the whole filtered set is enumerated through a tracked query.
            if(take > 0)
            { 
                q = q.Skip(skip * take).Take(take).AsNoTracking();
            }

            foreach(var cf in q)
            {
                ChaveValorDado o = new ChaveValorDado();
                o.idInfo = cf.IdFormaPagamento;
                // chave holds the numeric id as text, the same value as idInfo.
                o.chave = cf.IdFormaPagamento.ToString();
                o.valor = cf.Descricao;
                res.Add(o);
            }
            return res;
        }

        /// <summary>
        /// Lists people by name with the same rules as GetFormaPag: text filter with ordering, and
        /// paging only when take &gt; 0.
        /// </summary>
        [HttpGet("GetCli")]
        public async Task<List<ChaveValorDado>> GetCli(string valor, int skip, int take)
        {
            List<ChaveValorDado> res = new List<ChaveValorDado>();
            var q = db.Pessoa.AsQueryable();

            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.Nome.Contains(valor)).OrderBy(it=>it.Nome);

            if(take > 0)
            {
                q = q.Skip(skip * take).Take(take).AsNoTracking();
            }

            foreach(var cf in q)
            {
                ChaveValorDado o = new ChaveValorDado();
                o.idInfo = cf.IdPessoa;
                o.chave = cf.IdPessoa.ToString();
                o.valor = cf.Nome;
                res.Add(o);
            }
            return res;

        }

        [HttpGet("GetParc")]
        public async Task<List<ChaveValorDado>> GetParc(string valor, int skip, int take)
        {
            List<ChaveValorDado> res = new List<ChaveValorDado>();
            // Limited to people flagged RecebeMerchan. Otherwise the filtering, ordering and take
            // > 0 paging match GetCli.
            var q = db.Pessoa.Where(it=>it.RecebeMerchan);

            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.Nome.Contains(valor)).OrderBy(it => it.Nome);

            if (take > 0)
            {
                q = q.Skip(skip * take).Take(take).AsNoTracking();
            }

            foreach (var cf in q)
            {
                ChaveValorDado o = new ChaveValorDado();
                o.idInfo = cf.IdPessoa;
                o.chave = cf.IdPessoa.ToString();
                o.valor = cf.Nome;
                res.Add(o);
            }
            return res;

        }


        [HttpGet("GetVend")]
        public async Task<List<ChaveValorDado>> GetVend(string valor, int skip, int take)
        {
            List<ChaveValorDado> res = new List<ChaveValorDado>();
            // Lists employees marked Vendedor whose linked person record has IdSituacao 1. The
            // Include supplies the name used for filtering, ordering and the item text.
            var q = db.Funcionarios.Include(it=>it.IdFuncionariosNavigation).Where(it=>it.Vendedor==true && it.IdFuncionariosNavigation.IdSituacao==1);

            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.IdFuncionariosNavigation.Nome.Contains(valor)).OrderBy(it=>it.IdFuncionariosNavigation.Nome);

            if (take > 0)
            {
                q = q.Skip(skip * take).Take(take).AsNoTracking();
            }

            foreach (var cf in q)
            {
                ChaveValorDado o = new ChaveValorDado();
                o.idInfo = cf.IdFuncionarios;

                // When the person navigation is null, chave and valor stay unset, so the item
                // carries only idInfo.
                if (cf.IdFuncionariosNavigation != null)
                {
                    o.chave = cf.IdFuncionarios.ToString();
                    o.valor = cf.IdFuncionariosNavigation.Nome;
                }
                res.Add(o);
            }
            return res;

        }

        [HttpGet("GetAtendentes")]
        public async Task<List<ChaveValorDado>> GetAtendentes(string valor, int skip, int take)
        {
            List<ChaveValorDado> res = new List<ChaveValorDado>();
            // Same as GetVend but without the Vendedor restriction, so every employee whose person
            // has IdSituacao 1 is included.
            var q = db.Funcionarios.Include(it => it.IdFuncionariosNavigation).Where(it => it.IdFuncionariosNavigation.IdSituacao == 1);

            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.IdFuncionariosNavigation.Nome.Contains(valor)).OrderBy(it => it.IdFuncionariosNavigation.Nome);

            if (take > 0)
            {
                q = q.Skip(skip * take).Take(take).AsNoTracking();
            }

            foreach (var cf in q)
            {
                ChaveValorDado o = new ChaveValorDado();
                o.idInfo = cf.IdFuncionarios;

                if (cf.IdFuncionariosNavigation != null)
                {
                    o.chave = cf.IdFuncionarios.ToString();
                    o.valor = cf.IdFuncionariosNavigation.Nome;
                    // Attendant items also carry the person's CartaoAcesso in img.
                    o.img = cf.IdFuncionariosNavigation.CartaoAcesso;
                }
                res.Add(o);
            }
            return res;

        }

        /// <summary>
        /// skip and take are accepted but never applied here, so every matching supplier is
        /// returned in one list.
        /// </summary>
        [HttpGet("GetForn")]
        public async Task<List<ChaveValorDado>> GetForn(string valor, int skip, int take)
        {
            List<ChaveValorDado> res = new List<ChaveValorDado>();
            IQueryable<Fornecedores> q = db.Fornecedores.Include(it => it.IdFornecedoresNavigation);

            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.IdFornecedoresNavigation.Nome.Contains(valor)).OrderBy(it=>it.IdFornecedoresNavigation.Nome);



            foreach (var cf in q.AsNoTracking())
            {
                ChaveValorDado o = new ChaveValorDado();
                o.idInfo = cf.IdFornecedores;
                if (cf.IdFornecedoresNavigation != null)
                {
                    o.chave = cf.IdFornecedores.ToString();
                    o.valor = cf.IdFornecedoresNavigation.Nome;
                    // selUnica carries the supplier's Padrao flag.
                    o.selUnica = cf.Padrao;
                }
                res.Add(o);
            }
            return res;
        }

        /// <summary>
        /// Matches valor against either the NCM code or its description. Results are ordered by
        /// description only when filtered.
        /// </summary>
        [HttpGet("GetNCM")]
        public async Task<List<ChaveValorDado>> GetNCM(string valor, int skip, int take=50)
        {
            List<ChaveValorDado> res = new List<ChaveValorDado>();
            var q = db.Ncm.AsQueryable();

            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.CodigoNcm.Contains(valor) || it.Descricao.Contains(valor)).OrderBy(it => it.Descricao);

            q = q.Skip(skip * take).Take(take).AsNoTracking();
            foreach (var cf in q)
            {
                ChaveValorDado o = new ChaveValorDado();
                // idInfo is left unset; the NCM code itself is the key in chave.
                o.chave = cf.CodigoNcm;
                o.valor = cf.Descricao;
                res.Add(o);
            }
            return res;

        }

        /// <summary>
        /// Departments, manufacturers, brands, models, colours and sizes below all follow one
        /// pattern. Each has an optional Descricao filter with ordering, always-applied paging with
        /// take defaulting to 50, and the id copied into both idInfo and chave.
        /// </summary>
        [HttpGet("GetDept")]
        public async Task<List<ChaveValorDado>> GetDept(string valor, int skip, int take=50)
        {
            List<ChaveValorDado> res = new List<ChaveValorDado>();
            var q = db.Departamentos.AsQueryable();

            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.Descricao.Contains(valor)).OrderBy(it=>it.Descricao);

            // Unlike the take > 0 guard used for clients and payment methods, paging here always
            // runs, so take=0 returns nothing.
            q = q.Skip(skip * take).Take(take).AsNoTracking();
            foreach (var cf in q)
            {
                ChaveValorDado o = new ChaveValorDado();
                o.idInfo = cf.IdDepartamentos;
                o.chave = cf.IdDepartamentos.ToString();
                o.valor = cf.Descricao;
                res.Add(o);
            }
            return res;

        }

        [HttpGet("GetFab")]
        public async Task<List<ChaveValorDado>> GetFab(string valor, int skip, int take = 50)
        {
            List<ChaveValorDado> res = new List<ChaveValorDado>();
            var q = db.Fabricantes.AsQueryable();

            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.Descricao.Contains(valor)).OrderBy(it=>it.Descricao);

            // skip=3 with the default take 50 returns manufacturers 150 to 199.
            q = q.Skip(skip * take).Take(take).AsNoTracking();
            foreach (var cf in q)
            {
                ChaveValorDado o = new ChaveValorDado();
                o.idInfo = cf.IdFabricantes;
                o.chave = cf.IdFabricantes.ToString();
                o.valor = cf.Descricao;
                res.Add(o);
            }
            return res;

        }

        [HttpGet("GetMarcas")]
        public async Task<List<ChaveValorDado>> GetMarcas(string valor, int skip, int take = 50)
        {
            List<ChaveValorDado> res = new List<ChaveValorDado>();
            var q = db.Marcas.AsQueryable();

            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.Descricao.Contains(valor)).OrderBy(it=>it.Descricao);

            // Same page arithmetic as the other dictionary lists: rows skip*take to
            // skip*take+take-1.
            q = q.Skip(skip * take).Take(take).AsNoTracking();
            foreach (var cf in q)
            {
                ChaveValorDado o = new ChaveValorDado();
                o.idInfo = cf.IdMarcas;
                o.chave = cf.IdMarcas.ToString();
                o.valor = cf.Descricao;
                res.Add(o);
            }
            return res;
        }


        [HttpGet("GetModelos")]
        public async Task<List<ChaveValorDado>> GetModelos(string valor, int skip, int take = 50)
        {
            List<ChaveValorDado> res = new List<ChaveValorDado>();
            var q = db.Modelos.AsQueryable();

            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.Descricao.Contains(valor)).OrderBy(it=>it.Descricao);

            // No ordering without a filter, so consecutive pages of an unfiltered request rely on
            // database order.
            q = q.Skip(skip * take).Take(take).AsNoTracking();
            foreach (var cf in q)
            {
                ChaveValorDado o = new ChaveValorDado();
                o.idInfo = cf.IdModelos;
                o.chave = cf.IdModelos.ToString();
                o.valor = cf.Descricao;
                res.Add(o);
            }
            return res;
        }


        [HttpGet("GetCores")]
        public async Task<List<ChaveValorDado>> GetCores(string valor, int skip, int take = 50)
        {
            List<ChaveValorDado> res = new List<ChaveValorDado>();
            var q = db.Cores.AsQueryable();

            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.Descricao.Contains(valor)).OrderBy(it=>it.Descricao);

            // AsNoTracking is applied because the rows are only read and copied into new
            // ChaveValorDado objects.
            q = q.Skip(skip * take).Take(take).AsNoTracking();
            foreach (var cf in q)
            {
                ChaveValorDado o = new ChaveValorDado();
                o.idInfo = cf.IdCores;
                o.chave = cf.IdCores.ToString();
                o.valor = cf.Descricao;
                res.Add(o);
            }
            return res;
        }


        [HttpGet("GetTamanhos")]
        public async Task<List<ChaveValorDado>> GetTamanhos(string valor, int skip, int take = 50)
        {
            List<ChaveValorDado> res = new List<ChaveValorDado>();
            var q = db.Tamanhos.AsQueryable();

            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.Descricao.Contains(valor)).OrderBy(it=>it.Descricao);

            // An empty valor skips both the filter and OrderBy, and the page is taken from the raw
            // table order.
            q = q.Skip(skip * take).Take(take).AsNoTracking();
            foreach (var cf in q)
            {
                ChaveValorDado o = new ChaveValorDado();
                o.idInfo = cf.IdTamanhos;
                o.chave = cf.IdTamanhos.ToString();
                o.valor = cf.Descricao;
                res.Add(o);
            }
            return res;
        }


        /// <summary>
        /// Persistence is done by DicLib.PostTamanho. A non-null ErroValidacaoDado means it
        /// reported a validation error. Both outcomes return HTTP 200, so the client must tell them
        /// apart by the body: the error object, or the posted ficha.
        /// </summary>
        [HttpPost("PostTamanho")]
        public async Task<IActionResult> PostTamanho([FromBody]ChaveValorDado ficha)
        {
            // The same ficha instance passed to DicLib is what gets returned when there is no
            // error.
            ErroValidacaoDado resVal = await DicLib.PostTamanho(ficha, db);
            if (resVal != null)
                return Ok(resVal);
            else
                return Ok(ficha);
        }

        [HttpPost("PostCor")]
        public async Task<IActionResult> PostCor([FromBody]ChaveValorDado ficha)
        {
            // Same contract as PostTamanho: 200 with either the validation error or the ficha,
            // with the work done in DicLib.PostCor.
            ErroValidacaoDado resVal = await DicLib.PostCor(ficha, db);
            if (resVal != null)
                return Ok(resVal);
            else
                return Ok(ficha);
        }

        [HttpPost("PostMarca")]
        public async Task<IActionResult> PostMarca([FromBody]ChaveValorDado ficha)
        {
            // Delegates to DicLib.PostMarca and answers 200 with the error object or the ficha.
            ErroValidacaoDado resVal = await DicLib.PostMarca(ficha, db);
            if (resVal != null)
                return Ok(resVal);
            else
                return Ok(ficha);
        }

        [HttpPost("PostModelo")]
        public async Task<IActionResult> PostModelo([FromBody]ChaveValorDado ficha)
        {
            // Delegates to DicLib.PostModelo with the same error-or-ficha response.
            ErroValidacaoDado resVal = await DicLib.PostModelo(ficha, db);
            if (resVal != null)
                return Ok(resVal);
            else
                return Ok(ficha);
        }

        [HttpPost("PostFabricante")]
        public async Task<IActionResult> PostFabricante([FromBody]ChaveValorDado ficha)
        {
            // Delegates to DicLib.PostFabricante with the same error-or-ficha response.
            ErroValidacaoDado resVal = await DicLib.PostFabricante(ficha, db);
            if (resVal != null)
                return Ok(resVal);
            else
                return Ok(ficha);
        }

        [HttpPost("PostDept")]
        public async Task<IActionResult> PostDept([FromBody]ChaveValorDado ficha)
        {
            // Delegates to DicLib.PostDept with the same error-or-ficha response.
            ErroValidacaoDado resVal = await DicLib.PostDept(ficha, db);
            if (resVal != null)
                return Ok(resVal);
            else
                return Ok(ficha);
        }


        [HttpGet("GetTipoMovimentos")]
        public async Task<List<ChaveValorDado>> GetTipoMovimentos(string valor, int skip, int take=50)
        {
            // Only movement types with InteragirDuplicataRecebimento false and IdTipoContaCliente
            // 0 are listed. Paging always applies, with take defaulting to 50.
            var q = db.TipoMovimento.Where(it => it.InteragirDuplicataRecebimento == false && it.IdTipoContaCliente==0);
            if (!string.IsNullOrEmpty(valor))
                q = q.Where(it => it.Descricao.Contains(valor)).OrderBy(it => it.Descricao);

            q = q.Skip(skip * take).Take(take).AsNoTracking();

            List<ChaveValorDado> res = new List<ChaveValorDado>();
            foreach(var cf in q)
            {
                // Each movement type is labelled by its Suprimento flag. True gives chave
                // "SUPRIMENTO" and false gives "SANGRIA", so every row lands in one of the two
                // groups. The branches differ only in that string.
                if(cf.Suprimento)
                {
                    ChaveValorDado o = new ChaveValorDado();
                    o.idInfo = cf.IdTipoMovimento;
                    o.chave = "SUPRIMENTO";
                    o.valor = cf.Descricao;
                    res.Add(o);
                }
                else
                {
                    ChaveValorDado o = new ChaveValorDado();
                    o.idInfo = cf.IdTipoMovimento;
                    o.chave = "SANGRIA";
                    o.valor = cf.Descricao;
                    res.Add(o);
                }
            }
            return res;

        }
    }
}
