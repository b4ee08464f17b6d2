/*
 * Closes a fiscal printer (ECF) session into a malote record and prints its closing report.
 * InsertMaloteCuponsFiscais creates the malote, numbers it within its fiscal day and records the
 * COO range of pending receipts. It then attaches the payment values the operator reported, the
 * pending cash movements and the pending receipts, saves everything once, and may call
 * PrintMaloteCuponsFiscais. PrintMaloteCuponsFiscais reloads the newest malote of the ECF and gets
 * per-payment-method totals from GetTotaisFormaPagamentoSistemaByMaloteId, which also builds the
 * report text as two line-aligned columns. All three share the injected DadosContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels;
using DorsaTix.MyModels.ListaDado;
using QuateRel.Models;
using static DorsaTix.MyModels.ListaDado.ListaDado;
using QuateRel.Lib.Helpers;
using QuateRel.Lib.ImpNaoFiscal;
using QuateRel.Lib.FormaPag;

namespace QuateRel.Controllers
{
    /// <summary>
    /// Actions are reached as api/MaloteCuponsFiscais/ followed by the name in each HttpPost
    /// attribute.
    /// </summary>
    [Route("api/[controller]")]
    public class MaloteCuponsFiscaisController : Controller
    {
        /// <summary>
        /// Every read, attach and SaveChanges in this controller goes through this one context, so
        /// the entities tracked during an insert are the ones the follow-up print reads.
        /// </summary>
        DadosContext db;

        public MaloteCuponsFiscaisController(DadosContext _db)
        {
            this.db = _db;
        }

        /// <summary>
        /// Takes the ECF id, the change left in the drawer (trocoFica) and a note as query values,
        /// and the operator-counted amounts in the body. Each body item is matched by IdInfo2.
        /// Returns entidade = true once the save has run, whether or not printing works.
        /// </summary>
        [HttpPost("InsertMaloteCuponsFiscais")]
        public ErroValidacaoDado InsertMaloteCuponsFiscais(int idECF, Decimal trocoFica, String obs, [FromBody] List<ListaDado> listaPag)
        {
            int idECF1 = idECF;
            //Adiciona Malote
            MaloteCuponsFiscais m = new MaloteCuponsFiscais();
            // The malote is tracked before its fields are filled; the properties set below are
            // still written, because EF reads them when SaveChanges runs.
            db.MaloteCuponsFiscais.Add(m);
            // New malotes start with status 1.
            m.IdStatusMaloteCuponsFiscais = 1;

            //Pega Data
            m.DataFiscalFechamento = DateTime.Now.Date;
            // Closings done before 04:00 count for the previous day: at 02:30 on day 10 the fiscal
            // date becomes day 9, at 04:00 it stays day 10.
            if (DateTime.Now.Hour < 4)
                m.DataFiscalFechamento = DateTime.Now.Date.AddDays(-1);
            DateTime data = (DateTime)m.DataFiscalFechamento;

            //Pega Coo inicial e final
            int cooInicio = 0;
            int cooFim = 0;
            // Receipts of this ECF that are not in any malote yet, leaving out situation 200; the
            // query is deferred and runs once for Min and once for Max.
            IQueryable<CupomFiscalVenda> querys = db.CupomFiscalVenda.Where(it => it.IdMaloteCuponsFiscais == null && it.IdEcf == idECF1 && it.IdSituacoesItens != 200);
            // Coo is read into an int, so Min/Max over an empty set throw; the catch then leaves
            // both ends at 0, which is what a closing with no pending receipts records.
            try
            {
                cooInicio = querys.Min(it => it.Coo);

                cooFim = querys.Max(it => it.Coo);
            }
            catch { }

            DateTime dataI = data;
            // Covers the whole fiscal day, from D 00:00:00 to D 23:59:59, so every malote already
            // dated D is found.
            DateTime dataF = data.AddDays(1).AddSeconds(-1);

            // Numero restarts each fiscal day: with none for the day Max gives null and the new
            // malote gets 1; with numbers 1 and 2 already used it gets 3.
            int? max = db.MaloteCuponsFiscais.Where(it => it.DataFiscalFechamento >= dataI && it.DataFiscalFechamento <= dataF).Max(it => it.Numero);
            int numero = max == null ? 0 : (int)max;

            numero = numero + 1;

            m.CooInicio = cooInicio;
            m.CooFim = cooFim;
            m.Numero = numero;
            m.IdEcf = idECF;
            m.TrocoFica = trocoFica;
            m.Observacoes = obs;

            //Adicionando Valores Informados
            foreach (var lpag in listaPag)
            {
                // These three lookups pick the first cash method, the first card credit "à vista"
                // method and the first card debit method; they run again for every body item.
                var formaPagamento = db.FormaPagamento.FirstOrDefault(it => it.Dinheiro == true);
                var formaPagamentoCre = db.FormaPagamento.FirstOrDefault(it => it.Cartao == true && it.CreditoAvista == true);
                var formaPagamentoDeb = db.FormaPagamento.FirstOrDefault(it => it.Cartao == true && it.Debito == true);

                // Only "din", "cred" and "deb" create a value row, and only the cash row is
                // flagged Dinheiro; an item with any other IdInfo2 is ignored.
                if (lpag.IdInfo2 == "din")
                    m.MaloteValoresInformados.Add(new MaloteValoresInformados()
                    {
                        IdSituacoesItens = 1,
                        IdFormaPagamento = formaPagamento.IdFormaPagamento,
                        Valor = lpag.Valor,
                        Dinheiro = true,
                        IdEcf = idECF1
                    });

                if (lpag.IdInfo2 == "cred")
                    m.MaloteValoresInformados.Add(new MaloteValoresInformados()
                    {
                        IdSituacoesItens = 1,
                        IdFormaPagamento = formaPagamentoCre.IdFormaPagamento,
                        Valor = lpag.Valor,
                        IdEcf = idECF1
                    });

                if (lpag.IdInfo2 == "deb")
                    m.MaloteValoresInformados.Add(new MaloteValoresInformados()
                    {
                        IdSituacoesItens = 1,
                        IdFormaPagamento = formaPagamentoDeb.IdFormaPagamento,
                        Valor = lpag.Valor,
                        IdEcf = idECF1
                    });
            }

            //Movimentos não fiscais jogados à um dia que ainda não foi fechado. 
            var mm = db.MaloteMovimentos.Where(it => it.IdEcf == idECF1 && it.IdMaloteCuponsFiscais == null);
            // Pending movements of this ECF: those in situation 200 are set to 1 but left without
            // a malote, so the next closing picks them up; all others join this malote.
            foreach (var movimento in mm)
            {
                if (movimento.IdSituacoesItens == 200)
                    movimento.IdSituacoesItens = 1;
                else
                    m.MaloteMovimentos.Add(movimento);
            }

            //Cupons fiscais com erro jogados à um dia que ainda não foi fechado. 
            var cfe = db.CupomFiscalVenda.Where(it => it.IdEcf == idECF1 && it.IdMaloteCuponsFiscais == null);
            // Same rule for pending receipts; it matches the COO range above, which also skipped
            // situation 200.
            foreach (var cupom in cfe)
            {
                if (cupom.IdSituacoesItens == 200)
                    cupom.IdSituacoesItens = 1;
                else
                    m.CupomFiscalVenda.Add(cupom);
            }

            // One save stores the malote, its reported values, the attached movements and receipts
            // and the reset situations together. It must come before printing, because the print
            // reads the newest malote by its generated Id.
            db.SaveChanges();

            //Fazendo a Impressão
            try
            {
                // Printing happens only if the ECF's non-fiscal printer setup asks for it. Any
                // exception here is caught, so a printer problem leaves the saved closing in
                // place.
                ImpNaoFiscais impNaoFiscais = Util.GetImpNaoFiscal(idECF, db);
                if (impNaoFiscais.ImprimirFechamento) { PrintMaloteCuponsFiscais(idECF); }
            }
            catch (Exception) { }

            return new ErroValidacaoDado() { entidade = true };
        }

        /// <summary>
        /// Prints the closing of the malote with the highest Id for this ECF, loading its reported
        /// values with their situation and payment method. The ECF must have at least one malote,
        /// since m is used without a check.
        /// </summary>
        [HttpPost("PrintMaloteCuponsFiscais")]
        public ErroValidacaoDado PrintMaloteCuponsFiscais(int idECF)
        {
            var taxas = db.MaloteCuponsFiscais.Include("MaloteValoresInformados").Include("MaloteValoresInformados.IdSituacoesItensNavigation").Include("MaloteValoresInformados.IdFormaPagamentoNavigation")
                      .Where(it => (it.IdEcf == idECF)).OrderByDescending(it => it.IdMaloteCuponsFiscais).Take(1);

            MaloteCuponsFiscais m = taxas.FirstOrDefault();
            // Totals and report text are computed from the database for that malote and passed to
            // the printer library with the malote itself.
            List<ListaDado> p = GetTotaisFormaPagamentoSistemaByMaloteId(m.IdMaloteCuponsFiscais);

            Lib.ImpNaoFiscal.ImpNaoFiscalLib.ImprimirFechamento(idECF, 0, m, p, 0, db);

            return new ErroValidacaoDado() { entidade = true };
        }

        /// <summary>
        /// Dado malote, retorna totais conforme forma de pagamento de sistema.
        /// </summary>
        private List<ListaDado> GetTotaisFormaPagamentoSistemaByMaloteId(int idMaloeCupomFiscal)
        {
            // Default general parameters; if none are marked Padrao, parm is null and the cash
            // total below still subtracts the change left in the drawer.
            ParametrosGerais parm = db.ParametrosGerais.FirstOrDefault(it => it.Padrao == true);
            MaloteCuponsFiscais m = db.MaloteCuponsFiscais.FirstOrDefault(it => it.IdMaloteCuponsFiscais == idMaloeCupomFiscal);

            int idECF1 = m.IdEcf;
            Decimal vrTrocoFica = m.TrocoFica;

            // Payments of the active receipts (situation 1) in this malote; this deferred query is
            // reused below and runs again at every use.
            IQueryable<PagamentosCupomFiscal> vendasPag_ =
               db.PagamentosCupomFiscal.Where(it => it.IdCupomFiscalVendaNavigation.IdEcf == idECF1 && it.IdCupomFiscalVendaNavigation.IdMaloteCuponsFiscais == m.IdMaloteCuponsFiscais && it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1);

            //Obtendo as Formas de Pagamento cm os respectivos valores manualmente
            var fp = FormaPagamentoLib.GetFormaPagamentoUltimasVendas(idECF1, m.IdMaloteCuponsFiscais, db);
            // vrFixo becomes the net amount sold and is handed over as TotalCaixa on the first
            // result row.
            decimal vrFixo = 0;

            //Pega TOTAL VALOR VENDIDO
            if (db.CupomFiscalVenda.Any(it => it.IdEcf == idECF1 && it.IdMaloteCuponsFiscais == idMaloeCupomFiscal && it.IdSituacoesItens == 1))
            {
                // Adds the net total of every active receipt in the malote.
                vrFixo = db.CupomFiscalVenda.Where(it => it.IdEcf == idECF1 && it.IdMaloteCuponsFiscais == idMaloeCupomFiscal && it.IdSituacoesItens == 1).Sum(it => it.ValorTotalLiquido);

                //Subtrai se houver, pagamentos com credito de devolução
                var pagT = db.PagamentosCupomFiscal.Include(it => it.IdCupomFiscalVendaNavigation).Where(it => it.IdCupomFiscalVendaNavigation.IdEcf == idECF1 && it.IdCupomFiscalVendaNavigation.IdMaloteCuponsFiscais == idMaloeCupomFiscal && it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1 && it.CreditoDevolucao == true);
                // Payments made with return credit are not new money, so they come off the sold
                // total: sales of 500 with 30 paid by return credit give 470.
                if (pagT.Any())
                {
                    var vlPagCred = pagT.Sum(it => it.ValorPago);
                    vrFixo = vrFixo - vlPagCred;
                }
            }

            //As seguintes variaveis string sera utilizada no cupom de fechamento detalhado
            string listaDescricao = "";
            string data = "";
            string dataLocal = "";
            // valor gathers every sangria and totalSuprimentos every suprimento across all three
            // movement sections; the per-section totals are reset between sections but these two
            // are not.
            decimal valor = 0;
            decimal totalSuprimentos = 0;
            string descricao = "";
            // listaDescricaoValor is the value column for listaDescricao: every line added to the
            // text gets a matching line here, a " " for headings, so amounts line up with their
            // rows when printed.
            string listaDescricaoValor = "";

            //SANGRIA / SUPRIMENTO
            var maloteTotal = db.MaloteMovimentos.
                Include(it => it.IdPessoaNavigation).
                Include(it => it.IdTipoMovimentoNavigation).
                Where(it => it.IdEcf == idECF1 && it.IdSituacoesItens == 1 && it.IdMaloteCuponsFiscais == idMaloeCupomFiscal);

            // First section: movements whose type does not touch a customer account.
            listaDescricao += "=> SEM INTERAÇÃO\n";
            listaDescricaoValor += " \n";

            //Valor total de Sangria e Suprimento.
            decimal valorTotalSangria = 0;
            // Section subtotals, printed only when the section had any amount.
            decimal valorTotalSuprimento = 0;

            // The Where here runs a new query over the active movements of this ECF and malote,
            // loaded with their person and type.
            foreach (var maloteMovimento in maloteTotal.Where(it => it.IdTipoMovimentoNavigation.IdTipoContaCliente == (int)TipoContaCliente.SEM_INTERAÇÃO))
            {
                // A movement with no date shows the current time instead; each row starts with
                // date, time and two spaces.
                dataLocal = (maloteMovimento.DataMovimento == null ? DateTime.Now : (DateTime)maloteMovimento.DataMovimento).ToString("dd/MM/yyyy HH:mm") + "  ";
                // Suprimento true marks money put into the drawer; anything else is counted as a
                // sangria (money taken out).
                if (maloteMovimento.Suprimento == true)
                {
                    dataLocal += "SUPRIMENTO - ";
                    totalSuprimentos = totalSuprimentos + maloteMovimento.Valor;
                    valorTotalSuprimento += maloteMovimento.Valor;
                }
                else
                {
                    dataLocal += "SANGRIA - ";
                    valor = valor + maloteMovimento.Valor;
                    valorTotalSangria += maloteMovimento.Valor;
                }

                descricao = "";
                // The type description stays empty if the movement has no type loaded.
                if (maloteMovimento.IdTipoMovimentoNavigation != null)
                {
                    descricao = maloteMovimento.IdTipoMovimentoNavigation.Descricao;
                    if (maloteMovimento.IdTipoMovimentoNavigation.IdTipoContaCliente == (int)TipoContaCliente.SEM_INTERAÇÃO)
                        data = "CONTA CLIENTE NÃO ALTERADA";
                    else if (maloteMovimento.IdTipoMovimentoNavigation.IdTipoContaCliente == (int)TipoContaCliente.CREDITADA)
                        data = "CONTA CLIENTE CREDITADA";
                    else if (maloteMovimento.IdTipoMovimentoNavigation.IdTipoContaCliente == (int)TipoContaCliente.SEM_INTERAÇÃO)
                        data = "CONTA CLIENTE DEBITADA";
                }

                // No-account rows end with the movement's reason text.
                dataLocal += descricao + " - " + maloteMovimento.Motivo;
                listaDescricao += dataLocal + "\n";

                // "c2" formats as currency with two decimals in the server's current culture.
                listaDescricaoValor += maloteMovimento.Valor.ToString("c2") + "\n";
            }

            // With amounts 80 in suprimentos and 120 in sangrias, the section ends with "TOT.SUP.:
            // 80,00  TOT.SANG.: 120,00" in the culture's currency format.
            if (valorTotalSuprimento > 0 || valorTotalSangria > 0)
            {
                listaDescricao += "TOT.SUP.: " + valorTotalSuprimento.ToString("c2") + "  TOT.SANG.: " + valorTotalSangria.ToString("c2") + "\n";
                listaDescricaoValor += " \n";
            }

            listaDescricao += "=> CONTAS CLIENTE CREDITADAS\n";
            listaDescricaoValor += " \n";
            // Subtotals restart for the credited section; valor and totalSuprimentos keep adding.
            valorTotalSangria = 0;
            valorTotalSuprimento = 0;

            // Credited-account movements use the same row layout, but the row ends with the
            // customer instead of the reason.
            foreach (var maloteMovimento in maloteTotal.Where(it => it.IdTipoMovimentoNavigation.IdTipoContaCliente == (int)TipoContaCliente.CREDITADA))
            {
                //Data do evento
                dataLocal = (maloteMovimento.DataMovimento == null ? DateTime.Now : (DateTime)maloteMovimento.DataMovimento).ToString("dd/MM/yyyy HH:mm") + "  ";
                if (maloteMovimento.Suprimento == true)
                {
                    dataLocal += "SUPRIMENTO - ";
                    totalSuprimentos = totalSuprimentos + maloteMovimento.Valor;
                    valorTotalSuprimento += maloteMovimento.Valor;
                }
                else
                {
                    dataLocal += "SANGRIA - ";
                    valor = valor + maloteMovimento.Valor;
                    valorTotalSangria += maloteMovimento.Valor;
                }

                descricao = "";
                if (maloteMovimento.IdTipoMovimentoNavigation != null)
                {
                    descricao = maloteMovimento.IdTipoMovimentoNavigation.Descricao;
                    if (maloteMovimento.IdTipoMovimentoNavigation.IdTipoContaCliente == (int)TipoContaCliente.SEM_INTERAÇÃO)
                        data = "CONTA CLIENTE NÃO ALTERADA";
                    else if (maloteMovimento.IdTipoMovimentoNavigation.IdTipoContaCliente == (int)TipoContaCliente.CREDITADA)
                        data = "CONTA CLIENTE CREDITADA";
                    else if (maloteMovimento.IdTipoMovimentoNavigation.IdTipoContaCliente == (int)TipoContaCliente.SEM_INTERAÇÃO)
                        data = "CONTA CLIENTE DEBITADA";
                }

                dataLocal += descricao + " - ";

                string cliente = "";
                // The customer is read by IdPessoa with a separate query; when none is found the
                // row ends after the type description.
                if (maloteMovimento.IdPessoa != null)
                {
                    Pessoa c = db.Pessoa.FirstOrDefault(it => it.IdPessoa == maloteMovimento.IdPessoa);
                    if (c != null)
                    {
                        cliente = c.IdPessoa + " - " + c.Nome;
                        dataLocal = dataLocal + cliente;
                    }
                }

                listaDescricao += dataLocal + "\n";

                listaDescricaoValor += maloteMovimento.Valor.ToString("c2") + "\n";
            }

            if (valorTotalSuprimento > 0 || valorTotalSangria > 0)
            {
                listaDescricao += "TOT.SUP.: " + valorTotalSuprimento.ToString("c2") + "  TOT.SANG.: " + valorTotalSangria.ToString("c2") + "\n";
                listaDescricaoValor += " \n";
            }

            listaDescricao += "=> CONTAS CLIENTE DEBITADAS\n";
            listaDescricaoValor += " \n";
            valorTotalSangria = 0;
            valorTotalSuprimento = 0;

            // Debited-account movements, built the same way as the credited section.
            foreach (var maloteMovimento in maloteTotal.Where(it => it.IdTipoMovimentoNavigation.IdTipoContaCliente == (int)TipoContaCliente.DEBITADA))
            {
                //Data do evento
                dataLocal = (maloteMovimento.DataMovimento == null ? DateTime.Now : (DateTime)maloteMovimento.DataMovimento).ToString("dd/MM/yyyy HH:mm") + "  ";
                if (maloteMovimento.Suprimento == true)
                {
                    dataLocal += "SUPRIMENTO - ";
                    totalSuprimentos = totalSuprimentos + maloteMovimento.Valor;
                    valorTotalSuprimento += maloteMovimento.Valor;
                }
                else
                {
                    dataLocal += "SANGRIA - ";
                    valor = valor + maloteMovimento.Valor;
                    valorTotalSangria += maloteMovimento.Valor;
                }

                descricao = "";
                if (maloteMovimento.IdTipoMovimentoNavigation != null)
                {
                    descricao = maloteMovimento.IdTipoMovimentoNavigation.Descricao;
                    if (maloteMovimento.IdTipoMovimentoNavigation.IdTipoContaCliente == (int)TipoContaCliente.SEM_INTERAÇÃO)
                        data = "CONTA CLIENTE NÃO ALTERADA";
                    else if (maloteMovimento.IdTipoMovimentoNavigation.IdTipoContaCliente == (int)TipoContaCliente.CREDITADA)
                        data = "CONTA CLIENTE CREDITADA";
                    else if (maloteMovimento.IdTipoMovimentoNavigation.IdTipoContaCliente == (int)TipoContaCliente.SEM_INTERAÇÃO)
                        data = "CONTA CLIENTE DEBITADA";
                }

                dataLocal += descricao + " - ";

                string cliente = "";
                if (maloteMovimento.IdPessoa != null)
                {
                    Pessoa c = db.Pessoa.FirstOrDefault(it => it.IdPessoa == maloteMovimento.IdPessoa);
                    if (c != null)
                    {
                        cliente = c.IdPessoa + " - " + c.Nome;
                        dataLocal = dataLocal + cliente;
                    }
                }

                listaDescricao += dataLocal + "\n";

                listaDescricaoValor += maloteMovimento.Valor.ToString("c2") + "\n";
            }

            if (valorTotalSuprimento > 0 || valorTotalSangria > 0)
            {
                listaDescricao += "TOT.SUP.: " + valorTotalSuprimento.ToString("c2") + "  TOT.SANG.: " + valorTotalSangria.ToString("c2") + "\n";
                listaDescricaoValor += " \n";
            }

            //Imprimir as Compras realizadas com conta cliente
            listaDescricao += "\n\n=> COMPRAS COM CONTA CLIENTE\n";
            listaDescricaoValor += " \n\n\n";
            decimal valorTotalDebitadas = 0;
            decimal valorTotalCreditadas = 0;

            //Varre a lista de pagamentos
            foreach (var item in vendasPag_.ToList())
            {
                FormaPagamento fp_ = db.FormaPagamento.FirstOrDefault(it => it.IdFormaPagamento == item.IdFormaPagamento);
                // Only methods with a customer-account type above 0 are listed here.
                if (fp_.IdTipoContaCliente > 0)
                {
                    CupomFiscalVenda v = db.CupomFiscalVenda.FirstOrDefault(it => it.IdCupomFiscalVenda == item.IdCupomFiscalVenda);
                    if (v != null)
                    {
                        var c = db.Pessoa.FirstOrDefault(it => it.IdPessoa == v.IdClientes);

                        //Se a forma de pagameno for de acréscimo em conta cliente
                        if (fp_.IdTipoContaCliente == (int)TipoContaCliente.CREDITADA)
                        {
                            // Row shows the receipt's emission time as dd/MM/yy HH:mm, the word
                            // CRÉDITO and, if found, the customer id and name.
                            listaDescricao += item.IdCupomFiscalVendaNavigation.DataInicioEmissao.ToString("dd/MM/yy HH:mm") + " CRÉDITO ";
                            if (c != null)
                                listaDescricao = listaDescricao + c.IdPessoa + " - " + c.Nome + "\n";
                            else
                                listaDescricao += "\n";

                            valorTotalCreditadas += item.ValorPago;
                        }
                        else if (fp_.IdTipoContaCliente == (int)TipoContaCliente.DEBITADA)
                        {
                            listaDescricao += item.IdCupomFiscalVendaNavigation.DataInicioEmissao.ToString("dd/MM/yy HH:mm") + " DÉBITO ";
                            if (c != null)
                                listaDescricao = listaDescricao + c.IdPessoa + " - " + c.Nome + "\n";
                            else
                                listaDescricao += "\n";

                            valorTotalDebitadas += item.ValorPago;
                        }

                        // The value line is written once per listed payment, after its text line.
                        listaDescricaoValor += item.ValorPago.ToString("c2") + "\n";
                    }
                }
            }

            // Both account totals are printed whenever either one is above zero, so a zero total
            // can still show.
            if (valorTotalDebitadas > 0 || valorTotalCreditadas > 0)
            {
                listaDescricao += "TOTAL CONTA CLIENTE CREDITADAS: " + valorTotalCreditadas.ToString("c2") + "\n";
                listaDescricaoValor += " \n";
                listaDescricao += "TOTAL CONTA CLIENTE DEBITADAS: " + valorTotalDebitadas.ToString("c2") + "\n";
                listaDescricaoValor += " \n";
            }

            //Utilizadas no relatório para discriminar vendas em dinheiro, não sendo nem cartão nem dinheiro.
            List<int> formasPagamentoDinheiro = db.FormaPagamento.Where(it => it.Dinheiro == true).Select(it => it.IdFormaPagamento).ToList();

            //Adiciona venda em dinheiro
            if (formasPagamentoDinheiro != null && formasPagamentoDinheiro.Count > 0)
            {
                // Two blank lines before the heading are mirrored by " \n\n" in the value column,
                // so the cash sales total sits on the heading's row.
                if (vendasPag_.Any(it => formasPagamentoDinheiro.Contains(it.IdFormaPagamento)))
                {
                    var vTot = vendasPag_.Where(it => formasPagamentoDinheiro.Contains(it.IdFormaPagamento)).Sum(it => it.ValorPago);
                    listaDescricao += "\n\n=> VENDAS EM DINHEIRO: \n";
                    listaDescricaoValor += " \n\n" + vTot.ToString("c2") + "\n";
                }

            }
            // One ListaDado per payment method: Id is the method, Valor its amount, and Dinheiro
            // marks the cash row.
            List<ListaDado> pagsResultC = new List<ListaDado>();

            // fp gives the payment methods for this ECF and malote; each one gets the sum of its
            // sale payments, or 0 when it has none.
            foreach (var fp_ in fp.ToList())
            {
                //Pega a venda em cada forma de pagamento
                decimal vlPag_C = 0;
                var fpagPagsC = vendasPag_.Where(it => it.IdFormaPagamento == fp_.IdFormaPagamento);
                if (fpagPagsC != null && fpagPagsC.Count() > 0)
                {
                    vlPag_C = fpagPagsC.Sum(it => it.ValorPago);
                }

                ListaDado lsg = new ListaDado() { Descricao = fp_.Descricao, Valor = vlPag_C, Id = fp_.IdFormaPagamento };

                // Only the first row built carries the report text and the summary totals, so
                // consumers read TotalCaixa, TotalSangria, TotalSuprimento and both text columns
                // from that one item.
                if (pagsResultC.Count == 0)
                {
                    lsg.TotalCaixa = vrFixo;
                    lsg.listaDescricao = listaDescricao;
                    lsg.listaDescricaoValor = listaDescricaoValor;
                    lsg.TotalSangria = valor;
                    lsg.TotalSuprimento = totalSuprimentos;
                }

                //Pega os valores em dinheiro para imprimir o valor e etc.			
                if (fp_.Dinheiro == true)
                {
                    // Cash sangrias of the malote: movements with a cash method or no method at
                    // all; ?? 0 lets null reach Contains, and the null test counts those rows.
                    var infoMovimento_ = db.MaloteMovimentos.Where(it => it.IdEcf == idECF1 && it.IdSituacoesItens == 1 && it.IdMaloteCuponsFiscais == m.IdMaloteCuponsFiscais && it.Suprimento == false && (formasPagamentoDinheiro.Contains(it.IdFormaPagamento ?? 0) || it.IdFormaPagamento == null));
                    var infoMovimentosSup_ = db.MaloteMovimentos.Where(it => it.IdEcf == idECF1 && it.IdSituacoesItens == 1 && it.IdMaloteCuponsFiscais == m.IdMaloteCuponsFiscais && it.Suprimento == true && (formasPagamentoDinheiro.Contains(it.IdFormaPagamento ?? 0) || it.IdFormaPagamento == null));

                    // Despite the names, vSup holds the sangria total and vSup2 the suprimento
                    // total; Any guards each Sum.
                    decimal vSup = infoMovimento_.Any() ? infoMovimento_.Sum(it => it.Valor) : 0;
                    decimal vSup2 = infoMovimentosSup_.Any() ? infoMovimentosSup_.Sum(it => it.Valor) : 0;

                    //Colocando valores contados.
                    lsg.Dinheiro = true;
                    // Expected cash = sales + suprimentos + opening fund − sangrias − change left.
                    // Example: 300 + 50 + 100 − 200 − 20 = 230, or 250 when UsaTrocoFica is off.
                    if (parm == null || parm.UsaTrocoFica)
                        lsg.Valor = lsg.Valor + vSup2 + m.FundoCaixa - vSup - vrTrocoFica;
                    else
                        lsg.Valor = lsg.Valor + vSup2 + m.FundoCaixa - vSup;
                }
                pagsResultC.Add(lsg);
            }

            //Suprimentos em formas de pagamento que não são dinheiro
            var infoMovimentosC = db.MaloteMovimentos.
              Include(it => it.IdFormaPagamentoNavigation).
              Where(it => it.IdEcf == idECF1 && it.IdSituacoesItens == 1 && it.IdMaloteCuponsFiscais == m.IdMaloteCuponsFiscais && it.Suprimento == true && it.IdFormaPagamentoNavigation != null && it.IdFormaPagamentoNavigation.Dinheiro == false);

            // Suprimentos made in non-cash methods add to that method's row, or create a row if
            // the method had no sales.
            if (infoMovimentosC.Any())
            {
                // One pass per distinct method id found among these suprimentos.
                var lf2 = infoMovimentosC.Select(it => it.IdFormaPagamento).Distinct();

                foreach (int? idx in lf2)
                {
                    decimal valorx = 0;
                    var rbb2 = infoMovimentosC.Where(it => it.IdFormaPagamento == idx);
                    if (rbb2 != null && rbb2.Any())
                    {
                        valorx = rbb2.Sum(it => it.Valor);
                    }

                    var item_ = pagsResultC.FirstOrDefault(it => it.Id == idx);
                    if (item_ != null)
                    {
                        //Há formas de pagamentos nesses malotes, senão somente soma ao item já existente.
                        item_.Valor += valorx;
                        // A row that reaches exactly zero after the addition is dropped.
                        if (item_.Valor == 0)
                            pagsResultC.Remove(item_);
                    }
                    else
                    {
                        // A method with no sales row gets a new row holding only its suprimento
                        // total.
                        var fpf_ = db.FormaPagamento.FirstOrDefault(it => it.IdFormaPagamento == idx);
                        ListaDado lsg = new ListaDado() { Descricao = fpf_.Descricao, Valor = valorx, Id = fpf_.IdFormaPagamento };
                        pagsResultC.Add(lsg);
                    }
                }
            }

            //Sangrias em formas de pagamento que não são dinheiro
            var infoMovimentosC2 = db.MaloteMovimentos.
              Include(it => it.IdFormaPagamentoNavigation).
              Where(it => it.IdEcf == idECF1 && it.IdSituacoesItens == 1 && it.IdMaloteCuponsFiscais == m.IdMaloteCuponsFiscais && it.Suprimento == false && it.IdFormaPagamentoNavigation != null && it.IdFormaPagamentoNavigation.Dinheiro == false);

            // Sangrias in non-cash methods come off the matching row: card sales of 150 with a 150
            // card sangria leave 0, and the row is dropped.
            if (infoMovimentosC2.Any())
            {
                var lf2 = infoMovimentosC2.Select(it => it.IdFormaPagamento).Distinct();

                foreach (int? idx in lf2)
                {
                    decimal valorx = 0;
                    var rbb2 = infoMovimentosC2.Where(it => it.IdFormaPagamento == idx);
                    if (rbb2 != null && rbb2.Any())
                    {
                        valorx = rbb2.Sum(it => it.Valor);
                    }

                    var item_ = pagsResultC.FirstOrDefault(it => it.Id == idx);
                    if (item_ != null)
                    {
                        //Há formas de pagamentos nesses malotes, senão somente soma ao item já existente.
                        item_.Valor -= valorx;
                        // The row carrying the report text is never dropped here, since it is the
                        // only one whose listaDescricao equals the built text.
                        if (item_.Valor == 0 && item_.listaDescricao != listaDescricao)
                            pagsResultC.Remove(item_);
                    }
                    else
                    {
                        var fpf_ = db.FormaPagamento.FirstOrDefault(it => it.IdFormaPagamento == idx);
                        // A method with no sales row shows its sangria as a negative amount: a 40
                        // sangria gives −40.
                        ListaDado lsg = new ListaDado() { Descricao = fpf_.Descricao, Valor = valorx * -1, Id = fpf_.IdFormaPagamento };
                        pagsResultC.Add(lsg);
                    }
                }
            }

            // Rows come back sorted by payment method Id, whatever order fp listed them in or the
            // suprimento and sangria steps added them.
            List<ListaDado> res = pagsResultC.OrderBy(it => it.Id).ToList();

            return res;
        }
    }
}
