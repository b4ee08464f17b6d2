/*
 * Builds the option lists for sales report filters, each a flat list of ChaveValorDado entries
 * grouped by their chave text. Every method starts lastId at 1 and increments it after each added
 * entry, so ids are consecutive and unique within one returned list. When comPeriodo is true, an
 * optional Período entry takes id 1. Entries taken from data count the matching rows of the passed
 * query, while fixed choices such as the Nota options use idInfo 0, 1 and 2 as their selectable
 * code. The query is only read, and each Any, Count or ToList on it is evaluated again.
 */
using DorsaTix.MyModels;
using QuateRel.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuateRel.Lib.CupomVenda
{
    /// <summary>
    /// Holds only static builders and keeps no state between calls, so each call builds its list
    /// from nothing.
    /// </summary>
    public class FiltrosDadoLib 
    {
        /// <summary>
        /// Returns the fixed filters for the date view: the optional Período entry, then the three
        /// Nota choices. With comPeriodo true, Período gets id 1 and Todas, Com nota and Sem nota
        /// get 2, 3 and 4; with it false, the Nota entries get 1, 2 and 3. The Nota entries leave
        /// quant at its default and hide it.
        /// </summary>
        public static List<ChaveValorDado> GetFiltrosDatasVendas(IQueryable<CupomFiscalVenda> query, bool comPeriodo, DadosContext db)
        {
            var chavesValores = new List<ChaveValorDado>();
            int lastId = 1;
            if (comPeriodo)
            {
                // The Período entry carries no count, shows a total instead through totVisivel, is
                // coloured Blue and has an empty valor.
                chavesValores.Add(new ChaveValorDado
                {
                    quant = 0,
                    quantVisivel = false,
                    id = lastId,
                    idInfo = 0,
                    chave = "Período",
                    valor = "",
                    totVisivel = true,
                    corFonte = "Blue",
                });
                lastId++;
            }
            //situacaoCupom
            chavesValores.Add(new ChaveValorDado
            {
                quantVisivel = false,
                id = lastId,
                idInfo = 0,
                chave = "Nota",
                valor = "Todas",
            });
            lastId++;
            chavesValores.Add(new ChaveValorDado
            {
                quantVisivel = false,
                id = lastId,
                idInfo = 1,
                chave = "Nota",
                valor = "Com nota",
            });
            lastId++;
            chavesValores.Add(new ChaveValorDado
            {
                quantVisivel = false,
                id = lastId,
                idInfo = 2,
                chave = "Nota",
                valor = "Sem nota",
            });
            lastId++;
            return chavesValores;
        }

        /// <summary>
        /// Produces only the optional Período entry, so the list is empty when comPeriodo is false.
        /// </summary>
        public static List<ChaveValorDado> GetFiltrosVendsVendas(IQueryable<CupomFiscalVenda> query, bool comPeriodo, DadosContext db)
        {
            var chavesValores = new List<ChaveValorDado>();
            int lastId = 1;
            if (comPeriodo)
            {
                chavesValores.Add(new ChaveValorDado
                {
                    quant = 0,
                    quantVisivel = false,
                    id = lastId,
                    idInfo = 0,
                    chave = "Período",
                    valor = "",
                    totVisivel = true,
                    corFonte = "Blue",
                });
                lastId++;
            }
            return chavesValores;
        }

        /// <summary>
        /// Builds item-level filters over receipt lines. After the optional Período entry it adds
        /// one group per attribute: size and colour from the line itself, and manufacturer, brand,
        /// model and department through the line's product. A group appears only when at least one
        /// line has that attribute set, and each entry's quant is the number of lines in query
        /// carrying that lookup id.
        /// </summary>
        public static List<ChaveValorDado> GetFiltrosProdVendas(IQueryable<ItensCupomFiscal> query, bool comPeriodo, DadosContext db)
        {
            var chavesValores = new List<ChaveValorDado>();
            int lastId = 1;
            if (comPeriodo)
            {
                chavesValores.Add(new ChaveValorDado
                {
                    quant = 0,
                    quantVisivel = false,
                    id = lastId,
                    idInfo = 0,
                    chave = "Período",
                    valor = "",
                    totVisivel = true,
                    corFonte = "Blue",
                });
                lastId++;
            }
            // Tamanhos
            if (query.Any(it => it.IdTamanhos != null))
            {
                // The Any guard above skips the whole group, including the lookup query, when no
                // line has a size.
                var chaveDesc = "Tamanhos";
                // idsTamanhos stays an unexecuted query, and Contains on the next line composes it
                // into the Tamanhos lookup instead of loading the ids first. Because of Distinct,
                // each size row is matched once even when many lines share it, and an id with no
                // Tamanhos row yields no entry.
                var idsTamanhos = query.Where(it => it.IdTamanhos != null).Select(it => it.IdTamanhos).Distinct();
                var itensTamanhos = db.Tamanhos.Where(it => idsTamanhos.Contains(it.IdTamanhos));
                // ToList loads the matching size rows before the loop, and no ordering is applied,
                // so entry order follows whatever the source returns.
                foreach (var item in itensTamanhos.ToList())
                {
                    // Runs one Count per size row, so 3 sizes in use mean 3 extra evaluations of
                    // query. For example, lines with sizes P, P and M give P a quant of 2 and M a
                    // quant of 1.
                    var quant = query.Where(it => it.IdTamanhos == item.IdTamanhos).Count();
                    chavesValores.Add(new ChaveValorDado
                    {
                        quant = quant,
                        quantVisivel = true,
                        id = lastId,
                        idInfo = item.IdTamanhos,
                        chave = chaveDesc,
                        valor = item.Descricao,
                    });
                    lastId++;
                }
            }
            // Cores
            if (query.Any(it => it.IdCores != null))
            {
                // Follows the size pattern: distinct non-null colour ids from the lines select the
                // Cores rows, and each row's quant counts the lines with that colour.
                var chaveDesc = "Cores";
                var ids = query.Where(it => it.IdCores != null).Select(it => it.IdCores).Distinct();
                var itens = db.Cores.Where(it => ids.Contains(it.IdCores));
                foreach (var item in itens.ToList())
                {
                    var quant = query.Where(it => it.IdCores == item.IdCores).Count();
                    chavesValores.Add(new ChaveValorDado
                    {
                        quant = quant,
                        quantVisivel = true,
                        id = lastId,
                        idInfo = item.IdCores,
                        chave = chaveDesc,
                        valor = item.Descricao,
                    });
                    lastId++;
                }
            }
            // Fabricantes
            if (query.Any(it => it.IdProdutosNavigation.IdFabricantes != null))
            {
                // Manufacturer is read through IdProdutosNavigation, so quant counts receipt lines
                // whose product has that manufacturer, not distinct products. Two lines of the
                // same product both add to the count.
                var chaveDesc = "Fabricantes";
                var ids = query.Where(it => it.IdProdutosNavigation.IdFabricantes != null).Select(it => it.IdProdutosNavigation.IdFabricantes).Distinct();
                var itens = db.Fabricantes.Where(it => ids.Contains(it.IdFabricantes));
                foreach (var item in itens.ToList())
                {
                    var quant = query.Where(it => it.IdProdutosNavigation.IdFabricantes == item.IdFabricantes).Count();
                    chavesValores.Add(new ChaveValorDado
                    {
                        quant = quant,
                        quantVisivel = true,
                        id = lastId,
                        idInfo = item.IdFabricantes,
                        chave = chaveDesc,
                        valor = item.Descricao,
                    });
                    lastId++;
                }
            }
            // Marcas
            if (query.Any(it => it.IdProdutosNavigation.IdMarcas != null))
            {
                // Brands follow the same route through the line's product, matched by IdMarcas
                // against the Marcas rows.
                var chaveDesc = "Marcas";
                var ids = query.Where(it => it.IdProdutosNavigation.IdMarcas != null).Select(it => it.IdProdutosNavigation.IdMarcas).Distinct();
                var itens = db.Marcas.Where(it => ids.Contains(it.IdMarcas));
                foreach (var item in itens.ToList())
                {
                    var quant = query.Where(it => it.IdProdutosNavigation.IdMarcas == item.IdMarcas).Count();
                    chavesValores.Add(new ChaveValorDado
                    {
                        quant = quant,
                        quantVisivel = true,
                        id = lastId,
                        idInfo = item.IdMarcas,
                        chave = chaveDesc,
                        valor = item.Descricao,
                    });
                    lastId++;
                }
            }
            // Modelos
            if (query.Any(it => it.IdProdutosNavigation.IdModelos != null))
            {
                // Models are resolved through the product's IdModelos against the Modelos rows,
                // with one count per model row.
                var chaveDesc = "Modelos";
                var ids = query.Where(it => it.IdProdutosNavigation.IdModelos != null).Select(it => it.IdProdutosNavigation.IdModelos).Distinct();
                var itens = db.Modelos.Where(it => ids.Contains(it.IdModelos));
                foreach (var item in itens.ToList())
                {
                    var quant = query.Where(it => it.IdProdutosNavigation.IdModelos == item.IdModelos).Count();
                    chavesValores.Add(new ChaveValorDado
                    {
                        quant = quant,
                        id = lastId,
                        idInfo = item.IdModelos,
                        chave = chaveDesc,
                        valor = item.Descricao,
                    });
                    lastId++;
                }
            }
            // Departamentos
            if (query.Any(it => it.IdProdutosNavigation.IdDepartamentos != null))
            {
                // Departments come from the product's IdDepartamentos, and each Departamentos row
                // found gets the number of lines under it.
                var chaveDesc = "Departamentos";
                var ids = query.Where(it => it.IdProdutosNavigation.IdDepartamentos != null).Select(it => it.IdProdutosNavigation.IdDepartamentos).Distinct();
                var itens = db.Departamentos.Where(it => ids.Contains(it.IdDepartamentos));
                foreach (var item in itens.ToList())
                {
                    var quant = query.Where(it => it.IdProdutosNavigation.IdDepartamentos == item.IdDepartamentos).Count();
                    chavesValores.Add(new ChaveValorDado
                    {
                        quant = quant,
                        quantVisivel = true,
                        id = lastId,
                        idInfo = item.IdDepartamentos,
                        chave = chaveDesc,
                        valor = item.Descricao,
                    });
                    lastId++;
                }
            }
            // Groups are added in a fixed order: sizes, colours, manufacturers, brands, models,
            // departments. Because ids keep counting across groups, the ids in a group depend on
            // how many entries came before it.
            return chavesValores;
        }

        /// <summary>
        /// Builds the receipt-level filters: Período, the three Nota choices, then groups for
        /// seller, customer, pre-sale reference, payment method and situation. Every data group
        /// except payment method carries a count per entry, taken from the receipts in query.
        /// </summary>
        public static List<ChaveValorDado> GetFiltrosVendas(IQueryable<CupomFiscalVenda> query, bool comPeriodo, DadosContext db)
        {
            var chavesValores = new List<ChaveValorDado>();
            int lastId = 1;
            if (comPeriodo)
            {
                chavesValores.Add(new ChaveValorDado
                {
                    quant = 0,
                    quantVisivel = false,
                    id = lastId,
                    idInfo = 0,
                    chave = "Período",
                    valor = "",
                    totVisivel = true,
                    corFonte = "Blue",
                });
                lastId++;
            }
            //situacaoCupom
            chavesValores.Add(new ChaveValorDado
            {
                quantVisivel = false,
                id = lastId,
                idInfo = 0,
                chave = "Nota",
                valor = "Todas",
            });
            lastId++;
            chavesValores.Add(new ChaveValorDado
            {
                quantVisivel = false,
                id = lastId,
                idInfo = 1,
                chave = "Nota",
                valor = "Com nota",
            });
            lastId++;
            chavesValores.Add(new ChaveValorDado
            {
                quantVisivel = false,
                id = lastId,
                idInfo = 2,
                chave = "Nota",
                valor = "Sem nota",
            });
            lastId++;
            // Vendedor
            if (query.Any(it => it.IdVendedor == null))
            {
                // Receipts without a seller get one synthetic entry with idInfo 0 so they can
                // still be selected. For 10 receipts of which 3 have no seller, this entry shows a
                // quant of 3 and the named sellers share the other 7.
                var quant = query.Where(it => it.IdVendedor == null).Count();
                chavesValores.Add(new ChaveValorDado
                {
                    quant = quant,
                    quantVisivel = true,
                    id = lastId,
                    idInfo = 0,
                    chave = "Vendedor",
                    valor = "Sem vendedor",
                });
                lastId++;
            }
            if (query.Any(it => it.IdVendedor != null))
            {
                var chaveDesc = "Vendedor";
                var ids = query.Where(it => it.IdVendedor != null).Select(it => it.IdVendedor).Distinct();
                // Sellers are looked up in the Pessoa table by IdPessoa, so the entry text is the
                // person's Nome and idInfo is that person's id.
                var pessoas = db.Pessoa.Where(it => ids.Contains(it.IdPessoa));
                foreach (var item in pessoas.ToList())
                {
                    var quant = query.Where(it => it.IdVendedor == item.IdPessoa).Count();
                    chavesValores.Add(new ChaveValorDado
                    {
                        quant = quant,
                        quantVisivel = true,
                        id = lastId,
                        idInfo = item.IdPessoa,
                        chave = chaveDesc,
                        valor = item.Nome
                    });
                    lastId++;
                }
            }

            // Cliente
            if (query.Any(it => it.IdClientes == null))
            {
                // The customer group mirrors the seller group: an idInfo 0 entry for receipts
                // without a customer, then one entry per Pessoa found among the customer ids,
                // again matched by IdPessoa.
                var quant = query.Where(it => it.IdClientes == null).Count();
                chavesValores.Add(new ChaveValorDado
                {
                    quant = quant,
                    quantVisivel = true,
                    id = lastId,
                    idInfo = 0,
                    chave = "Cliente",
                    valor = "Cliente não identificado",
                });
                lastId++;
            }
            if (query.Any(it => it.IdClientes != null))
            {
                var chaveDesc = "Cliente";
                var ids = query.Where(it => it.IdClientes != null).Select(it => it.IdClientes).Distinct();
                var pessoas = db.Pessoa.Where(it => ids.Contains(it.IdPessoa));
                foreach (var item in pessoas.ToList())
                {
                    var quant = query.Where(it => it.IdClientes == item.IdPessoa).Count();
                    chavesValores.Add(new ChaveValorDado
                    {
                        quant = quant,
                        quantVisivel = true,
                        id = lastId,
                        idInfo = item.IdPessoa,
                        chave = chaveDesc,
                        valor = item.Nome,
                    });
                    lastId++;
                }
            }
            // Referencia pré venda
            var qWithRef = query.Where(it => it.NomeReferenciaPreVenda != null && it.NomeReferenciaPreVenda != "");
            // qWithRef holds receipts whose reference is neither null nor empty, and this check is
            // its exact complement, so null and empty references are counted together under Sem
            // referência.
            if (query.Any(it => it.NomeReferenciaPreVenda == null || it.NomeReferenciaPreVenda == ""))
            {
                var quant = query.Where(it => it.NomeReferenciaPreVenda == null || it.NomeReferenciaPreVenda == "").Count();
                chavesValores.Add(new ChaveValorDado
                {
                    quant = quant,
                    quantVisivel = true,
                    id = lastId,
                    idInfo = 0,
                    chave = "Referência",
                    valor = "Sem referência",
                });
                lastId++;
            }
            if (qWithRef.Any())
            {
                var chaveDesc = "Referência";
                // References are plain strings with no lookup table, so the distinct values become
                // entries directly. Every such entry has idInfo 0, and the text in valor is what
                // identifies it.
                var refs = qWithRef.Select(it => it.NomeReferenciaPreVenda).Distinct();
                // ToList loads every distinct reference before Take(50) trims the list in memory.
                // At most 50 named references are listed, and which ones depends on the order in
                // which the distinct values come back.
                foreach (var item in refs.ToList().Take(50))
                {
                    // Counts against the full query rather than qWithRef, but since item is never
                    // empty, exact equality gives the same number.
                    var quant = query.Where(it => it.NomeReferenciaPreVenda == item).Count();
                    chavesValores.Add(new ChaveValorDado
                    {
                        quant = quant,
                        quantVisivel = true,
                        id = lastId,
                        idInfo = 0,
                        chave = chaveDesc,
                        valor = item,
                    });
                    lastId++;
                }
            }
            //pagamento
            if (query.Any(it => it.PagamentosCupomFiscal.Any()))
            {
                var chaveDesc = "Forma pagamento";
                // Once any receipt has a payment, every FormaPagamento row is listed whether or
                // not it occurs in query. No count is made per method, so quant stays 0 and is
                // hidden.
                var pagamentos = db.FormaPagamento.ToList();
                foreach (var item in pagamentos)
                {
                    chavesValores.Add(new ChaveValorDado
                    {
                        quant = 0,
                        quantVisivel = false,
                        id = lastId,
                        idInfo = item.IdFormaPagamento,
                        chave = chaveDesc,
                        valor = item.Descricao,
                    });
                    lastId++;
                }
            }
            // Situação
            var idsSituacoesItens = query.Select(it => it.IdSituacoesItens).Distinct();
            // This group has no Any guard: the distinct situation ids drive the lookup directly,
            // and an empty query simply adds no Situação entries. Each situation's quant counts
            // the receipts in that state.
            var situService = db.SituacoesItens.Where(it => idsSituacoesItens.Contains(it.IdSituacoesItens));
            foreach (var item in situService.ToList())
            {
                var quant = query.Where(it => it.IdSituacoesItens == item.IdSituacoesItens).Count();
                chavesValores.Add(new ChaveValorDado
                {
                    quant = quant,
                    quantVisivel = true,
                    id = lastId,
                    idInfo = item.IdSituacoesItens,
                    chave = "Situação",
                    valor = item.Descricao,
                });
                lastId++;
            }
            // The three Nota entries are always present in the result because they are added
            // unconditionally.
            return chavesValores;
        }


    }
}
