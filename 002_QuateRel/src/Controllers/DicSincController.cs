/*
 * Serves paged lists of products and people whose last-update date is empty or later than a sync
 * date, so a client can pull what changed since its previous sync. Each endpoint adjusts the
 * client's date with UtilDatasCliServ.GetDataTolerancia, filters on DataUltUpdate, sorts, and
 * slices one page using skip as a page index. Full products are mapped to ProdutosLocal; the
 * lighter endpoints map to ChaveValorDado key/value rows.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using DorsaTix.Helpers;
using DorsaTix.MyModels;
using DorsaTix.MyModels.ProdPesLocal;
using QuateRel.Lib;
using QuateRel.Lib.ProdPesLocal;
using QuateRel.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class DicSincController : Controller
    {
        QuateRel.Models.DadosContext db;

        public DicSincController(DadosContext _db)
        {
            db = _db;
        }

        [HttpGet("GetProdCompletoSinc")]
        public async Task<List<ProdutosLocal>> GetProdCompletoSinc(DateTime data, DateTime dataAgoraRef, int skip, int take)
        {
            // The client's sync date is recomputed from itself and the client's reported current
            // time, and the result becomes the lower bound for DataUltUpdate.
            data = UtilDatasCliServ.GetDataTolerancia(data, dataAgoraRef);

            List<ProdutosLocal> retorno = new List<ProdutosLocal>();

            // Rows with a null DataUltUpdate always pass the filter. Sorting by the base
            // description gives a fixed order, so successive pages neither repeat nor skip rows.
            var queryIt = from it in db.Produtos
                                     .Include(it => it.IdProdutosBaseNavigation)
                                     .Include(it => it.ProdutosIcms)
                          where it.DataUltUpdate == null || it.DataUltUpdate > data
                          orderby it.IdProdutosBaseNavigation.Descricao
                          select it;

            // skip counts pages, not rows: skip=2 with take=50 skips 100 rows and returns rows 100
            // to 149. The query runs when this loop starts enumerating it.
            foreach (var it in queryIt.Skip(skip * take).Take(take))
            {
                // The mapping reads the base product and ICMS navigations, which the Include calls
                // load together with each row.
                ProdutosLocal itemSinc = ProdPesLocalLib.GetProdutosLocalByProduto(it);

                retorno.Add(itemSinc);
            }

            return retorno;
        }

        [HttpGet("GetProdutosSinc")]
        public async Task<List<ChaveValorDado>> GetProdutosSinc(DateTime data, DateTime dataAgoraRef, int skip, int take)
        {
            data = UtilDatasCliServ.GetDataTolerancia(data, dataAgoraRef);

            List<ChaveValorDado> retorno = new List<ChaveValorDado>();

            var queryIt = from it in db.Produtos
                                     .Include(it => it.IdProdutosBaseNavigation)
                                     .Include(it => it.ProdutosIcms)
                          where it.DataUltUpdate == null || it.DataUltUpdate > data
                          orderby it.IdProdutosBaseNavigation.Descricao
                          select it;

            foreach (var it in queryIt.Skip(skip * take).Take(take))
            {
                // Only the base code, the description and the sale price are sent, with the total
                // marked visible.
                ChaveValorDado itemSinc = new ChaveValorDado
                {
                    idInfo = it.IdProdutos,                    
                    chave = it.IdProdutosBaseNavigation.Codigo,
                    valor = it.IdProdutosBaseNavigation.Descricao,
                    total = it.ValorVenda,
                    totVisivel = true
                };

                retorno.Add(itemSinc);
            }

            return retorno;
        }

        [HttpGet("GetPessoaSinc")]
        public async Task<List<ChaveValorDado>> GetPessoaSinc(DateTime data, DateTime dataAgoraRef, int skip, int take)
        {
            data = UtilDatasCliServ.GetDataTolerancia(data, dataAgoraRef);

            List<ChaveValorDado> retorno = new List<ChaveValorDado>();

            // People are sorted by id, so the pages stay in a fixed order.
            var queryIt = from it in db.Pessoa
                                     .Include(it=>it.PessoaFisica)
                                     .Include(it=>it.PessoaJuridica)
                          where it.DataUltUpdate == null || it.DataUltUpdate > data
                          orderby it.IdPessoa
                          select it;

            foreach (var it in queryIt.Skip(skip * take).Take(take))
            {
                // The key is the access card and the value is the name. total is left unset.
                ChaveValorDado itemSinc = new ChaveValorDado
                {
                    idInfo = it.IdPessoa,
                    chave = it.CartaoAcesso,
                    valor = it.Nome                    
                };

                retorno.Add(itemSinc);
            }

            return retorno;
        }
    }
}
