/*
 * Serves searches, a save and a single read over Dav records, all through the DadosContext stored
 * by the constructor. The search endpoint picks a date range, gets a base query from
 * OrcamentosLib, narrows it by the selected filters, and computes totals over the whole narrowed
 * query. It then pages the query and lets OrcamentosLib shape the rows into a ListaModelBase. The
 * post endpoint hands a PreOrcaDado to OrcamentosLib and answers with either the validation result
 * or the received object. The get endpoint maps one Dav and its items with situation 1 into a
 * PreOrcaDado.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using QuateRel.Models;
using Microsoft.EntityFrameworkCore;
using QuateRel.Lib.Orcamentos;
using DorsaTix.MyModels;
using DorsaTix.MyModels.PreVendaOrcamento;
using DorsaTix.Helpers;
using QuateRel.Lib.Helpers;

namespace QuateRel.Controllers
{ 
    [Route("api/[controller]")]
    public class OrcamentosController : Controller { 
        //Atribuo ao construtor da controller o objeto do banco de dados para leitura
        private DadosContext db;
        public OrcamentosController(DadosContext _db)
        {
            //Jogo pra uma variável interna o contexto do banco de dados via parâmetro
            db = _db;
        }

        /// <summary>
        /// skip is a page index, not a row count: skip 2 with take 50 skips 100 rows. tipoBusca,
        /// valor and idECF are only passed on to OrcamentosLib.GetDavByBusca.
        /// </summary>
        [HttpPost("GetOrcamentosByBusca")]
        public ListaModelBase GetOrcamentosByBusca(int tipoBusca, string valor, int idECF, int orderby, int skip, [FromBody] List<ChaveValorDado> listaFiltros, int take = 50)
        {
            IQueryable<Dav> lista = null;
            // Both dates are always replaced by one of the branches below.
            DateTime data1 = UtilDatasCliServ.GetDataMinima();
            DateTime data2 = UtilDatasCliServ.GetDataMinima();

            // A selected "Período" filter supplies its own dates. Otherwise the range comes from
            // the UtilDatasCliServ month-start and today helpers.
            if (listaFiltros.Any(it => it.sel == true && it.chave == "Período"))
            {
                ChaveValorDado filtroPeriodo = listaFiltros.FirstOrDefault(it => it.sel == true && it.chave == "Período");
                data1 = filtroPeriodo.data1;
                data2 = filtroPeriodo.data2;
            }
            else
            {
                data1 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetPrimeiroDiaMes());
                data2 = UtilDatasCliServ.GetDataInicio(UtilDatasCliServ.GetDiaHojeMes());
            }

            // lista stays an IQueryable, so each Where below only composes the query. Nothing runs
            // until the Sum, Count and ToList calls further down.
            lista = OrcamentosLib.GetDavByBusca(data1, data2, tipoBusca, valor, idECF, db);

            // The filters below run only when at least one filter is selected. Each key is then
            // applied with its selected entries alone.
            if (listaFiltros.Any(it => it.sel == true))
            {
                // When several keys are selected they combine with AND. Entries under one key
                // combine with OR through Contains.
                if (listaFiltros.Any(it => it.sel && it.chave == "Vendedor"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Vendedor").Select(it => it.idInfo).Distinct().ToList();
                    // Selecting idInfo 0 also keeps records without a seller. For example, ids {0,
                    // 5} keep IdVendedor 5 or null.
                    if (listaIds.Any(it => it == 0))
                    {
                        lista = lista.Where(it => listaIds.Contains(it.IdVendedor ?? 0) || it.IdVendedor == null);
                    }
                    else
                    {
                        // Without 0 in the list, a null seller becomes 0 and is dropped.
                        lista = lista.Where(it => listaIds.Contains(it.IdVendedor ?? 0));
                    }
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Cliente"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Cliente").Select(it => it.idInfo).Distinct().ToList();
                    if (listaIds.Any(it => it == 0))
                    {
                        // Same rule as for sellers: selecting id 0 keeps records with no client.
                        lista = lista.Where(it => listaIds.Contains(it.IdClientes ?? 0) || it.IdClientes == null);
                    }
                    else
                    {
                        lista = lista.Where(it => listaIds.Contains(it.IdClientes ?? 0));
                    }
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Tipo"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Tipo").Select(it => it.idInfo).Distinct().ToList();
                    // A null type becomes 0, so it is kept only when id 0 is selected.
                    lista = lista.Where(it => listaIds.Contains(it.IdTipoDav ?? 0));
                }

                if (listaFiltros.Any(it => it.sel && it.chave == "Situação"))
                {
                    List<int> listaIds = listaFiltros.Where(it => it.sel && it.chave == "Situação").Select(it => it.idInfo).Distinct().ToList();
                    lista = lista.Where(it => listaIds.Contains(it.IdSituacoesItens));
                }


            }

            // The filter options are rebuilt from the already narrowed query. UnificarFiltros
            // merges them with what the client sent, and the merged list is what the client
            // receives back.
            List<ChaveValorDado> lstFiltros = OrcamentosLib.GetFiltrosOrcamentos(lista, true, db);

            listaFiltros = Util.UnificarFiltros(lstFiltros, listaFiltros);

            var itemData = listaFiltros.FirstOrDefault(it => it.chave == "Período");


            // The period entry is overwritten with the dates actually used and marked selected.
            // This way the client sees the default month range even when it sent no period.
            if (itemData != null)
            {
                itemData.data1 = data1;
                itemData.data2 = data2;
                // The text takes the form "dd/MM/yyyy até dd/MM/yyyy" built from the two dates.
                itemData.valor = data1.ToString("dd/MM/yyyy") + " até " + data2.ToString("dd/MM/yyyy");
                itemData.sel = true;
            }


            // Totals are computed before paging, so they cover every matching record, not just the
            // page returned. Only records with IdSituacoesItens 1 are counted.
            List<ChaveValorDado> totais = new List<ChaveValorDado>();


            decimal totalP = lista.Where(it => it.IdSituacoesItens == 1).Sum(it => it.ValorTotalLiquido);


            // "c2" formats with the server's current culture currency.
            totais.Add(new ChaveValorDado { chave = "Total", valor = totalP.ToString("c2"), total = totalP, totVisivel = true, corFonte = "Green" });


            decimal totalP1 = lista.Where(it => it.IdSituacoesItens == 1).Sum(it => it.Desconto);

            totais.Add(new ChaveValorDado { chave = "Desconto", valor = totalP1.ToString("c2"), total = totalP1, corFonte = "Red" });


            decimal totalP2 = lista.Where(it => it.IdSituacoesItens == 1).Sum(it => it.Acrescimo);

            totais.Add(new ChaveValorDado { chave = "Acrescimo", valor = totalP2.ToString("c2"), total = totalP2, corFonte = "Blue" });



            int numP = lista.Where(it => it.IdSituacoesItens == 1).Count();

            totais.Add(new ChaveValorDado { chave = "Comandas", valor = numP.ToString("n0"), total = numP, corFonte = "Black" });



            // The zero check avoids a division by zero. For example, a total of 300 over 4 records
            // gives an average of 75.
            decimal ticket = 0; if (numP != 0) { ticket = totalP / numP; }

            // The count in parentheses uses "n3", so 4 records show with three decimal places.
            totais.Add(new ChaveValorDado { chave = "Ticket Médio", valor = ticket.ToString("c2") + " (" + numP.ToString("n3") + ")", total = ticket, corFonte = "Purple" });

            //Verifico o orderby selecionado pelo cliente
            if (orderby == 0)
                lista = lista.OrderByDescending(it => it.DataInicioEmissao).Skip(skip * take).Take(take);
            else if (orderby == 1)
                lista = lista.OrderBy(it => it.DataInicioEmissao).Skip(skip * take).Take(take);
            else if (orderby == 2)
                lista = lista.OrderBy(it => it.ValorTotalLiquido).Skip(skip * take).Take(take);
            else if (orderby == 3)
                lista = lista.OrderByDescending(it => it.ValorTotalLiquido).Skip(skip * take).Take(take);



            // With an orderby outside 0 to 3, neither ordering nor Skip/Take is applied, and
            // ToList loads every matching record.
            ListaModelBase listaDados = OrcamentosLib.GetOrcamentos(lista.ToList(), db);

            // Filters and totals are attached after GetOrcamentos has built the result.
            listaDados.filtrar = listaFiltros;
            listaDados.totais = totais;



            //Envio a lista de dados
            return listaDados;
        }

        [HttpPost("PostPreOrcaDado")]
        //Envia o pré-orçamento
        public ActionResult PostPreOrcaDado([FromBody] PreOrcaDado ficha)
        {
            // Both outcomes answer with 200 OK, so the client tells an error from a saved record
            // only by the body's shape.
            ErroValidacaoDado dado = OrcamentosLib.PostPreOrcaDado(ficha, db);
            if (dado != null) { return Ok(dado); }

            return Ok(ficha);
        }

        [HttpGet("GetPreOrcaDado")]
        //Pega o orçamento específico
        public async Task<PreOrcaDado> GetPreOrcaDado(long id)
        {
            // Include loads ItensDav together with the Dav, so the item loop below has the lines
            // to read.
            Dav lancto = db.Dav.Include(it=>it.ItensDav).FirstOrDefault(it => it.IdDav == id);

            //Declaro a variável do pré-orçamento
            PreOrcaDado dado = new PreOrcaDado();
            //Verifico se achei o dado com base no código recebido pelo cliente
            if (lancto != null)
            {
                //Preencho o objeto com os dados do orçamento atual
                dado = new PreOrcaDado
                {
                    id = lancto.IdDav,
                    acrescimo = lancto.Acrescimo,
                    data = lancto.DataInicioEmissao,
                    desconto =lancto.Desconto,
                    idCli = lancto.IdClientes,
                    idFornmaPag = lancto.IdFormaPagamento,
                    idu = lancto.Idu,
                    idVend = lancto.IdVendedor,
                    obs = lancto.Observacao,                                       
                    parcelas = lancto.Parcelas ?? 0,
                    validadeDias =lancto.ValidadeDias,
                    subTot = lancto.Subtotal,
                    tot = lancto.ValorTotalLiquido,
                    usuario = lancto.Operador,
                    tipo= 2
                };

                // quant sums the same situation 1 items that the loop adds to listaItens.
                dado.quant = lancto.ItensDav.Where(it => it.IdSituacoesItens == 1).Sum(it=>it.Quantidade);
                // When no Dav matches the id, the method skips this mapping and returns an empty
                // PreOrcaDado with 200, not 404.
                foreach (ItensDav item in lancto.ItensDav.Where(it=>it.IdSituacoesItens == 1))
                {
                    ItemPreOrcaDado ite = new ItemPreOrcaDado
                    {
                        acrescimo = item.Acrescimo,
                        codigo = item.CodigoProduto,
                        desconto = item.Desconto,
                        descricao = item.Descricao,
                        id = item.IdItensDav,
                        idProd = item.IdProdutos,
                        idSituacao = item.IdSituacoesItens,
                        quant = item.Quantidade,
                        tabela = item.TabelaProdutos,
                        tot = item.ValorTotalLiquido,
                        vUnit =item.ValorUnitario
                    };

                    ite.idSituacao = ite.idSituacao;
                    ite.alteradoEm = ite.dataInclusao;
                    // subTot copies the net total, so the item's subtotal and total are equal.
                    ite.subTot = ite.tot;

                    dado.listaItens.Add(ite);
                }
                
            }

            //Retorno o objeto para o cliente
            return dado;
        }

    }
}
