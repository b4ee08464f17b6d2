/*
 * Serves HTTP endpoints for product registration: a filtered, sorted and paged product search,
 * reading and saving a simplified product record, and proposing the next free product code. Every
 * action works directly on the injected DadosContext. The search builds a single EF Core query
 * step by step and passes the resulting rows to CadProdLib for shaping, and saving is left
 * entirely to CadProdLib. Code suggestion reads and updates a sequential marker on the default
 * ParametrosGerais row, so consecutive calls share that state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using QuateRel.Models;

using DorsaTix;
using DorsaTix.MyModels;
using DorsaTix.MyModels.CadProd;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class CadProdController : Controller
    {
        private QuateRel.Models.DadosContext db;


        /// <summary>
        /// The context comes from dependency injection and is the only data access used by all four
        /// actions.
        /// </summary>
        public CadProdController(QuateRel.Models.DadosContext _db)
        {
            db = _db;
        }

        [HttpPost("GetProd")]
        public DorsaTix.MyModels.CadProd.ListaCadProdDado GetProd(string depts, string valor, int orderby, int skip, [FromBody]List<ChaveValorDado> listaFiltros, int take=50)
        {
            // Only products whose IdSituacoesProduto is 1 are considered. The navigation
            // properties are loaded eagerly so the rows can be shaped later without further
            // loading.
            var x = db.Produtos.Include(it => it.IdProdutosBaseNavigation).Include(it => it.IdDepartamentosNavigation).Include(it => it.IdTamanhosNavigation).
                Include(it => it.IdCoresNavigation).Include(it=> it.IdFabricantesNavigation).Include(it => it.IdMarcasNavigation).Include(it=> it.IdModelosNavigation).Include(it=> it.IdCategoriasPagamentoNavigation).
                Where(it => it.IdSituacoesProduto == 1);

            if (!String.IsNullOrEmpty(depts))
            {
                var listaIdsDept = Lib.Helpers.Util.ExtraiValoresInt(depts);
                // A product with no department is compared as 0, so it passes only if 0 is among
                // the parsed ids.
                x = x.Where(it => listaIdsDept.Contains(it.IdDepartamentos ?? 0));
            }

            if (!String.IsNullOrEmpty(valor))
            {
                // Both sides are lowered, which makes this a case-insensitive substring match on
                // the base product description.
                x = x.Where(it => it.IdProdutosBaseNavigation.Descricao.ToLower().Contains(valor.ToLower()) );
            }

            // Category filters apply only when at least one entry is marked sel, and then only
            // the selected entries of a key count. Entries of the same key are
            // OR-ed, different keys are AND-ed.
            if (listaFiltros.Any(it => it.sel) )
            {
                if (listaFiltros.Any(it => it.chave == "Tamanhos" && it.sel))
                {
                    var listaIds = listaFiltros.Where(it => it.chave == "Tamanhos" && it.sel).Select(it => it.idInfo).Distinct().ToList();
                    // Each key below follows the same pattern. A key with no selected entry adds
                    // no condition, and a null foreign key is compared as 0.
                    x = x.Where(it => listaIds.Contains(it.IdTamanhos ?? 0) );
                }

                if (listaFiltros.Any(it => it.chave == "Cores" && it.sel))
                {
                    var listaIds = listaFiltros.Where(it => it.chave == "Cores" && it.sel).Select(it => it.idInfo).Distinct().ToList();
                    x = x.Where(it => listaIds.Contains(it.IdCores ?? 0));
                }

                if (listaFiltros.Any(it => it.chave == "Fabricantes" && it.sel))
                {
                    var listaIds = listaFiltros.Where(it => it.chave == "Fabricantes" && it.sel).Select(it => it.idInfo).Distinct().ToList();
                    x = x.Where(it => listaIds.Contains(it.IdFabricantes ?? 0));
                }

                if (listaFiltros.Any(it => it.chave == "Marcas" && it.sel))
                {
                    var listaIds = listaFiltros.Where(it => it.chave == "Marcas" && it.sel).Select(it => it.idInfo).Distinct().ToList();
                    x = x.Where(it => listaIds.Contains(it.IdMarcas ?? 0) );
                }

                if (listaFiltros.Any(it => it.chave == "Modelos" && it.sel))
                {
                    var listaIds = listaFiltros.Where(it => it.chave == "Modelos" && it.sel).Select(it => it.idInfo).Distinct().ToList();
                    x = x.Where(it => listaIds.Contains(it.IdModelos ?? 0));
                }

                if (listaFiltros.Any(it => it.chave == "Departamentos" && it.sel))
                {
                    var listaIds = listaFiltros.Where(it => it.chave == "Departamentos" && it.sel).Select(it => it.idInfo).Distinct().ToList();
                    // This condition stacks on the depts filter above. When both are given, a
                    // product must be in both department lists.
                    x = x.Where(it => listaIds.Contains(it.IdDepartamentos ?? 0));
                }
            }

            if (orderby==0)
            {
                // Paging is page-based: skip is a page index multiplied by take, so skip 2 with
                // take 50 returns rows 101 to 150. An orderby value outside 0 to 4 applies
                // no sorting and no paging, and every matching row is returned.
                x = x.OrderBy(it => it.IdProdutosBaseNavigation.Descricao).Skip(skip * take).Take(take);
            } else if (orderby==1)
            {
                x = x.OrderByDescending(it => it.IdProdutosBaseNavigation.Descricao).Skip(skip * take).Take(take);
            } else if (orderby==2)
            {
                x = x.OrderBy(it => it.ValorVenda).Skip(skip * take).Take(take);
            } else if (orderby==3)
            {
                x = x.OrderByDescending(it => it.ValorVenda).Skip(skip * take).Take(take);
            } else if (orderby==4)
            {
                // Discount reference is the only sort key that is offered in descending order
                // alone.
                x = x.OrderByDescending(it => it.ValorDescontoRef).Skip(skip * take).Take(take);
            }

            // ToList runs the whole query at this point, so filtering, sorting and paging take
            // place in the database before CadProdLib builds the response.
            var mRetorno = QuateRel.Lib.CadProdLib.GetProdutos(x.ToList(),db);
            return mRetorno;
        }

        [HttpGet("GetCadProdSimplificado")]
        public CadProdSimplificadoDado GetCadProdSimplificadoDado(int id)
        {
            // Loads a single product by id together with its base product, that product's supplier
            // and the supplier's own parent record, which holds the person id and name.
            var x = db.Produtos.Include(it => it.IdProdutosBaseNavigation).Include(it => it.IdDepartamentosNavigation).Include(it => it.IdTamanhosNavigation).
                Include(it => it.IdCoresNavigation).Include(it => it.IdFabricantesNavigation).Include(it => it.IdMarcasNavigation).Include(it => it.IdModelosNavigation).
                 Include(it => it.IdProdutosBaseNavigation.IdFornecedoresNavigation.IdFornecedoresNavigation).
                Where(it => it.IdProdutos == id).FirstOrDefault();

            // When no product has this id, the empty record is returned as it is rather than a
            // 404.
            var m = new CadProdSimplificadoDado();

            if (x!=null )
            {
                m = new CadProdSimplificadoDado() { id = x.IdProdutos, valorCusto = x.ValorCusto, valorVenda = x.ValorVenda, valorAtacado = x.ValorAtacado,
                    codigo = x.IdProdutosBaseNavigation.Codigo, descricao = x.IdProdutosBaseNavigation.Descricao, codigoEAN = x.IdProdutosBaseNavigation.CodigoEan,
                    codigoForn = x.IdProdutosBaseNavigation.CodigoFornecedor, descricaoForn = x.IdProdutosBaseNavigation.DescricaoFornecedor,
                    margemAtacado = x.MargemAtacado, margemVenda = x.MargemVenda };

                // The NCM code belongs to the base product and is copied whether or not a supplier
                // is linked.
                if (x.IdProdutosBaseNavigation != null)
                {
                    m.codNCM = x.IdProdutosBaseNavigation.CodigoNcm;
                }

                // Esta parte é temperamental, pois pode ser que esteja faltando o pai do Fornecedores!

                if ((x.IdProdutosBaseNavigation.IdFornecedoresNavigation != null)&&(x.IdProdutosBaseNavigation.IdFornecedoresNavigation.IdFornecedoresNavigation!=null))
                {
                    // The supplier id and name come from the supplier's parent record. They stay
                    // unset unless both levels are present.
                    m.idForn = x.IdProdutosBaseNavigation.IdFornecedoresNavigation.IdFornecedoresNavigation.IdPessoa;
                    m.nomeForn = x.IdProdutosBaseNavigation.IdFornecedoresNavigation.IdFornecedoresNavigation.Nome;
                }

                // Each optional link is copied only when its foreign key is set. Otherwise the
                // record's id and description keep their defaults.
                if (x.IdDepartamentos != null)
                {
                    m.idDept = x.IdDepartamentos.Value;
                    m.descDept = x.IdDepartamentosNavigation.Descricao;
                }

                if (x.IdFabricantes != null)
                {
                    m.idFab = x.IdFabricantes.Value;
                    m.descFab = x.IdFabricantesNavigation.Descricao;
                }

                if (x.IdMarcas!=null )
                {
                    m.idMarca = x.IdMarcas.Value;
                    m.descMarca = x.IdMarcasNavigation.Descricao;
                }

                if (x.IdModelos != null)
                {
                    m.idModelo = x.IdModelos.Value;
                    m.descModelo = x.IdModelosNavigation.Descricao;
                }

                if (x.IdCores != null)
                {
                    m.idCor = x.IdCores.Value;
                    m.descCor = x.IdCoresNavigation.Descricao;
                }

                if (x.IdTamanhos != null)
                {
                    m.idTam = x.IdTamanhos.Value;
                    m.descTam = x.IdTamanhosNavigation.Descricao;
                }

            }

            return m;
        }

        [HttpPost("PostCadProdSimplificado")]
        public async Task<IActionResult> PostCadProdSimplificado([FromBody]CadProdSimplificadoDado ficha)
        {
            // A non-null result means the save was rejected. It is still returned with status 200,
            // so a caller can tell success from rejection only by the body.
            var erros = await Lib.CadProdLib.PostCadProdSimplificado(ficha, db);

            if (erros != null)
            {
                return Ok(erros);
            }

            return Ok(ficha);

        }

        /// <summary>
        /// The body is either the proposed code as a bare integer or an ErroValidacaoDado. Both
        /// come with status 200.
        /// </summary>
        [HttpGet("GetProximoCodigoProduto")]
        public ActionResult GetProximoCodigoProduto()
        {

            //Pegar o ultimo codigo sequencial de parametros padrão
            int intCodigoSequencial = 0;
            string iSTR = "";
            bool isSame = false;

            // Pegar o padrão
            var padrao = db.ParametrosGerais.Where(it => it.Padrao == true).FirstOrDefault();
            if (padrao != null)
            {
                if (padrao.UltimoCodigoSequencial != null)
                {
                    // With no default row, or no stored marker, the search starts from 0, so the
                    // first candidate is 1.
                    intCodigoSequencial = padrao.UltimoCodigoSequencial.Value;
                }
            }
            
            //Procurar Se EmpresaSinc tiver algum registro, a soulução não é multiEmpresa
            // Deve lançar um alerta: Multiempresa não implementado
            var EmpresaSinc = db.EmpresaSinc;
            // Any row in EmpresaSinc stops the search before anything is read or saved.
            if (EmpresaSinc.Any())
            {
                DorsaTix.MyModels.ErroValidacaoDado erro = new DorsaTix.MyModels.ErroValidacaoDado();
                erro.titulo = "v";
                erro.erros = "DIFICULDADE AO OBTER PRÓXIMO CÓDIGO! MULTIEMPRESA NÃO IMPLEMENTADA\n\nALERTSR SUPORTE";
                return Ok(erro);
            }

            //Pegar o maior numero entre ProdutosBase e CodigoSequencial + 1
            do
            {
                // The counter is incremented before it is checked, so the stored marker value
                // itself is never proposed.
                intCodigoSequencial++;
                iSTR = intCodigoSequencial.ToString();
                // Codes are compared as strings, so only codes stored in plain decimal form such
                // as "12" are detected. Each pass costs one database query.
                isSame = db.Produtos.Include(it => it.IdProdutosBaseNavigation).Where(it => it.IdProdutosBaseNavigation.Codigo == iSTR).Any();
            } while (isSame);

            // Sempre gravar o ultimo valor de contagem para efeitos de salvar o intervalo de busca do ultimo codigo
            if (padrao != null)
            {
                try
                {
                    // The marker is saved five below the code that was found. For example, finding
                    // 120 stores 115, so the next call re-checks 116 to 119 before moving on. A
                    // result of 5 or lower is stored as 1.
                    padrao.UltimoCodigoSequencial = Convert.ToInt32(intCodigoSequencial - 5);
                    if (padrao.UltimoCodigoSequencial <= 0) { padrao.UltimoCodigoSequencial = 1; }
                    // A failure here leaves the marker unchanged, and the code is still returned.
                    db.SaveChanges();
                }
                catch {
                    //Um erro aqui não impedirá a lógica da aplicação
                }
            }


            return Ok(intCodigoSequencial);
        }


    }
}
