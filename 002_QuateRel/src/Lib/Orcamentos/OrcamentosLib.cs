/*
 * Lists and saves budget documents (Dav records) through an Entity Framework context.
 * GetDavByBusca builds a deferred query by emission date with the situation, type, client and
 * seller loaded. GetFiltrosOrcamentos turns such a query into counted filter entries, and
 * GetOrcamentos maps a materialized list from it into display rows with fixed sort options.
 * PostPreOrcaDado validates a submitted form, then creates or updates a Dav and its items inside
 * one transaction, recomputing item and header totals before it commits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using DorsaTix.Helpers;
using DorsaTix.MyModels;
using DorsaTix.MyModels.Orcamentos;
using DorsaTix.MyModels.PreVendaOrcamento;
using QuateRel.Models;
using DorsaTix.Validations.PreVenda;

namespace QuateRel.Lib.Orcamentos
{
	public class OrcamentosLib
	{
		/// <summary>
		/// Retorna os Dav's por busca. 
		/// </summary>
		/// <returns>The dav by busca.</returns>
		/// <param name="dataInicio">Data inicio.</param>
		/// <param name="dataFim">Data fim.</param>
		/// <param name="tipoBusca">Tipo.</param>
		/// <param name="valorBusca">Busca.</param>
		/// <param name="idECF">ECF.</param>
		/// <param name="db">Db.</param>
		public static IQueryable<Dav> GetDavByBusca(DateTime dataInicio, DateTime dataFim, int tipoBusca, string valorBusca, int idECF, DadosContext db){
			IQueryable<Dav> query = null;
			// The Include calls load the navigations that GetOrcamentos reads later; building the
			// query does not touch the database yet.
			query = db.Dav
				.Include(it => it.IdSituacoesItensNavigation)
				.Include(it => it.IdTipoDavNavigation)
				.Include(it => it.IdClientesNavigation)
				.Include(it => it.IdVendedorNavigation)
				.Include(it => it.IdVendedorNavigation.IdFuncionariosNavigation);
			// Both bounds are normalized by UtilDatasCliServ and compared inclusively. The result
			// is still unexecuted, so callers can add further filters or paging before it runs.
			DateTime dI = UtilDatasCliServ.GetDataInicio(dataInicio);
			query = query.Where( it => it.DataInicioEmissao >= dI);
			DateTime dF = UtilDatasCliServ.GetDataFim(dataFim);
			query = query.Where( it => it.DataInicioEmissao <= dF);
			return query;
		}

		/// <summary>
		/// Gets the filtros orcamentos. Vai gerar a lista dos filtros com base na query recebida
		/// </summary>
		/// <returns>The filtros orcamentos.</returns>
		/// <param name="query">Query com os dado original</param>
		/// <param name="comPeriodo">Caso true vai inseir a opção de pesquisa por período indentifica pelo ID=0</param>
		/// <param name="db">Db.</param>
		public static List<ChaveValorDado> GetFiltrosOrcamentos(IQueryable<Dav> query, Boolean comPeriodo, DadosContext db){
			// Entries get consecutive ids starting at 1 in the order they are added, so an entry's
			// id depends on which groups were present. idInfo holds the key of the underlying
			// record, with 0 for the period option or a missing seller or client. Example: with
			// comPeriodo true and two DAVs without a seller, Período gets id 1, "Sem vendedor"
			// gets id 2 with quant 2, and the first named seller starts at id 3.
			List<ChaveValorDado> lista = new List<ChaveValorDado>();
			int id = 1;
			if (comPeriodo) {
				lista.Add(new ChaveValorDado(){ 
					quant = 0, 
					quantVisivel = false, 
					id = id, 
					idInfo = 0, 
					chave = "Período", 
					valor = "", 
					totVisivel = true,
					corFonte = "Blue",
				});	
				id++;
			}

			//Vendedor
			if (query.Any(it => it.IdVendedor == null)) {
				// Each Any and Count runs its own database query, so the number of round trips
				// grows with the number of distinct sellers, clients, types and situations.
				int valor = query
					.Where(it => it.IdVendedor == null)
					.Count();	
				lista.Add(new ChaveValorDado(){ 
					quant = valor, 
					quantVisivel = true, 
					id = id, 
					idInfo = 0, 
					chave = "Vendedor", 
					valor = "Sem vendedor", 
				});	
				id++;
			}
			if (query.Any(it => it.IdVendedor != null)){//Tem que ter pelo menos uma ocorrencia	
				string columnName = "Vendedor";
				// The distinct id query is not executed here. It is used inside Contains, so the
				// Pessoa lookup becomes one query with a subquery. The seller name shown comes
				// from Pessoa, not from the linked employee record that GetOrcamentos uses.
				var ids = query
					.Where(it => it.IdVendedor != null)
					.Select(it => it.IdVendedor)
					.Distinct();
				var coors = db.Pessoa.Where(it => ids.Contains(it.IdPessoa));
				foreach (var item in coors.ToList()) {
					int valor = query
						.Where(it => it.IdVendedor == item.IdPessoa)
						.Count();
					lista.Add(new ChaveValorDado(){ 
						quant = valor, 
						quantVisivel = true, 
						id = id, 
						idInfo = item.IdPessoa, 
						chave = columnName, 
						valor = item.Nome, 
					});	
					id++;
				}
			}
			//Cliente
			if (query.Any(it => it.IdClientes == null)){//Tem que ter pelo menos uma ocorrencia
				int valor = query
					.Where(it => it.IdClientes == null)
					.Count();		
				lista.Add(new ChaveValorDado(){ quant = valor, quantVisivel = true, id = id, idInfo = 0, chave = "Cliente", valor = "Cliente não identificado" });	
				id++;
			}
			if (query.Any(it => it.IdClientes != null)){//Tem que ter pelo menos uma ocorrencia				
				string columnName = "Cliente";
				// Same scheme as for sellers: one Pessoa lookup by the distinct client ids, then
				// one count per client found.
				var ids = query
					.Where(it => it.IdClientes != null)
					.Select(it => it.IdClientes)
					.Distinct();
				var clies = db.Pessoa.Where(it => ids.Contains(it.IdPessoa));
				foreach (var item in clies.ToList()) {
					int valor = query
						.Where(it => it.IdClientes == item.IdPessoa)
						.Count();
					lista.Add(new ChaveValorDado(){ quant = valor, quantVisivel = true, id = id, idInfo = item.IdPessoa, chave = columnName, valor = item.Nome });	
					id++;
				}
			}
			//Tipo 
			{
				string columnName = "Tipo";
				// Type and situation have no null branch. Only values that match a TipoDav or
				// SituacoesItens row produce entries, in the order the database returns those
				// rows.
				var ids = query	
					.Select(it => it.IdTipoDav)
					.Distinct();
				var ctps = db.TipoDav.Where(it => ids.Contains(it.IdTipoDav));
				foreach (var item in ctps.ToList()) {
					int valor = query
						.Where(it => it.IdTipoDav == item.IdTipoDav)
						.Count();
					lista.Add(new ChaveValorDado(){ 
						quant = valor, 
						quantVisivel = true, 
						id = id, 
						idInfo = item.IdTipoDav, 
						chave = columnName, 
						valor = item.Descricao
					});	
					id++;
				}
			}
			//Situação 
			{
				string columnName = "Situação";
				var ids = query
					.Select(it => it.IdSituacoesItens)
					.Distinct();
				var csts = db.SituacoesItens.Where(it => ids.Contains(it.IdSituacoesItens));
				foreach (var item in csts.ToList()) {

					int valor = query
						.Where(it => it.IdSituacoesItens == item.IdSituacoesItens)
						.Count();
					lista.Add(new ChaveValorDado(){ 
						quant = valor, 
						quantVisivel = true, 
						id = id, 
						idInfo = item.IdSituacoesItens, 
						chave = columnName, 
						valor = item.Descricao, 
					});	
					id++;
				}
			}
				

			return lista;
		}

		/// <summary>
		/// Gets the orcamentos. Gera os orçamentos com base na query recebida
		/// </summary>
		/// <returns>The orcamentos.</returns>
		/// <param name="query">Query.</param>
		/// <param name="db">Db.</param>
		public static ListaModelBase GetOrcamentos(List<Dav> query, DadosContext db){
			// filtrar is returned empty; only organizar and listaItens are filled. Rows keep the
			// order of the input list.
			ListaModelBase vm = new ListaModelBase();
			vm.organizar = new List<ChaveValorDado>();
			vm.filtrar = new List<ChaveValorDado>();
			List<OrcamentoDado> itensIn = new List<OrcamentoDado> ();
			if (query.Any()) {
				foreach (Dav item in query) {	
					OrcamentoDado novo = new OrcamentoDado ();
					novo.id = item.IdDav;
					novo.data = item.DataInicioEmissao;
					novo.total = item.ValorTotalLiquido;
					novo.desconto = item.Desconto;
					novo.acrescimo = item.Acrescimo;
					// The situation navigation is read without a null check, so the list must
					// arrive with IdSituacoesItensNavigation loaded, as GetDavByBusca's Include
					// provides. Client, seller and type stay null when their navigation is absent.
					novo.situacao = item.IdSituacoesItensNavigation.Descricao;
					novo.corSituacao = item.IdSituacoesItensNavigation.CorFonte;
					novo.obs = item.Observacao;
					if (item.IdClientesNavigation != null) {
						novo.cliente = item.IdClientesNavigation.Nome;
					}
					if (item.IdVendedorNavigation != null) {
						if (item.IdVendedorNavigation.IdFuncionariosNavigation != null) {
							// The seller name here comes from the seller's linked employee record.
							novo.vendedor = item.IdVendedorNavigation.IdFuncionariosNavigation.Nome;
						}
					}
					if (item.IdTipoDavNavigation != null) {
						novo.tipo = item.IdTipoDavNavigation.Descricao;
					}
					itensIn.Add (novo);
				}
			}
			//Populando as ordenações
			vm.organizar.Add(new ChaveValorDado() { id = 0, valor = "Data decrescente" });
			vm.organizar.Add(new ChaveValorDado() { id = 1, valor = "Data crescente" });
			vm.organizar.Add(new ChaveValorDado() { id = 2, valor = "Valor crescente" });
			vm.organizar.Add(new ChaveValorDado() { id = 3, valor = "Valor decrescente" });

			vm.listaItens = itensIn;
			return vm;
		}

		/// <summary>
		/// Returns null on success, and then ficha.id holds the saved DAV's id. A form that fails
		/// validation returns titulo "v" with the validation text. A failure while saving returns
		/// titulo "e" with the exception, after the transaction has been rolled back.
		/// </summary>
		public static ErroValidacaoDado PostPreOrcaDado(PreOrcaDado ficha, DadosContext db){
			// The IBPT tax value is a percentage, so it is divided by this factor to get a
			// fraction.
			int fatorPadraoCalcularVTotTrib = 100;
			//Primeira validando a ficha
			string strVal = UtilPreOrca.ValidarPreOrcaDado(ficha);
			if (!String.IsNullOrEmpty(strVal)) {
				ErroValidacaoDado erro = new ErroValidacaoDado ();
				erro.titulo = "v";
				erro.erros = strVal;
				return erro; 
			}
			// Every SaveChanges below runs in this transaction, so intermediate saves of removed
			// and added items are discarded together if any later step throws.
			using (var transaction = db.Database.BeginTransaction ()) {
				Dav dav = null;
				try {
					dav = db.Dav
						.Include (it => it.ItensDav)
						.FirstOrDefault(it => it.IdDav == ficha.id);
					// When no DAV has ficha.id (for example id 0), a new budget is created with
					// type 1, situation 1, value-type markup and discount, and an emission date
					// that ends as DateTime.Now because the later assignment replaces ficha.data.
					if (dav == null) {
						dav = new Dav ();
						dav.TipoAcrescimo = "V";
						dav.TipoDesconto = "V";
						dav.OrdemAplicacao = "D";
						dav.IdSituacoesItens = 1;
						dav.DataInicioEmissao = ficha.data;
						dav.Idu = ficha.idu;
						dav.Validada = true;
						dav.IdTipoDav = 1;//Orçamento
						dav.DataInicioEmissao = DateTime.Now;
						if (String.IsNullOrEmpty (dav.Idu)) {
							dav.Idu = ficha.idu;
						}
						db.Dav.Add (dav);
					}
					// A zero id from the form means none and is stored as null for client, seller
					// and payment method.
					dav.IdClientes = ficha.idCli;
					if (dav.IdClientes == 0) {
						dav.IdClientes = null;
					}
					dav.IdVendedor = ficha.idVend;
					if (dav.IdVendedor == 0) {
						dav.IdVendedor = null;
					}
					dav.Acrescimo = ficha.acrescimo;
					dav.Desconto = ficha.desconto;
					dav.IdFormaPagamento = ficha.idFornmaPag;
					if (dav.IdFormaPagamento == 0) {
						dav.IdFormaPagamento = null;
					}
					dav.Parcelas = ficha.parcelas;
					dav.Subtotal = ficha.subTot;
					dav.ValorTotalLiquido = ficha.tot;
					dav.Operador = ficha.usuario;
					dav.Observacao = ficha.obs;
					dav.ValidadeDias = ficha.validadeDias;
					dav.Validada = true;
				
					//Removendo os itens
					IEnumerable<int> idsItensFicha = ficha.listaItens.Select (it => it.id).Distinct ();
					IEnumerable<ItensDav> itensRemover = dav.ItensDav.Where (it => !idsItensFicha.Contains (it.IdItensDav));
					foreach (ItensDav item in itensRemover.ToList()) {
						dav.ItensDav.Remove (item);
						db.ItensDav.Remove (item);
					}
					db.SaveChanges ();
					//Populando os itens
					foreach (ItemPreOrcaDado item in ficha.listaItens) {
						ItensDav novo = null;
						// Items with id 0 or less, or with an id not belonging to this DAV, become
						// new rows in situation 1 with TotalizadorParcial "a".
						if (item.id > 0) {	
							novo = dav.ItensDav.FirstOrDefault (it => it.IdItensDav == item.id);
						}
						if (novo == null) {
							novo = new ItensDav ();
							novo.IdSituacoesItens = 1;
							novo.TotalizadorParcial = "a";
						}
						Produtos prodN = db.Produtos
							.Include(it => it.IdProdutosBaseNavigation)
							.Include(it => it.IdProdutosBaseNavigation.ProdutosInfo)
							.Include(it => it.ProdutosIcms)
							.FirstOrDefault(it => it.IdProdutos == item.idProd);
						// If the product is not found, the item keeps only the values copied from
						// the form below and gets no code, description or tax data.
						if (prodN != null) {
							novo.IdProdutos = prodN.IdProdutos;
							novo.CodigoProduto = prodN.IdProdutosBaseNavigation.Codigo;
							novo.Descricao = prodN.IdProdutosBaseNavigation.Descricao;
							novo.Iat = prodN.IdProdutosBaseNavigation.Iat;
							novo.Ippt = prodN.IdProdutosBaseNavigation.Ippt;
							novo.CasasDecimaisQuantidade = prodN.IdProdutosBaseNavigation.CasasDecimaisQuantidade;
							novo.CasasDecimaisValorUnitario = prodN.IdProdutosBaseNavigation.CasasDecimaisValor;
							novo.Descricao = prodN.IdProdutosBaseNavigation.Descricao;
							novo.CodigoUnidade = prodN.IdProdutosBaseNavigation.UnidadeEstoque;
							if (prodN.ProdutosIcms != null) {
								novo.Aliquota = prodN.ProdutosIcms.Aliquota ?? 0;
							}
							novo.AliquotaStr = prodN.CodigoSituacaoTributariaEcf;
							novo.IdCategoriasPagamento = prodN.IdCategoriasPagamento;
							novo.IdTipoProduto = prodN.IdTipoProduto;
							novo.ValorCusto = prodN.ValorCusto;
							novo.Comissao = prodN.Comissao;
							novo.DescontoMaximoProd = prodN.DescontoMaximo;
							novo.NaoImprimirCupom = prodN.NaoImprimirCupom;
							novo.PrecoFixo = prodN.NaoMudarPrecoProd;
							novo.PermiteAlterarPreco = prodN.PermiteAlterarPreco;
							novo.ImpostoIbpt = prodN.ImpostoIbpt;
							novo.ProdComNota = prodN.ComNota;
							novo.IdTamanhos = prodN.IdTamanhos;
							novo.IdCores = prodN.IdCores;
							novo.NaoContabilizarNoAcrescimo = prodN.NaoContabilizarNoAcrescimo;
							novo.PrecoCad = prodN.ValorCusto;
						}
						novo.Desconto = item.desconto;
						novo.Acrescimo = item.acrescimo;
						novo.ValorTotalLiquido = item.tot;
						novo.ValorUnitario = item.vUnit;
						novo.Quantidade = item.quant;
						novo.IdSituacoesItens = item.idSituacao;
						novo.TabelaProdutos = item.tabela;
						// The net value from the form is replaced by one recomputed from unit
						// price, quantity, markup and discount, rounded to 2 places: 10.50 × 3 + 1
						// − 2 gives 30.50.
						decimal vLiq = Math.Round (((novo.ValorUnitario * novo.Quantidade) + novo.Acrescimo) - novo.Desconto, 2);
						//Valor liquido primeiro
						novo.ValorTotalLiquido = vLiq;	
						//Cálculo do VTotTrib
						if (novo.ImpostoIbpt != null) {
							decimal subTot = (novo.ValorUnitario * novo.Quantidade);
							decimal? perTot = (((decimal?)novo.ImpostoIbpt) / ((decimal?)fatorPadraoCalcularVTotTrib));
							novo.VTotTrib = subTot * perTot;
							novo.VTotTrib = Math.Round(novo.VTotTrib ?? 0, 2);
						} else {
							novo.VTotTrib = 0;
						}
						dav.ItensDav.Add (novo);	
						// Saving after each item gives new rows their generated keys as they are
						// added.
						db.SaveChanges ();
					}
					// Items are renumbered 1, 2, 3 in the collection's current order on every
					// save, so numbers can shift after removals.
					int cont = 1;
					foreach (ItensDav item in dav.ItensDav) {
						item.NumeroItem = cont;
						cont++;
					}
					// Only items in situation 1 count toward the header totals. Items in other
					// situations stay in the DAV but are left out of subtotal, tax and net value.
					dav.Subtotal = Math.Round (dav.ItensDav
						.Where (i => i.IdSituacoesItens == 1)
						.Sum (d => d.Quantidade * d.ValorUnitario), 2);
					
					dav.VTotTrib = Math.Round ( dav.ItensDav
						.Where (i => i.IdSituacoesItens == 1)
						.Sum (d => d.VTotTrib??0), 2);
						
					decimal vLiqSucesso = dav.ItensDav
						.Where (it => it.IdSituacoesItens == 1)
						.Sum (it => it.ValorTotalLiquido);
					// Header net is the sum of item nets plus header markup minus header discount.
					// Items of 30.50 and 20.00 with markup 5 and discount 3 give 52.50. The
					// ficha.subTot and ficha.tot values assigned earlier are overwritten by these
					// recomputed totals.
					dav.ValorTotalLiquido = vLiqSucesso + dav.Acrescimo - dav.Desconto;		
					db.SaveChanges ();
					// After the final save the DAV's key is set, including for a newly created
					// one, and it is copied back to the form before commit.
					ficha.id = dav.IdDav;
					transaction.Commit ();
				} catch (Exception ex) {
					// Rollback undoes every earlier SaveChanges in this call before the error is
					// built.
					transaction.Rollback ();
					ErroValidacaoDado erro = new ErroValidacaoDado();
					erro.titulo = "e";
					erro.exception = ex;
					return erro;
				}
			}
			return null;
		}
			
    }
}
