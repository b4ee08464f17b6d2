/*
 * An ASP.NET Core API controller for pre-sales (PreVendas) that reads and changes rows through the
 * injected DadosContext. Most actions hand the context to PreVendasLib or ImpNaoFiscalLib and only
 * map entities to response models or pass request fields through. The by-reference read turns one
 * pre-sale and its items with situation 1 into a MesaDado. The search action builds an IQueryable
 * step by step from the period, status and other selected filters. It computes totals and filter
 * options from that filtered query before it sorts and pages it. The same context instance is
 * shared by every action of a controller instance and by each library call it makes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using QuateRel.Lib;
using DorsaTix.MyModels;
using DorsaTix.MyModels.PreVendas;
using QuateRel.Models;
using QuateRel.Lib.PreVendas;
using DorsaTix.Helpers;
using DorsaTix.MyModels.PreVendaOrcamento;
using QuateRel.Lib.ImpNaoFiscal;
using Newtonsoft.Json;
namespace QuateRel.Controllers
{
    /// <summary>
    /// Each action's template is appended to "api/PreVendas", so for example the first action
    /// answers GET api/PreVendas/GetNumeroPrevendaDado.
    /// </summary>
    [Route("api/[controller]")]
    public class PreVendasController : Controller
    {
        /// <summary>
        /// Set once in the constructor and passed into every library call, so the library and the
        /// controller work on the same change tracker and SaveChanges here also persists changes
        /// already tracked by earlier calls.
        /// </summary>
        private DadosContext db;

        public PreVendasController(DadosContext _db)
        {
            db = _db;
        }

        [HttpGet("GetNumeroPrevendaDado")]
        public List<DorsaTix.MyModels.PreVendas.NumeroPrevendaDado> GetNumeroPrevendaDado(int idECF=0)
        {

            // idECF is 0 when the query string omits it; the library decides what 0 means.
            List<DorsaTix.MyModels.PreVendas.NumeroPrevendaDado> retorno = PreVendasLib.GetNumeroPrevendaDado(idECF,db);
            return retorno;
        }
        [HttpGet("GetPreVendasByReferecia")]
        public List<DorsaTix.MyModels.PreVendas.MesaDado> GetPreVendasByReferecia(string referencia,int idECF=0)
        {
            // The result is a list with at most one entry: only the first matching pre-sale is
            // mapped and any further matches are ignored, so an unknown reference yields an empty
            // list rather than an error.
            List<PreVendas> retornoPre = PreVendasLib.GetPreVendasByReferecia(referencia,db,idECF);
            List<DorsaTix.MyModels.PreVendas.MesaDado> retorno = new List<DorsaTix.MyModels.PreVendas.MesaDado>();
            PreVendas pre = retornoPre.FirstOrDefault();
            if (pre!=null)
            {
                MesaDado mesa = new DorsaTix.MyModels.PreVendas.MesaDado();
                mesa.ValorTotalLiquido = pre.ValorTotalLiquido;
                mesa.idPreVenda = pre.IdPreVendas;
                mesa.nomeReferencia = pre.NomeReferencia;
                // The seller is looked up only when the pre-sale has one; if no Pessoa row
                // matches, idVend and nomeVend keep their default values.
                if (pre.IdVendedor != null)
                {
                    var pessoa = db.Pessoa.FirstOrDefault(it=>it.IdPessoa==pre.IdVendedor);
                    if (pessoa != null)
                    {
                        mesa.idVend = pessoa.IdPessoa;
                        mesa.nomeVend = pessoa.Nome;
                    }
                }
                mesa.lista = new List<DorsaTix.MyModels.PreVendas.ItemMesaDado>();
                // Only items whose situation is 1 are returned, so items in any other situation
                // never appear in the table's list.
                foreach (ItensPreVenda item in pre.ItensPreVenda.Where(it=>it.IdSituacoesItens==1))
                {
                    DorsaTix.MyModels.PreVendas.ItemMesaDado itemMesa = new DorsaTix.MyModels.PreVendas.ItemMesaDado();
                    itemMesa.idItensPreVenda = item.IdItensPreVenda;
                    itemMesa.composicaoStr = item.Composicao;
                    itemMesa.idPreVenda = pre.IdPreVendas;
                    itemMesa.idProdutos = item.IdProdutos;
                    itemMesa.descricao = item.Descricao;
                    // A pre-sale without a seller gives every item idVend 0.
                    itemMesa.idVend = pre.IdVendedor ?? 0;
                    itemMesa.quant = item.Quantidade;
                    itemMesa.referencia = pre.NomeReferencia;
                    itemMesa.totLiquidoPreVenda = item.ValorTotalLiquido;                    
                    mesa.lista.Add(itemMesa);
                }
                retorno.Add(mesa);
            }
            return retorno;
        }       

        [HttpPost("AddItemMesaDado")]
        public async Task<IActionResult> PostAddItemMesaDado([FromBody]ItemMesaDado ficha)
        {
            // Both branches answer 200, so the client tells success from a validation error by the
            // shape of the body: the saved entity when the library set one, otherwise the whole
            // ErroValidacaoDado.
            ErroValidacaoDado retorno = PreVendasLib.PostAddItemMesaDado(ficha, db);

            if (retorno.entidade != null)
            {
                return Ok(retorno.entidade);
            }
            else
            {
                return Ok(retorno);
            }
        }
        [HttpPost("PostDelItemMesaDado")]
        public async Task<IActionResult> PostDelItemMesaDado([FromBody]DorsaTix.MyModels.PreVendas.DeleteMesa ficha)
        {            
            // A null result means the deletion went through and the client gets an empty 200; any
            // other value, such as a validation object, is sent back as the body.
            var ret= PreVendasLib.DeleteItemMesaDado(ficha.idPreVenda, ficha.idItensPreVenda, ficha.motivo, ficha.usuario,ficha.quant, db);
            if (ret == null)
            {
                return Ok();
            }
            else
            {
                return Ok(ret);
            }
        }

        [HttpGet("GetDelMesaDado")]
        public   async Task<IActionResult> GetDelMesaDado(long idPreVenda)
        {
            // The row is not removed; its situation is set to 500. An unknown id changes nothing
            // and still answers 200.
            var mesa =   db.PreVendas.FirstOrDefault(it => it.IdPreVendas == idPreVenda);
            if (mesa != null)
            {
                mesa.IdSituacoesItens = 500;
                db.SaveChanges();
            }
            return Ok();
        }

        [HttpGet("GetImprimirPreVenda")]
        public async Task<IActionResult> GetImprimirPreVenda(long idPreVendas,int idImpNaoFiscal,int idEmp)
        {            
            // Printing is delegated entirely; the action answers 200 whatever the library does.
            ImpNaoFiscalLib.ImprimirPreVenda(idPreVendas,idImpNaoFiscal, idEmp,db);

            return Ok();
        }
        [HttpGet("GetReImprimirPreVendaCozinha")]
        public async Task<IActionResult> GetReImprimirPreVendaCozinha(long idPreVendas, int idImpNaoFiscal, int idEmp)
        {
            // Include is needed so that ItensPreVenda is loaded with the pre-sale; the loop below
            // depends on it.
            PreVendas preVenda = db.PreVendas.Include(it => it.ItensPreVenda)
                   .FirstOrDefault(it => it.IdPreVendas == idPreVendas);
            if (preVenda != null)
            {
                List<ItemMesaDado> listaItens = new List<ItemMesaDado>();

                // Every item is queued, whatever its situation, with tagImp 0; the final true
                // argument is what separates this reprint from the normal kitchen print below,
                // which passes false.
                foreach (ItensPreVenda it in preVenda.ItensPreVenda)
                {
                    listaItens.Add(new ItemMesaDado()
                    {
                        idPreVenda = preVenda.IdPreVendas,
                        idItensPreVenda = it.IdItensPreVenda,
                        tagImp=0

                    });
                }
                ImpNaoFiscalLib.ImprimirPreVendasCozinha(idPreVendas, listaItens, db,true);
            }

            return Ok();
        }

        [HttpPost("PostImprimirPreVendasCozinha")]
        public async Task<IActionResult> PostImprimirPreVendasCozinha([FromBody]List<ItemMesaDado> listaItens)
        {
            long idPreVendas = 0;
            // The pre-sale id comes from the first item of the posted list; with an empty list it
            // stays 0 and the library is still called with 0 and the empty list.
            ItemMesaDado primeiroItem = listaItens.FirstOrDefault();
            if (primeiroItem != null)
            {
                idPreVendas = primeiroItem.idPreVenda;
            }          
            ImpNaoFiscalLib.ImprimirPreVendasCozinha(idPreVendas, listaItens, db,false);

            return Ok();
        }

    
        [HttpGet("GetAlterarNomeMesa")]
        public async Task<IActionResult> GetAlterarNomeMesa(string nomeAtual, string nomeNovo)
        {
            
            // Same response pattern as adding an item, but a null result is also accepted and sent
            // back as an empty body.
            ErroValidacaoDado retorno = PreVendasLib.GetAlterarNomeMesa(nomeAtual,nomeNovo, db);

            if (retorno != null && retorno.entidade != null)
            {
                return Ok(retorno.entidade);
            }
            else
            {
                return Ok(retorno);
            }
        }
        

        [HttpPost("GetPreVendasByBusca")]
        public ListaModelBase GetPreVendasByBusca(int tipoBusca, string valor,int idECF, int orderby,int skip, [FromBody]List<ChaveValorDado> listaFiltros,int take=50)
        {
            IQueryable<PreVendas> linq = null;

            // Both bounds are always overwritten below; the minimum date only serves as an initial
            // value.
            DateTime data1 = UtilDatasCliServ.GetDataMinima();
            DateTime data2 = UtilDatasCliServ.GetDataMinima();

            // A selected "Período" filter gives the range; otherwise both bounds are today's date,
            // so a search with no period covers only today.
            if (listaFiltros.Any(it => it.sel && it.chave == "Período"))
            {
                ChaveValorDado item = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Período");
                data1 = item.data1;
                data2 = item.data2;
            }
            else
            {
                data1 = DateTime.Now.Date;
                data2 = DateTime.Now.Date;
            }

            // The library builds the base query for the range, search type, value and ECF; every
            // later step narrows it further.
            linq = PreVendasLib.GetPreVendasByBusca(data1, data2, tipoBusca, valor, idECF,db);
            int idSituacao = 0;
            // Status idInfo 0 keeps open pre-sales with Coo null, 1 keeps open ones with Coo set,
            // and 2 keeps situation 0. Any other idInfo adds no condition. With no Status filter
            // selected, the default is open with Coo null.
            if(listaFiltros.Any(it => it.sel && it.chave == "Status"))
            {
                ChaveValorDado itemSituacao = listaFiltros.FirstOrDefault(it => it.sel && it.chave == "Status");
                if (itemSituacao != null)
                {
                    idSituacao = itemSituacao.idInfo;
                    if(itemSituacao.idInfo == 0)
                    {
                        linq = linq.Where(it => it.Coo == null && it.IdSituacoesItens==DorsaTix.MyModels.Consts.Situacao.ABERTO_PREVENDA);
                    }else if(itemSituacao.idInfo == 1)
                    {
                        linq = linq.Where(it => it.Coo != null && it.IdSituacoesItens == DorsaTix.MyModels.Consts.Situacao.ABERTO_PREVENDA);

                    }
                    else if (itemSituacao.idInfo == 2)
                    {
                        linq = linq.Where(it => it.IdSituacoesItens == 0);
                    }
                }
                else
                {
                    linq = linq.Where(it => it.Coo == null && it.IdSituacoesItens == DorsaTix.MyModels.Consts.Situacao.ABERTO_PREVENDA);
                }
            }
            else
            {
                linq = linq.Where(it => it.Coo == null && it.IdSituacoesItens == DorsaTix.MyModels.Consts.Situacao.ABERTO_PREVENDA);
            }
            // Different keys are combined with AND, while several selected values of the same key
            // are combined with OR through Contains.
            if(listaFiltros.Any(it => it.sel))
            {
                #region Filtros
                if (listaFiltros.Any(it => it.sel && it.chave == "Vendedor"))
                {
                    // Example: selected Vendedor entries with idInfo 3 and 0 give listaIds {3, 0},
                    // which keeps pre-sales of seller 3 and those without a seller, because a null
                    // IdVendedor is compared as 0.
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Vendedor").Select(it => it.idInfo).Distinct().ToList();
                    if (listaIds.Any(it => it == 0))
                    {
                        linq = linq.Where(it => listaIds.Contains(it.IdVendedor ?? 0) || (it.IdVendedor==null));

                    }
                    else
                    {
                        linq = linq.Where(it => listaIds.Contains(it.IdVendedor ?? 0 ));

                    }
                }
                if (listaFiltros.Any(it => it.sel && it.chave == "Cliente"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Cliente").Select(it => it.idInfo).Distinct().ToList();
                    if (listaIds.Any(it => it == 0))
                    {
                        linq = linq.Where(it => listaIds.Contains(it.IdClientes??0) || (it.IdClientes == null));

                    }
                    else
                    {
                        linq = linq.Where(it => listaIds.Contains(it.IdClientes ?? 0));

                    }
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Referência"))
                {
                    List<string> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Referência").Select(it => it.valor).Distinct().ToList();
                    // Selecting "Sem referência" also keeps pre-sales whose reference is null or
                    // empty, next to any named references that are selected.
                    if (listaIds.Any(it => it == "Sem referência"))
                    {
                        linq = linq.Where(it => listaIds.Contains(it.NomeReferencia) || (it.NomeReferencia == null || it.NomeReferencia ==""));

                    }
                    else
                    {
                        linq = linq.Where(it => listaIds.Contains(it.NomeReferencia ));

                    }
                }
                if (listaFiltros.Any(it => it.sel && it.chave == "Forma pagamento"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Forma pagamento").Select(it => it.idInfo).Distinct().ToList();                    
                    // A pre-sale with no payment method is compared as 0, so it matches only when
                    // an entry with idInfo 0 is selected.
                    linq = linq.Where(it => listaIds.Contains(it.IdFormaPagamento ?? 0));                    
                }
                if (listaFiltros.Any(it => it.sel && it.chave == "Situação"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Situação").Select(it => it.idInfo).Distinct().ToList();
                    // This applies on top of the Status condition above, so a row must satisfy
                    // both to be kept.
                    linq = linq.Where(it => listaIds.Contains(it.IdSituacoesItens));
                }
                #endregion
            }

            bool mostrarTodosFiltros = false;
            // Only a period starting on a day other than today sets this flag; the library gets it
            // with the query when it builds the filter options.
            if(data1!= DateTime.Now.Date)
            {
                mostrarTodosFiltros = true;
            }
            // Options are computed from the already filtered query and then merged with the
            // client's list, so the returned filters reflect the current selection.
            List<ChaveValorDado> listaFiltrosLocal = PreVendasLib.GetFiltrosPreVendas(linq,mostrarTodosFiltros,db);

            listaFiltros = QuateRel.Lib.Helpers.Util.UnificarFiltros(listaFiltrosLocal, listaFiltros);

            // The period entry is rewritten with the dates actually used and text in the form
            // "dd/MM/yyyy até dd/MM/yyyy", and it is marked selected even when the client sent
            // none.
            ChaveValorDado filtroData = listaFiltros.FirstOrDefault(it => it.chave == "Período");
            if (filtroData != null)
            {                
                filtroData.data1 = data1;
                filtroData.data2 = data2;
                filtroData.valor = data1.ToString("dd/MM/yyyy") + " até " + data2.ToString("dd/MM/yyyy");
                filtroData.sel = true;
            }

            List<ChaveValorDado> totais = new List<ChaveValorDado>();
            // Totals are taken from the filtered query before paging and count only open
            // pre-sales. Each Sum and Count below runs as a separate database query, and "c2"
            // formats money in the current culture.
            decimal total = linq.Where(it => it.IdSituacoesItens == DorsaTix.MyModels.Consts.Situacao.ABERTO_PREVENDA).Sum(it => it.ValorTotalLiquido);
            totais.Add(new ChaveValorDado()
            {
                chave = "Total",
                valor = total.ToString("c2"),
                total = total,
                totVisivel = true,
                corFonte = "Green"
            });
            decimal totalDesconto = linq.Where(it => it.IdSituacoesItens == DorsaTix.MyModels.Consts.Situacao.ABERTO_PREVENDA).Sum(it => it.Desconto);
            totais.Add(new ChaveValorDado()
            {
                chave = "Desconto",
                valor = totalDesconto.ToString("c2"),
                total = totalDesconto,                
                corFonte = "Red"
            });

            decimal totalAcres = linq.Where(it => it.IdSituacoesItens == DorsaTix.MyModels.Consts.Situacao.ABERTO_PREVENDA).Sum(it => it.Acrescimo);
            totais.Add(new ChaveValorDado()
            {
                chave = "Acrescimo",
                valor = totalAcres.ToString("c2"),
                total = totalAcres,                
                corFonte = "Blue"
            });

            var qtdLinq =  linq.Where(it => it.IdSituacoesItens == DorsaTix.MyModels.Consts.Situacao.ABERTO_PREVENDA).Count();
            totais.Add(new ChaveValorDado()
            {
                chave = "Comandas",
                valor = qtdLinq.ToString("n0"),
                total = qtdLinq,               
                corFonte = "Black"
            });
            // The ticket average is guarded against a zero count. For example, a total of 300 over
            // 4 comandas gives 75. The label also shows the count with three decimal places.
            decimal totMedio = 0;
            if (qtdLinq != 0)
            {
                totMedio = total / qtdLinq;
            }
            
            totais.Add(new ChaveValorDado()
            {
                chave = "Ticket Médio",
                valor = totMedio.ToString("c2")+" ("+qtdLinq.ToString("n3")+")",
                total = totMedio,               
                corFonte = "Purple"
            });

            // skip is a page index and is multiplied by take, so skip 2 with take 50 starts at row
            // 100. An orderby outside 0–3 applies no ordering and no paging, so every matching row
            // is loaded.
            if (orderby == 0)
            {
                linq = linq.OrderByDescending(it => it.DataInicioEmissao).Skip(skip * take).Take(take);
            }
            else if (orderby == 1)
            {
                linq = linq.OrderBy(it => it.DataInicioEmissao).Skip(skip * take).Take(take);
            }
            else if (orderby == 2)
            {
                linq = linq.OrderBy(it => it.ValorTotalLiquido).Skip(skip * take).Take(take);
            }
            else if (orderby == 3)
            {
                linq = linq.OrderByDescending(it => it.ValorTotalLiquido).Skip(skip * take).Take(take);             
            }
            // The query runs here. The library maps the rows, and the merged filters and totals
            // are attached to its result.
            ListaModelBase lista = PreVendasLib.GetPreVendas(linq.ToList(),db);
            lista.filtrar = listaFiltros;
            lista.totais = totais;
            return lista;
        }   
        [HttpPost("PostPreOrcaDado")]
        public ActionResult PostPreOrcaDado([FromBody] PreOrcaDado ficha)
        {
            // A non-null result is sent back as the body; null means the posted ficha itself is
            // echoed back, with status 200 in both cases.
            ErroValidacaoDado retorno = PreVendasLib.PostPreOrcaDado( ficha,db);
           
            if (retorno != null)
            {
                return Ok(retorno);
            }
            else
            {
                return Ok(ficha);
            }
        }

        [HttpGet("GetPreOrcaDado")]
        public async Task<PreOrcaDado> GetPreOrcaDado(long id)
        {
            // Include loads the items for the mapping below. An unknown id returns a PreOrcaDado
            // with default values instead of an error.
            PreVendas preVenda = db.PreVendas.Include(it=>it.ItensPreVenda).FirstOrDefault(it => it.IdPreVendas == id);
            PreOrcaDado retorno = new PreOrcaDado();
            if (preVenda != null)
            {
                retorno = new DorsaTix.MyModels.PreVendaOrcamento.PreOrcaDado()
                {
                    id = preVenda.IdPreVendas,
                    acrescimo = preVenda.Acrescimo,
                    data = preVenda.DataInicioEmissao,
                    desconto = preVenda.Desconto,
                    idCli = preVenda.IdClientes,
                    idFornmaPag = preVenda.IdFormaPagamento,
                    idu = preVenda.Idu,
                    idVend = preVenda.IdVendedor,
                    obs = preVenda.Observacao,
                    parcelas = preVenda.Parcelas??0,
                    referencia = preVenda.NomeReferencia,
                    subTot = preVenda.Subtotal,
                    tot = preVenda.ValorTotalLiquido,
                    usuario = preVenda.Operador,
                    tipo=Consts.Vendas.PREVENDA
                }; 
                // The header quantity is the sum over open items only, the same set that fills
                // listaItens, so excluded items count toward neither.
                retorno.quant = preVenda.ItensPreVenda.Where(it=>it.IdSituacoesItens== DorsaTix.MyModels.Consts.Situacao.ABERTO_PREVENDA).Sum(it => it.Quantidade);
                foreach(ItensPreVenda item in preVenda.ItensPreVenda.Where(it => it.IdSituacoesItens == DorsaTix.MyModels.Consts.Situacao.ABERTO_PREVENDA))
                {
                    ItemPreOrcaDado itemPre = new ItemPreOrcaDado()
                    {
                        acrescimo = item.Acrescimo,
                        codigo = item.CodigoProduto,
                        composicao = item.Composicao,
                        dataExclusao = item.DataExclusao,
                        dataInclusao = item.DataInclusao,
                        desconto = item.Desconto,
                        descricao = item.Descricao,
                        id = item.IdItensPreVenda,
                        idProd = item.IdProdutos,
                        idSituacao = item.IdSituacoesItens,
                        idu = item.Idu,
                        motivoExclusao = item.MotivoExclusao,
                        quant = item.Quantidade,
                        tabela = item.TabelaProdutos,
                        tot = item.ValorTotalLiquido,
                        usuarioExclusao = item.UsuarioExclusao,
                        vUnit = item.ValorUnitario
                    };
                    itemPre.idSituacao = itemPre.idSituacao;
                    // The change date is taken from the inclusion date, and the item subtotal is
                    // set to its net total rather than recomputed from unit price and quantity.
                    itemPre.alteradoEm = itemPre.dataInclusao;
                    itemPre.subTot = itemPre.tot;

                    retorno.listaItens.Add(itemPre);
                }
            }
            return retorno;
        }

       
    }
}
