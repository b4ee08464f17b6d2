/*
 * Builds fixed-width, plain-text non-fiscal printouts from records read through the EF Core
 * DadosContext: pre-sale summaries, sale receipts, cash-register closings, cash movements and
 * kitchen tickets. Each public method picks a printer record and sets the line width to 50 columns
 * unless the printer reports more than 30. It then assembles the text from the small formatting
 * helpers and the two item-line builders. Four of them fill the issuer strings with GetCabecalho
 * before IncluiCabecalho copies them into the text; the kitchen method writes its own short
 * heading. Every job is wrapped with a copy of the printer settings and handed to Imprimir, which
 * posts the list as JSON over HTTP or drops it as a JSON file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.EntityFrameworkCore;
using System.IO;
using QuateRel.Lib.Helpers;
using QuateRel.Models;
using System.Net.Http;

namespace QuateRel.Lib.ImpNaoFiscal
{
    /// <summary>
    /// Holds only static methods and no fields, so all state moves through parameters, ref strings
    /// and the DadosContext each caller passes in; nothing in this class calls SaveChanges on that
    /// context.
    /// </summary>
    public class ImpNaoFiscalLib
    {
        /// <summary>
        /// Centers by left padding only: the target length is the text length plus half the free
        /// columns, and no trailing spaces are added. Example: "ABC" with 10 columns gives 3 + 3 =
        /// 6, so three spaces then ABC. Null or empty input yields maxPosicoes / 2 spaces. When the
        /// text is longer than the width the half is zero or negative, the target stays at or below
        /// the text length, and PadLeft returns the text unchanged.
        /// </summary>
        public static string centralizaTexto(string texto, int maxPosicoes)
        {
            string textoF = "";
            if (!string.IsNullOrEmpty(texto))
            {
                textoF = texto;
            }
            int tamStr = textoF.Length;

            // The subtraction is an int, so the division truncates toward zero: 9 free columns
            // give 4 leading spaces, and -3 gives -1, which leaves the target below the text
            // length.
            int totDirPosicoes = tamStr + Convert.ToInt32((maxPosicoes - tamStr) / 2);
            return textoF.PadLeft(totDirPosicoes, ' ');

        }

        /// <summary>
        /// Hard-wraps by inserting a newline after every maxPosicoes characters, with no search for
        /// word boundaries. Existing newlines in the input are counted like any other character and
        /// do not reset the count. Null input returns an empty string.
        /// </summary>
        public static string QuebraTexto(string teste, int maxPosicoes)
        {
            if (teste == null)
            {
                return "";
            }

            int quant = 0;
            for (int i = 0; i < teste.Length; i++)
            {
                // Once a full row has been counted the break goes in before the character at i,
                // and i then steps past the inserted newline so the shifted character is counted
                // as the first of the new row. Trace with "ABCDEFG" and 3: breaks land before D
                // and G, giving ABC, DEF and G on three lines. A string of exactly maxPosicoes
                // characters gets no break, because the check only runs before a following
                // character. With maxPosicoes 0 a single newline is added at the start and no
                // other.
                if (quant == maxPosicoes)
                {
                    teste = teste.Insert(i, "\n");
                    quant = 0;
                    i++;
                }
                quant++;

            }
            return teste;
        }

        /// <summary>
        /// Writes the issuer block in the order name in upper case, address, document, each
        /// followed by a newline and each skipped when empty. Conteudo is replaced when a name is
        /// present but only appended to otherwise, so with an empty name the lines go after
        /// whatever the caller's string already held. The same block is then appended to
        /// saidaImpressora. Callers keep whichever ref feeds their final text, and the other copy
        /// is discarded or overwritten later.
        /// </summary>
        private static void IncluiCabecalho(ref string saidaImpressora, string emitente, string doc_emitente, string endereco_emitente, ref string Conteudo)
        {

            if (!string.IsNullOrEmpty(emitente))
            {
                Conteudo = (emitente ?? "").ToUpper() + "\n";
            }
            if (!string.IsNullOrEmpty(endereco_emitente))
            {
                Conteudo = Conteudo + endereco_emitente + "\n";
            }
            if (!string.IsNullOrEmpty(doc_emitente))
            {
                Conteudo = Conteudo + doc_emitente + "\n";
            }

            // This append is the only change to saidaImpressora, so the header lands after any
            // text it already holds; the credit and debit vouchers in ImprimirCupomFiscal use this
            // to put a second header at the end of the receipt text.
            saidaImpressora = saidaImpressora + Conteudo;
        }

        /// <summary>
        /// Fills the three issuer strings from a company record; with a null company they keep the
        /// values passed in, which are empty strings at every call site. NaoImprmirInfoEmpNaoFiscal
        /// picks one of two layouts. When it is set, the name is the centered TituloOs1, the
        /// document is blank and the address takes three lines. Otherwise name and tax document
        /// come from the linked person and the address takes two lines. Email and WhatsApp lines
        /// are added in both layouts, and db is queried only when the municipality navigation is
        /// not loaded.
        /// </summary>
        private static void GetCabecalho(ref string emitente, ref string doc_emitente, ref string endereco_emitente, Empresas empCurrent, int tamanho, DadosContext db)
        {
            if (empCurrent != null)
            {
                if (empCurrent.NaoImprmirInfoEmpNaoFiscal)
                {
                    // The title is centered to the printer width, so with 48 columns a
                    // 20-character title gets 14 leading spaces; IncluiCabecalho later upper-cases
                    // it with that padding kept.
                    emitente = centralizaTexto(empCurrent.TituloOs1, tamanho);
                    doc_emitente = "";
                }
                else
                {
                    if (empCurrent.IdEmpresaNavigation != null)
                    {
                        emitente = empCurrent.IdEmpresaNavigation.Nome;
                    }

                    // A non-empty trade name from the legal-person record replaces the plain name
                    // set just above, so a company that has both prints the trade name.
                    if (empCurrent.IdEmpresaNavigation != null && empCurrent.IdEmpresaNavigation.PessoaJuridica != null && !string.IsNullOrEmpty(empCurrent.IdEmpresaNavigation.PessoaJuridica.NomeFantasia))
                    {
                        emitente = empCurrent.IdEmpresaNavigation.PessoaJuridica.NomeFantasia;
                    }

                    // The label always starts as "CNPJ: ", and a formatted number is added only
                    // when a natural- or legal-person record is loaded, with the natural person
                    // checked first; with neither, the document is the label plus any state
                    // registration.
                    doc_emitente = "CNPJ: ";
                    if (empCurrent.IdEmpresaNavigation != null && empCurrent.IdEmpresaNavigation.PessoaFisica != null)
                    {
                        // For a numeric value the custom mask pads to 11 digits and inserts the
                        // separators, so 12345678901 becomes 123.456.789-01 and 1234567890 becomes
                        // 012.345.678-90.
                        doc_emitente = doc_emitente + string.Format(@"{0:000\.000\.000\-00}", empCurrent.IdEmpresaNavigation.PessoaFisica.Cpf);
                    }
                    else if (empCurrent.IdEmpresaNavigation != null && empCurrent.IdEmpresaNavigation.PessoaJuridica != null)
                    {
                        // The 14-digit mask works the same way, turning 12345678000190 into
                        // 12.345.678/0001-90, with leading zeros restored for shorter numbers.
                        doc_emitente = doc_emitente + string.Format(@"{0:00\.000\.000\/0000\-00}", empCurrent.IdEmpresaNavigation.PessoaJuridica.Cnpj);
                    }
                    if (empCurrent.IdEmpresaNavigation != null)
                    {
                        // The state registration is optional; when present it goes on the same
                        // line after " I.E.: ".
                        if (empCurrent.IdEmpresaNavigation.InscricaoEstadual.HasValue)
                        {
                            doc_emitente = doc_emitente + " I.E.: " + empCurrent.IdEmpresaNavigation.InscricaoEstadual;
                        }
                    }
                }

                // In this layout street and number fill the first line, district and phone the
                // second and city with state the third; the last line has no trailing newline
                // because IncluiCabecalho adds one.
                if (empCurrent.NaoImprmirInfoEmpNaoFiscal)
                {
                    endereco_emitente = empCurrent.IdEmpresaNavigation.Logradouro + "  Nº:" + empCurrent.IdEmpresaNavigation.Numero + "\n";
                    endereco_emitente = endereco_emitente + empCurrent.IdEmpresaNavigation.Bairro + " FONE: " + empCurrent.IdEmpresaNavigation.Telefone + "\n";
                    if (empCurrent.IdEmpresaNavigation.CodigoMunicipioNavigation != null)
                    {
                        endereco_emitente = endereco_emitente + empCurrent.IdEmpresaNavigation.CodigoMunicipioNavigation.Nome + " - " + empCurrent.IdEmpresaNavigation.CodigoUf;
                    }
                    else
                    {
                        // The callers in this class load the company with only its natural- and
                        // legal-person records, so CodigoMunicipioNavigation is filled only when
                        // that municipality is already loaded into the context; otherwise the city
                        // name is looked up by code here. If no municipality matches, this layout
                        // leaves the third line empty.
                        Municipios munEmp = db.Municipios.FirstOrDefault(it => it.CodigoMunicipio == empCurrent.IdEmpresaNavigation.CodigoMunicipio);
                        if (munEmp != null)
                        {
                            endereco_emitente = endereco_emitente + munEmp.Nome + " - " + empCurrent.IdEmpresaNavigation.CodigoUf;
                        }
                    }
                }
                else
                {
                    // Here street, number and district share the first line and city, state and
                    // phone the second; the phone is printed in every branch of this layout, even
                    // when the municipality lookup finds nothing.
                    endereco_emitente = empCurrent.IdEmpresaNavigation.Logradouro + "  Nº:" + empCurrent.IdEmpresaNavigation.Numero + " - " + empCurrent.IdEmpresaNavigation.Bairro + "\n";
                    if (empCurrent.IdEmpresaNavigation.CodigoMunicipioNavigation != null)
                    {
                        endereco_emitente = endereco_emitente + empCurrent.IdEmpresaNavigation.CodigoMunicipioNavigation.Nome + " - " + empCurrent.IdEmpresaNavigation.CodigoUf + " FONE: " + empCurrent.IdEmpresaNavigation.Telefone;
                    }
                    else
                    {
                        Municipios munEmp = db.Municipios.FirstOrDefault(it => it.CodigoMunicipio == empCurrent.IdEmpresaNavigation.CodigoMunicipio);
                        if (munEmp != null)
                        {
                            endereco_emitente = endereco_emitente + munEmp.Nome + " - " + empCurrent.IdEmpresaNavigation.CodigoUf + " FONE: " + empCurrent.IdEmpresaNavigation.Telefone;
                        }
                        else
                        {
                            endereco_emitente = endereco_emitente + empCurrent.IdEmpresaNavigation.CodigoUf + " FONE: " + empCurrent.IdEmpresaNavigation.Telefone;
                        }
                    }
                }

                // Contact lines come last in both layouts, and each begins with its own newline
                // because the address built above normally ends without one.
                if (!string.IsNullOrEmpty(empCurrent.IdEmpresaNavigation.Email))
                {
                    endereco_emitente = endereco_emitente + "\nE-Mail: " + empCurrent.IdEmpresaNavigation.Email;
                }
                if (!string.IsNullOrEmpty(empCurrent.IdEmpresaNavigation.WhatsMessenger))
                {
                    endereco_emitente = endereco_emitente + "\nWhatsApp: " + empCurrent.IdEmpresaNavigation.WhatsMessenger;
                }
            }
        }


        /// <summary>
        /// Renders one pre-sale item with no trailing newline; callers add it. In bar mode the
        /// first line is code and description, an optional composition line follows, and the last
        /// line holds quantity and unit (plus unit price when there is no discount or surcharge)
        /// with the net total pushed to the right edge. The other mode adds a zero-padded item
        /// number and a tax-rate column and, for discounted or surcharged items, a breakdown line
        /// before a right-aligned total line.
        /// </summary>
        private static string getLinhaItemPreVenda(ItensPreVenda it, int maxPosicoes, bool barRestaurante)
        {
            string cupomTmp = "";
            /////////////////RESTAURANTE BAR
            if (barRestaurante)
            {
                //MONTA A PRIMEIRA LINHA
                #region linha1
                int tamColuna = maxPosicoes / 2;
                int tamCodigo = (it.CodigoProduto + " ").Length;
                int maiorDescLin = maxPosicoes - tamCodigo;

                if (maiorDescLin > it.Descricao.Length)
                {
                    maiorDescLin = it.Descricao.Length;
                }
                // The description is printed in full and is not cut to maxPosicoes, so one item's
                // first row can be longer than the printer width.
                cupomTmp = cupomTmp + it.CodigoProduto + " " + it.Descricao + "\n";

                if (!string.IsNullOrEmpty(it.Composicao))
                    cupomTmp = cupomTmp + " => " + it.Composicao + "\n";

                //MONTA A SEGUNDA LINHA
                #region linha2
                if (it.Desconto > 0 || it.Acrescimo > 0)
                {
                    // Padding the total to maxPosicoes minus the left part's length right-aligns
                    // it on the same row: with 48 columns and a 10-character left part the total
                    // is padded to 38 and ends in column 48.
                    string total = it.ValorTotalLiquido.ToString("c2");
                    string item2 = (it.Quantidade.ToString("n3") + " " + it.CodigoUnidade);
                    cupomTmp += item2;
                    cupomTmp += total.PadLeft((maxPosicoes - item2.Length), ' ');
                }
                else
                {
                    string total = it.ValorTotalLiquido.ToString("c2");
                    // Only items without discount or surcharge show " x " and the unit price; for
                    // the others the row carries just quantity, unit and total.
                    string item2 = (it.Quantidade.ToString("n3") + " " + it.CodigoUnidade + " x " + it.ValorUnitario.ToString("c2"));
                    cupomTmp += item2;
                    cupomTmp += total.PadLeft((maxPosicoes - item2.Length), ' ');
                }
                #endregion linha2
                #endregion linha1
            }
            ////////////////FIM RESTAURANTE BAR
            else
            {
                //MONTA A PRIMEIRA LINHA
                #region linha1
                int tamColuna = maxPosicoes / 2;
                int tamCodigo = (it.NumeroItem.ToString().PadLeft(5, '0') + "  " + it.CodigoProduto + " ").Length;
                int maiorDescLin = maxPosicoes - tamCodigo;

                if (maiorDescLin > it.Descricao.Length)
                {
                    maiorDescLin = it.Descricao.Length;
                }
                // The item number is zero-padded to five digits, so item 7 prints as 00007,
                // followed by two spaces, the code and the description.
                cupomTmp = cupomTmp + it.NumeroItem.ToString().PadLeft(5, '0') + "  " + it.CodigoProduto + " " + it.Descricao + "\n";

                string item2Ali = "";
                // A stored tax-rate text other than "00" is used as-is in a 10-column field;
                // otherwise the numeric rate is printed with two decimals in a 7-column field, so
                // the quantity after it starts in a different column in the two cases.
                if (!string.IsNullOrEmpty(it.AliquotaStr) && it.AliquotaStr != "00")
                {
                    item2Ali = it.AliquotaStr.PadRight(10, ' ');
                }
                else
                {
                    item2Ali = it.Aliquota.ToString("n2").PadRight(7, ' ');
                }

                //MONTA A SEGUNDA LINHA
                #region linha2
                if (it.Desconto > 0 || it.Acrescimo > 0)
                {
                    string total = it.ValorTotalLiquido.ToString("c2");
                    // With a discount or surcharge this row ends in a newline and carries no
                    // price; the arithmetic goes on the next row and the total on a row of its
                    // own.
                    string item2 = item2Ali + "  " + it.Quantidade.ToString("n3") + " " + it.CodigoUnidade + "\n";
                    cupomTmp += item2;
                    //ADICIONA A LINHA COM O VALORES PARA DESCONTO ACRESCIMO E SOMA ITEM
                    string linhaDesc = (it.ValorUnitario * it.Quantidade).ToString("n2");
                    if (it.Acrescimo > 0)
                    {
                        linhaDesc = linhaDesc + " + " + it.Acrescimo.ToString("n2");
                    }
                    if (it.Desconto > 0)
                    {
                        linhaDesc = linhaDesc + " - " + it.Desconto.ToString("n2");
                    }
                    // "Desc./Acré.:" is 12 characters, so padding the breakdown to maxPosicoes -
                    // 12 ends it at the right edge. The breakdown is unit price times quantity,
                    // then "+ surcharge" and "- discount", each only when positive: unit 10,
                    // quantity 3, surcharge 2, discount 1 prints 30 + 2 - 1 in the culture's
                    // number format. The row below shows the stored ValorTotalLiquido, not the
                    // result of this arithmetic.
                    cupomTmp = cupomTmp + "Desc./Acré.:" + linhaDesc.PadLeft((maxPosicoes - 12), ' ') + "\n";
                    cupomTmp += total.PadLeft(maxPosicoes, ' ');
                }
                else
                {
                    string total = it.ValorTotalLiquido.ToString("c2");
                    string item2 = item2Ali + "  " + it.Quantidade.ToString("n3") + " " + it.CodigoUnidade + " x " + it.ValorUnitario.ToString("c2") + "\n";
                    cupomTmp += item2;
                    // Without discount or surcharge the net total also takes a full-width row of
                    // its own, right-aligned under the quantity row.
                    cupomTmp += (it.ValorTotalLiquido.ToString("c2")).PadLeft(maxPosicoes, ' ');
                }
                #endregion linha2
                #endregion linha1
            }
            return cupomTmp;
        }

        /// <summary>
        /// Builds and sends the pre-sale summary: header, date and id, table or reference,
        /// customer, seller and partner, a notice, item lines (optionally grouped by product),
        /// footer totals, payment method, comments and a signature line. The pre-sale, its items
        /// and the people are read first. The printer comes from the pre-sale's ECF id and the
        /// company from idEmp, with the first company as fallback. The pre-sale must exist, since
        /// dav is dereferenced immediately.
        /// </summary>
        public static void ImprimirPreVenda(long idPreVendas, int idImpNaoFiscal, int idEmp, DadosContext db)
        {
            Models.PreVendas dav = db.PreVendas.Include(it => it.ItensPreVenda).FirstOrDefault(it => it.IdPreVendas == idPreVendas);
            // A null person id is replaced by 0 so the comparison runs on a non-nullable value;
            // when nothing matches, the lookup is null and the related line is left out.
            Pessoa cli = db.Pessoa.FirstOrDefault(it => it.IdPessoa == (dav.IdClientes ?? 0));
            Pessoa ven = db.Pessoa.FirstOrDefault(it => it.IdPessoa == (dav.IdVendedor ?? 0));
            Pessoa parceiro = db.Pessoa.FirstOrDefault(it => it.IdPessoa == (dav.IdParceiro ?? 0));
            // Only the general-parameters row flagged as default is used; with none, param is null
            // and every option read from it counts as off.
            ParametrosGerais param = db.ParametrosGerais.FirstOrDefault(it => it.Padrao);

            string cupomTemp = "";
            ImpNaoFiscais impNaoFiscal = Util.GetImpNaoFiscal(dav.IdEcf.GetValueOrDefault(), db);
            // Width rule shared by every printout here: 50 columns unless the printer reports more
            // than 30, so 48 gives 48, 30 gives 50, and a missing printer keeps 50.
            int tamanho = 50;
            if (impNaoFiscal != null)
            {
                if (impNaoFiscal.TotColunas > 30)
                {
                    tamanho = impNaoFiscal.TotColunas;
                }
            }
            int tamanhoTerco = tamanho / 3;
            // Half width splits the two-column rows: with 50 columns each half is 25, and with an
            // odd width such as 41 both halves are 20, leaving the last column empty.
            int tamanhoMeio = tamanho / 2;

            //DADOS DO EMITENTES
            string emitente = "";
            string doc_emitente = "";
            string endereco_emitente = "";
            string texto = "";
            string texto2 = "";
            string texto3 = "";
            string NomeCliente = "";
            string docCliente = "";
            string NomeVendedor = "";
            string NomeParceiro = "";
            string qrcode = "";
            // The QR code text is produced only when the printer asks for it on pre-sales;
            // otherwise qrcode stays empty and is sent as an empty string.
            if (impNaoFiscal.ImprimirQrcodePreVenda)
            {
                qrcode = DorsaTix.Helpers.UtilCliServ.GetCodigoPreVenda(dav.IdPreVendas, dav.ValorTotalLiquido);
            }

            // The company is loaded with its person and both natural- and legal-person records so
            // GetCabecalho can read name, trade name and tax number; if idEmp matches nothing, the
            // first company returned is used instead.
            Empresas empCurrent = db.Empresas.Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaFisica).Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaJuridica).FirstOrDefault(it => it.IdEmpresa == idEmp);
            if (empCurrent == null)
            {
                empCurrent = db.Empresas.Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaFisica).Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaJuridica).FirstOrDefault();
            }

            // Must run before IncluiCabecalho, which only copies the strings filled here.
            GetCabecalho(ref emitente, ref doc_emitente, ref endereco_emitente, empCurrent, tamanho, db);

            //DADOS DE IDENTIFICAÇÃO DO CLIENTE
            if (cli != null)
            {
                // The customer document follows the same rule as the issuer's: CPF mask for a
                // natural person first, CNPJ mask for a legal person second, otherwise empty.
                NomeCliente = cli.Nome;
                if (cli.PessoaFisica != null)
                {
                    docCliente = string.Format(@"{0:000\.000\.000\-00}", cli.PessoaFisica.Cpf);
                }
                else if (cli.PessoaJuridica != null)
                {
                    docCliente = string.Format(@"{0:00\.000\.000\/0000\-00}", cli.PessoaJuridica.Cnpj);
                }
            }
            if (ven != null)
            {
                NomeVendedor = ven.IdPessoa + " - " + ven.Nome;
            }
            if (parceiro != null)
            {
                NomeParceiro = "Parceiro: " + parceiro.IdPessoa + " - " + parceiro.Nome + "\n";
            }
            // The header reaches texto through the Conteudo ref; the copy put in cupomTemp is lost
            // when cupomTemp is reassigned below, so texto is what carries the header into the
            // output.
            IncluiCabecalho(ref cupomTemp, emitente, doc_emitente, endereco_emitente, ref texto);

            string info_Cliente = "";
            string info_Vendedor = "";
            string info_BreakLine = "";
            if (!string.IsNullOrEmpty(NomeCliente))
            {
                info_Cliente = "Cliente: " + NomeCliente + "\n";
                // The Documento line is printed even when docCliente is empty, unless the company
                // switches the customer document off.
                if (!empCurrent.NaoImprmirDocCliEmpNaoFiscal)
                    info_Cliente = info_Cliente + "Documento: " + docCliente + "\n";

                // The customer address block needs the default-parameters flag and is only reached
                // when a customer name exists; each part is skipped when empty, but the phone line
                // is always added, followed by a blank line.
                if (param != null && param.ImpClienteNoComprovante)
                {
                    if (cli != null)
                    {
                        if (!string.IsNullOrEmpty(cli.Logradouro))
                        {
                            info_Cliente = info_Cliente + "\nEndereço: " + cli.Logradouro + " N°" + cli.Numero + "\n";
                        }
                        if (!string.IsNullOrEmpty(cli.Complemento))
                        {
                            info_Cliente = info_Cliente + "Complemento: " + cli.Complemento + "\n";
                        }
                        if (!string.IsNullOrEmpty(cli.PontoReferencia))
                        {
                            info_Cliente = info_Cliente + "Pontos ref.: " + cli.PontoReferencia + "\n";
                        }
                        if (!string.IsNullOrEmpty(cli.Bairro))
                        {
                            info_Cliente = info_Cliente + "Bairro: " + cli.Bairro + "\n";
                        }
                        info_Cliente = info_Cliente + "\nTELEFONE: " + cli.Telefone + "\n";
                        info_Cliente = info_Cliente + "\n";
                    }

                }

            }
            if (!string.IsNullOrEmpty(NomeVendedor))
            {
                info_Vendedor = "Vendedor: " + NomeVendedor + "\n";
            }


            string info_Mesa = "";
            // In bar mode the reference line always prints, with the time since the pre-sale
            // started while it has no Coo value; outside bar mode a reference line appears only
            // when a reference is set.
            if (empCurrent.BarRestaurante)
            {
                string tempoMesa = "";
                if (!dav.Coo.HasValue)
                {
                    try
                    {
                        // Only the Hours, Minutes and Seconds components are printed, so the hour
                        // field runs 0 to 23 and whole days are dropped: 1 day 2 h 5 min shows
                        // 02:05:00. Any exception leaves tempoMesa empty and the line prints
                        // without a time.
                        TimeSpan perman = DateTime.Now - dav.DataInicioEmissao;
                        tempoMesa = "  Permanência: " + perman.Hours.ToString("00") + ":" + perman.Minutes.ToString("00") + ":" + perman.Seconds.ToString("00");
                    }
                    catch
                    {

                    }
                }
                string mesaEtempo = "Ref.: " + dav.NomeReferencia + "\n";
                info_Mesa = info_Mesa + mesaEtempo + tempoMesa + "\n";
            }
            else
            {
                if (!string.IsNullOrEmpty(dav.NomeReferencia))
                    info_Mesa = "Referência: " + dav.NomeReferencia + "\n";
            }

            string tipoDanfe = "";
            if (empCurrent.BarRestaurante)
            {
                // The centered title names the table in bar mode; elsewhere it is a fixed heading.
                tipoDanfe = centralizaTexto("RESUMO MESA " + dav.NomeReferencia, tamanho);
            }
            else
            {
                tipoDanfe = centralizaTexto("DOCUMENTO AUXILIAR", tamanho);
            }
            //MENSAGENS PARA USO INTERNO DA EMPRESA
            string info_documentInterno = "NÃO É DOCUMENTO FISCAL – NÃO É VÁLIDO COMO RECIBO E COMO GARANTIA DE MERCADORIA\n" +
                                         "- NÃO COMPROVA PAGAMENTO\n";
            // Bar mode replaces the two-line non-fiscal notice with a single partial-summary line.
            if (empCurrent.BarRestaurante)
            {
                info_documentInterno = "RESUMO PARCIAL DA MESA\n";
            }

            // The column header mirrors getLinhaItemPreVenda's layout: the left half names the
            // fields that begin a row and the right half those that end it, followed by a dashed
            // rule. Bar mode drops the item and tax-rate columns, matching the bar-mode item
            // lines.
            string cabItens = "Item      Código".PadRight(tamanhoMeio, ' ') + "Produto".PadLeft(tamanhoMeio, ' ') + "\n" +
                       "Alíquota  Unidades".PadRight(tamanhoMeio, ' ') + "Total".PadLeft(tamanhoMeio, ' ') + "\n" +
                        new string('-', tamanho) + "\n";
            if (empCurrent.BarRestaurante)
            {
                cabItens = "Código".PadRight(tamanhoMeio, ' ') + "Produto".PadLeft(tamanhoMeio, ' ') + "\n" +
                          "Unidades".PadRight(tamanhoMeio, ' ') + "Total".PadLeft(tamanhoMeio, ' ') + "\n" +
                           new string('-', tamanho) + "\n";
            }

            // Top block order: dashed rule, issue date in the left half and the id zero-padded to
            // six digits in the right half (id 123 prints IDENT: 000123), the reference line,
            // another rule, customer, seller, partner, notice, rule, title and column header.
            cupomTemp = new string('-', tamanho) + "\n" +
                        dav.DataInicioEmissao.ToString("dd/MM/yyyy HH:mm").PadRight(tamanhoMeio, ' ') +
                        ("IDENT: " + dav.IdPreVendas.ToString().PadLeft(6, '0')).PadLeft(tamanhoMeio, ' ') + "\n" +
                        info_Mesa + new string('-', tamanho) + "\n" +
                        info_Cliente + info_Vendedor + NomeParceiro + info_BreakLine + info_documentInterno +
                        new string('-', tamanho) + "\n" + tipoDanfe + "\n" +
                        cabItens;
            // texto already holds the header, so this append places the top block directly under
            // it.
            texto += cupomTemp;

            //IMPRIME OS ITENS

            var itensCupom = dav.ItensPreVenda.Where(it => it.IdSituacoesItens == 1);

            // Only items whose status id is 1 reach the printout; with grouping off the list keeps
            // the order in which the loaded items are enumerated.
            List<ItensPreVenda> listItensCupom = new List<ItensPreVenda>();

            // When grouping is on, lines with the same product id are merged into the first one
            // found. Quantity, net total, discount and surcharge are summed onto a detached copy of
            // that entity, so the grouped values are what is printed.
            if (impNaoFiscal != null && impNaoFiscal.AgruparItensIguais)
            {
                foreach (var item in itensCupom)
                {
                    ItensPreVenda itemRet = listItensCupom.FirstOrDefault(it => it.IdProdutos == item.IdProdutos);
                    if (itemRet == null)
                    {
                        // CurrentValues.ToObject builds a new, untracked entity holding the scalar
                        // values, so the sums below change only this copy and not the tracked item
                        // that a later SaveChanges on this context would write; the copy has no
                        // navigation properties loaded.
                        listItensCupom.Add((ItensPreVenda)db.Entry(item).CurrentValues.ToObject());
                    }
                    else
                    {
                        // Unit price and description stay those of the first line for the product,
                        // so the breakdown shows that unit price times the summed quantity.
                        // Example: lines of 2 and 3 units become one line of 5 units, with both
                        // net totals, discounts and surcharges added.
                        itemRet.Quantidade = itemRet.Quantidade + item.Quantidade;
                        itemRet.ValorTotalLiquido = itemRet.ValorTotalLiquido + item.ValorTotalLiquido;

                        itemRet.Desconto = itemRet.Desconto + item.Desconto;
                        itemRet.Acrescimo = itemRet.Acrescimo + item.Acrescimo;
                    }
                }
            }
            else
            {
                listItensCupom = itensCupom.ToList();
            }

            // Each item gets one newline here on top of the ones getLinhaItemPreVenda puts between
            // its own rows, so consecutive items start on fresh lines without a blank line between
            // them.
            foreach (var it in listItensCupom)
            {
                if (empCurrent.BarRestaurante)
                {
                    cupomTemp = getLinhaItemPreVenda(it, tamanho, true) + "\n";
                }
                else
                {
                    cupomTemp = getLinhaItemPreVenda(it, tamanho, false) + "\n";
                }
                texto = texto + cupomTemp;
            }

            string Rodape = "";

            // With OutraOs set, the footer sums the quantity of items whose product code is "1"
            // and shows discount and surcharge; otherwise it sums the quantity of every item with
            // status 1. Both read dav.ItensPreVenda directly, so grouping does not affect them.
            if (param != null && param.OutraOs)
            {
                // The summed quantity uses "f3", so 4 prints with three decimals in the culture's
                // format, such as 4.000 or 4,000.
                Rodape = Rodape + new string('-', tamanho) + "\n" + "QUANTIDADE ÁGUAS: " + dav.ItensPreVenda.Where(it => it.IdSituacoesItens == 1 && it.CodigoProduto == "1").Sum(it=>it.Quantidade).ToString("f3") + "\n";
                if (dav.Desconto > 0)
                {
                    Rodape = Rodape + "Desconto: " + ("-" + dav.Desconto.ToString("c2")).PadLeft(tamanho - 10, ' ') + "\n";
                }
                if (dav.Acrescimo > 0)
                {
                    Rodape = Rodape + "Acréscimo: " + ("+" + dav.Acrescimo.ToString("c2")).PadLeft(tamanho - 11, ' ') + "\n";
                }
            }
            else
            {
                Rodape = Rodape + new string('-', tamanho) + "\n" + "QUANTIDADE ITENS: " + dav.ItensPreVenda.Where(it => it.IdSituacoesItens == 1).Sum(it => it.Quantidade).ToString("f3") + "\n";
            }
            // Bar mode adds subtotal, discount and a service line for the surcharge; each label's
            // length is subtracted from the width so the amount ends at the right edge, e.g.
            // "Sub-Total: " is 11 characters.
            if (empCurrent.BarRestaurante)
            {
                Rodape = Rodape + "Sub-Total: " + dav.Subtotal.ToString("c2").PadLeft(tamanho - 11, ' ') + "\n";
                if (dav.Desconto > 0)
                {
                    Rodape = Rodape + "Desconto: " + ("-" + dav.Desconto.ToString("c2")).PadLeft(tamanho - 10, ' ') + "\n";
                }
                if (dav.Acrescimo > 0)
                {
                    Rodape = Rodape + "SERVIÇO: " + ("+" + dav.Acrescimo.ToString("c2")).PadLeft(tamanho - 9, ' ') + "\n";
                }
            }
            // "T O T A L   R $" is 15 characters, so the amount is padded to tamanho - 15: with 48
            // columns it fills 33 columns and ends at column 48. The footer goes before this line,
            // and the whole block follows the item lines in texto.
            cupomTemp = "\n" + "T O T A L   R $" + dav.ValorTotalLiquido.ToString("c2").PadLeft(tamanho - 15, ' ') + "\n";
            if (!string.IsNullOrEmpty(Rodape))
            {
                cupomTemp = Rodape + cupomTemp;
            }
            texto += cupomTemp;

            // The payment method line appears only when the pre-sale names a method and that
            // method exists.
            if (dav.IdFormaPagamento.HasValue)
            {
                FormaPagamento forma = db.FormaPagamento.FirstOrDefault(it => it.IdFormaPagamento == dav.IdFormaPagamento.Value);
                if (forma != null)
                {
                    texto += forma.Descricao + "\n";
                }
            }

            if (!string.IsNullOrEmpty(empCurrent.ComentarioPreVenda))
            {
                texto = texto + ("\n" + empCurrent.ComentarioPreVenda + "\n\n");
            }

            if (!string.IsNullOrEmpty(dav.Observacao))
            {
                texto += "\n" + dav.Observacao;
            }
            // The signature line closes the text; everything is now in texto, which becomes the
            // single print job.
            texto = texto + "\n\nAss.: _____________________________\n";

            List<DorsaTix.MyModels.Impressao.ImprimirTextoDado> lisImpTextoDado = new List<DorsaTix.MyModels.Impressao.ImprimirTextoDado>();

            // A single job with id 1 and cozinha false. The printer settings are copied field by
            // field into the object Imprimir serializes, so a new printer setting must be added to
            // this list and to the matching lists in the other methods to appear in the output
            // JSON.
            DorsaTix.MyModels.Impressao.ImprimirTextoDado impTextoPreVenda = new DorsaTix.MyModels.Impressao.ImprimirTextoDado();
            impTextoPreVenda.id = 1;
            impTextoPreVenda.texto = texto;
            impTextoPreVenda.cozinha = false;
            impTextoPreVenda.qrCode = qrcode;
            impTextoPreVenda.impNaoFiscais = new DorsaTix.MyModels.Impressao.ImpNaoFiscaisDado()
            {
                Ativa = impNaoFiscal.Ativa,
                Autentica = impNaoFiscal.Autentica,
                Descricao = impNaoFiscal.Descricao,
                EnderecoRemoto = impNaoFiscal.EnderecoRemoto,
                Gaveta = impNaoFiscal.Gaveta,
                IdImpNaoFiscais = impNaoFiscal.IdImpNaoFiscais,
                IdModelo = impNaoFiscal.IdModelo,
                ImpressaoRemota = impNaoFiscal.ImpressaoRemota,
                ImprimirContaClienteNota = impNaoFiscal.ImprimirContaClienteNota,
                ImprimirFechamento = impNaoFiscal.ImprimirFechamento,
                ImprimirNota55Remota = impNaoFiscal.ImprimirNota55Remota,
                ImprimirNota65Remota = impNaoFiscal.ImprimirNota65Remota,
                MilisegundosAguarda = impNaoFiscal.MilisegundosAguarda,
                NaoImprimirReciboCredDeb = impNaoFiscal.NaoImprimirReciboCredDeb,
                PortaCom = impNaoFiscal.PortaCom,
                TamFonte = impNaoFiscal.TamFonte,
                TamFonteCozinha = impNaoFiscal.TamFonteCozinha,
                TotColunas = impNaoFiscal.TotColunas,
                ViasContaCliente = impNaoFiscal.ViasContaCliente,
                ViasCozinha = impNaoFiscal.ViasCozinha,
                ViasDav = impNaoFiscal.ViasDav,
                ViasDevolucao = impNaoFiscal.ViasDevolucao,
                ViasEntradaSaida = impNaoFiscal.ViasEntradaSaida,
                ViasOs = impNaoFiscal.ViasOs,
                ViasOsgenerica = impNaoFiscal.ViasOsgenerica,
                ViasPdv = impNaoFiscal.ViasPdv,
                ViasPreVenda = impNaoFiscal.ViasPreVenda,
                ViasSangriaSuprimento = impNaoFiscal.ViasSangriaSuprimento,
                AgruparItensIguais = impNaoFiscal.AgruparItensIguais,
                CaminhoImpressora = impNaoFiscal.CaminhoImpressora,
                CozinhaCompozicaoLinha = impNaoFiscal.CozinhaCompozicaoLinha,
                ImprimirReciboNota = impNaoFiscal.ImprimirReciboNota,
                ViasDelivery = impNaoFiscal.ViasDelivery,
                ViasViagem = impNaoFiscal.ViasViagem,
                CaminhoRemoto = impNaoFiscal.CaminhoRemoto,
                ImprimirCozinhaRemota = impNaoFiscal.ImprimirCozinhaRemota
            };
            lisImpTextoDado.Add(impTextoPreVenda);

            // How the job is delivered depends on the copied CaminhoRemoto; see Imprimir.
            Imprimir(lisImpTextoDado);
        }

        /// <summary>
        /// Builds the cash-register closing report for one malote: header, operator and date block,
        /// products sold, totals per table and per seller, one line per listaDado entry and the
        /// register total, then observations and two signature lines. The printer comes from idECF.
        /// From listaDado the printed part uses Descricao, Valor, listaDescricao and TotalCaixa, so
        /// those amounts are computed by the caller.
        /// </summary>
        public static void ImprimirFechamento(int idECF, int idEmp, Models.MaloteCuponsFiscais maloteCupomFiscal, List<DorsaTix.MyModels.ListaDado.ListaDado> listaDado, int idImpNaoFiscal, DadosContext db)
        {
            string cupomTemp = "";
            Dictionary<string, decimal> dictGrupoForma = new Dictionary<string, decimal>();

            ImpNaoFiscais impNaoFiscal = Util.GetImpNaoFiscal(idECF, db);

            int tamanho = 50;
            if (impNaoFiscal != null)
            {
                if (impNaoFiscal.TotColunas > 30)
                {
                    tamanho = impNaoFiscal.TotColunas;
                }
            }

            int tamanhoTerco = tamanho / 3;
            int tamanhoMeio = tamanho / 2;

            // In this method info_documentInterno is just a full-width dashed rule placed around
            // the operator block.
            string info_documentInterno = new string('-', tamanho);

            foreach (var item in listaDado)
            {
                FormaPagamento forma = db.FormaPagamento.FirstOrDefault(it => it.IdFormaPagamento == item.Id);
                if (forma != null)
                {
                    GrupoFormaPagamento grupoFor = db.GrupoFormaPagamento.FirstOrDefault(it => it.IdGrupoFormaPagamento == forma.IdGrupoFormaPagamento);
                    if (grupoFor != null)
                    {
                        if (!dictGrupoForma.ContainsKey(grupoFor.Descricao))
                        {
                            dictGrupoForma.Add(grupoFor.Descricao, item.Valor);
                        }
                        else
                        {
                            dictGrupoForma[grupoFor.Descricao] += item.Valor;


                        }

                    }
                    else
                    {
                        if (!dictGrupoForma.ContainsKey("SEM GRUPO"))
                        {
                            dictGrupoForma.Add("SEM GRUPO", item.Valor);
                        }
                        else
                        {
                            dictGrupoForma["SEM GRUPO"] += item.Valor;
                        }
                    }
                }
            }

            decimal totalCaixa = 0;
            // The register total comes from the first entry whose listaDescricao is non-empty; if
            // no entry has one, it prints as 0.
            var totLDado = listaDado.FirstOrDefault(it => it.listaDescricao != "" && it.listaDescricao != null);
            if (totLDado != null)
            {
                totalCaixa = totLDado.TotalCaixa;
            }
            Empresas empCurrent = db.Empresas.Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaFisica).Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaJuridica).FirstOrDefault(it => it.IdEmpresa == idEmp);
            if (empCurrent == null)
            {
                empCurrent = db.Empresas.Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaFisica).Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaJuridica).FirstOrDefault();
            }
            //DADOS DO EMITENTES
            string emitente = "";
            string doc_emitente = "";
            string endereco_emitente = "";

            GetCabecalho(ref emitente, ref doc_emitente, ref endereco_emitente, empCurrent, tamanho, db);

            // The operator name is printed as stored; a null becomes an empty field through string
            // concatenation.
            string info_Operador = "";
            info_Operador = maloteCupomFiscal.Operador;

            string texto = "";
            string texto2 = "";
            string texto3 = "";
            IncluiCabecalho(ref cupomTemp, emitente, doc_emitente, endereco_emitente, ref texto);
            // The date falls back to now when the malote has no fiscal closing date; "ddd" appends
            // the abbreviated weekday name of the current culture.
            texto += centralizaTexto("FECHAMENTO DE CAIXA\n", tamanho) + centralizaTexto("*** " + impNaoFiscal.Descricao + " ***\n", tamanho) +
                     info_documentInterno + "\nOPERADOR: " + info_Operador + "\nDATA: " + (maloteCupomFiscal.DataFiscalFechamento ?? DateTime.Now).ToString("dd/MM/yyyy ddd") + "     Nº CAIXA: " + maloteCupomFiscal.Numero + "\n" +
                     info_documentInterno + "\n";
            //ITENS MAIS VENDIDOS
            if (db.ItensCupomFiscal.Include(it => it.IdCupomFiscalVendaNavigation).Any(it => it.IdCupomFiscalVendaNavigation.IdMaloteCuponsFiscais == maloteCupomFiscal.IdMaloteCuponsFiscais && it.IdSituacoesItens == 1 && it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1))
            {
                // Reached only when the malote has at least one item with status id 1 on a sale
                // with status id 1, the same filter every query in this section repeats.
                texto += centralizaTexto("*** PRODUTOS VENDIDOS ***\n\n", tamanho);
                texto += "CODIGO   NOME  QTD  " + "VALOR".PadLeft(tamanho - 20, ' ') + "\n";
                var itensVendidos = db.ItensCupomFiscal.Include(it => it.IdCupomFiscalVendaNavigation).Where(it => it.IdCupomFiscalVendaNavigation.IdMaloteCuponsFiscais == maloteCupomFiscal.IdMaloteCuponsFiscais && it.IdSituacoesItens == 1 && it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1);

                // Distinct product ids are read once, then each product runs three more queries
                // (first row for code and description, quantity sum, value sum), so this section
                // costs three database round trips per product sold.
                var lisIdProds = itensVendidos.Select(it => it.IdProdutos).Distinct().ToList();

                decimal totVal = 0;
                decimal totQtd = 0;

                foreach (var item in lisIdProds)
                {
                    // Code and description come from the first matching row, so if they differ
                    // between sales of the same product only one version is printed.
                    var prod = db.ItensCupomFiscal.Include(it => it.IdCupomFiscalVendaNavigation).FirstOrDefault(it => it.IdCupomFiscalVendaNavigation.IdMaloteCuponsFiscais == maloteCupomFiscal.IdMaloteCuponsFiscais && it.IdSituacoesItens == 1 && it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1 && it.IdProdutos == item);

                    var qtdTotProd = db.ItensCupomFiscal.Include(it => it.IdCupomFiscalVendaNavigation).Where(it => it.IdCupomFiscalVendaNavigation.IdMaloteCuponsFiscais == maloteCupomFiscal.IdMaloteCuponsFiscais && it.IdSituacoesItens == 1 && it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1 && it.IdProdutos == item).Sum(it => it.Quantidade);

                    var valTotProd = db.ItensCupomFiscal.Include(it => it.IdCupomFiscalVendaNavigation).Where(it => it.IdCupomFiscalVendaNavigation.IdMaloteCuponsFiscais == maloteCupomFiscal.IdMaloteCuponsFiscais && it.IdSituacoesItens == 1 && it.IdCupomFiscalVendaNavigation.IdSituacoesItens == 1 && it.IdProdutos == item).Sum(it => it.ValorTotalLiquido);

                    totQtd += qtdTotProd;
                    totVal += valTotProd;

                    texto += prod.CodigoProduto + "  " + prod.Descricao + "\n";
                    // Quantity and value are joined with six spaces and right-aligned together
                    // under the product line, ending at the last column.
                    texto += (qtdTotProd.ToString("f3") + "      " + valTotProd.ToString("n2")).PadLeft(tamanho, ' ') + "\n";
                }
                texto += "\nTOTAL: " + totQtd.ToString("f3") + "     " + totVal.ToString("n2") + "\n\n";

            }

            //INFO MESAS RESTAURANTE
            if (db.CupomFiscalVenda.Any(it => it.IdSituacoesItens == 1))
            {
                // The guard checks for an active sale anywhere in the table, not only in this
                // malote, while the queries inside are limited to this malote.
                texto += centralizaTexto("*** TOTAIS MESAS ***\n\n", tamanho);
                texto += "MESA" + "VALOR".PadLeft(tamanho - 4, ' ') + "\n";

                // Sales whose reference contains BALCÃO or BALCAO are left out here and summed
                // together further down; sales with no reference appear in neither part.
                var mesaCupomF = db.CupomFiscalVenda.Where(it => it.IdMaloteCuponsFiscais == maloteCupomFiscal.IdMaloteCuponsFiscais && it.IdSituacoesItens == 1 && it.NomeReferenciaPreVenda != null && !it.NomeReferenciaPreVenda.Contains("BALCÃO") && !it.NomeReferenciaPreVenda.Contains("BALCAO"));
                var lisMesa = mesaCupomF.Select(it => it.NomeReferenciaPreVenda).Distinct().ToList();

                foreach (var item in lisMesa)
                {
                    // Each distinct reference gets its summed net value, right-aligned against the
                    // name: a 7-character name with 48 columns pads the value to 41.
                    var mesacur = db.CupomFiscalVenda.Where(it => it.IdMaloteCuponsFiscais == maloteCupomFiscal.IdMaloteCuponsFiscais && it.IdSituacoesItens == 1 && it.NomeReferenciaPreVenda == item).Sum(it => it.ValorTotalLiquido);
                    texto += item + mesacur.ToString("n2").PadLeft(tamanho - item.Length, ' ') + "\n";
                }


                // All counter sales, spelled with or without the accent, collapse into one BALCÃO
                // line.
                if (db.CupomFiscalVenda.Any(it => it.IdMaloteCuponsFiscais == maloteCupomFiscal.IdMaloteCuponsFiscais && it.IdSituacoesItens == 1 && (it.NomeReferenciaPreVenda.Contains("BALCÃO") || it.NomeReferenciaPreVenda.Contains("BALCAO"))))
                {
                    var mesacur = db.CupomFiscalVenda.Where(it => it.IdMaloteCuponsFiscais == maloteCupomFiscal.IdMaloteCuponsFiscais && it.IdSituacoesItens == 1 && (it.NomeReferenciaPreVenda.Contains("BALCÃO") || it.NomeReferenciaPreVenda.Contains("BALCAO"))).Sum(it => it.ValorTotalLiquido);
                    texto += "\n" + "BALCÃO" + mesacur.ToString("n2").PadLeft(tamanho - 6, ' ') + "\n\n";

                }

            }


            //INFO ATENDENTES
            if (db.CupomFiscalVenda.Any(it => it.IdSituacoesItens == 1))
            {
                // Same pattern for sellers: one line per distinct seller id with its summed net
                // value, then one line for sales without a seller; the guard has the same
                // whole-table scope as the tables section.
                texto += centralizaTexto("*** TOTAIS ATENDENTES ***\n\n", tamanho);
                texto += "ATENDENTE" + "VALOR".PadLeft(tamanho - 9, ' ') + "\n";

                var cfiscalat = db.CupomFiscalVenda.Where(it => it.IdMaloteCuponsFiscais == maloteCupomFiscal.IdMaloteCuponsFiscais && it.IdSituacoesItens == 1 && it.IdVendedor != null);
                var lisIdAtendentes = cfiscalat.Select(it => it.IdVendedor).Distinct().ToList();

                foreach (var item in lisIdAtendentes)
                {
                    var atend = db.CupomFiscalVenda.Where(it => it.IdMaloteCuponsFiscais == maloteCupomFiscal.IdMaloteCuponsFiscais && it.IdSituacoesItens == 1 && it.IdVendedor == item).Sum(it => it.ValorTotalLiquido);
                    // The seller's name is fetched per id, and its length sets the padding so the
                    // amount ends at the right edge.
                    var atendD = db.Pessoa.FirstOrDefault(it => it.IdPessoa == item);
                    texto += atendD.Nome + atend.ToString("n2").PadLeft(tamanho - atendD.Nome.Length, ' ') + "\n";
                }


                if (db.CupomFiscalVenda.Any(it => it.IdMaloteCuponsFiscais == maloteCupomFiscal.IdMaloteCuponsFiscais && it.IdSituacoesItens == 1 && it.IdVendedor == null))
                {
                    var atend = db.CupomFiscalVenda.Where(it => it.IdMaloteCuponsFiscais == maloteCupomFiscal.IdMaloteCuponsFiscais && it.IdSituacoesItens == 1 && it.IdVendedor == null).Sum(it => it.ValorTotalLiquido);
                    texto += "\n" + "SEM ATENDENTE" + atend.ToString("n2").PadLeft(tamanho - 13, ' ') + "\n\n";
                }


            }



            // Every listaDado entry prints in the caller's order, each followed by a blank line,
            // before the register total picked above.
            texto += centralizaTexto("*** TOTAIS ***\n\n", tamanho);
            foreach (var item in listaDado)
            {
                texto = texto + (item.Descricao + item.Valor.ToString("n2").PadLeft(tamanho - item.Descricao.Length, ' ') + "\n\n");
            }
            texto = texto + ("\n" + "TOTAL CAIXA:" + totalCaixa.ToString("n2").PadLeft(tamanho - 12, ' ') + "\n\n");
            // texto2 is still empty here, so it becomes a copy of the report; observations and
            // signatures are added to it and texto2 is what is sent.
            texto2 += texto;

            if (!string.IsNullOrEmpty(maloteCupomFiscal.Observacoes))
            {
                texto2 += "OBSERVAÇÕES: " + maloteCupomFiscal.Observacoes + "\n";
            }

            // Operator and supervisor signature blanks side by side, with fixed spacing that does
            // not follow tamanho.
            texto2 += "\n\n ________________      ________________ \n" +
                        "  Ass. operador         Ass. Supervisor\n";

            List<DorsaTix.MyModels.Impressao.ImprimirTextoDado> lisImpTextoDado = new List<DorsaTix.MyModels.Impressao.ImprimirTextoDado>();

            DorsaTix.MyModels.Impressao.ImprimirTextoDado impTextoPreVenda = new DorsaTix.MyModels.Impressao.ImprimirTextoDado();
            impTextoPreVenda.id = 1;
            impTextoPreVenda.texto = texto2;
            impTextoPreVenda.cozinha = false;
            impTextoPreVenda.qrCode = "";
            impTextoPreVenda.impNaoFiscais = new DorsaTix.MyModels.Impressao.ImpNaoFiscaisDado()
            {
                Ativa = impNaoFiscal.Ativa,
                Autentica = impNaoFiscal.Autentica,
                Descricao = impNaoFiscal.Descricao,
                EnderecoRemoto = impNaoFiscal.EnderecoRemoto,
                Gaveta = impNaoFiscal.Gaveta,
                IdImpNaoFiscais = impNaoFiscal.IdImpNaoFiscais,
                IdModelo = impNaoFiscal.IdModelo,
                ImpressaoRemota = impNaoFiscal.ImpressaoRemota,
                ImprimirContaClienteNota = impNaoFiscal.ImprimirContaClienteNota,
                ImprimirFechamento = impNaoFiscal.ImprimirFechamento,
                ImprimirNota55Remota = impNaoFiscal.ImprimirNota55Remota,
                ImprimirNota65Remota = impNaoFiscal.ImprimirNota65Remota,
                MilisegundosAguarda = impNaoFiscal.MilisegundosAguarda,
                NaoImprimirReciboCredDeb = impNaoFiscal.NaoImprimirReciboCredDeb,
                PortaCom = impNaoFiscal.PortaCom,
                TamFonte = impNaoFiscal.TamFonte,
                TamFonteCozinha = impNaoFiscal.TamFonteCozinha,
                TotColunas = impNaoFiscal.TotColunas,
                ViasContaCliente = impNaoFiscal.ViasContaCliente,
                ViasCozinha = impNaoFiscal.ViasCozinha,
                ViasDav = impNaoFiscal.ViasDav,
                ViasDevolucao = impNaoFiscal.ViasDevolucao,
                ViasEntradaSaida = impNaoFiscal.ViasEntradaSaida,
                ViasOs = impNaoFiscal.ViasOs,
                ViasOsgenerica = impNaoFiscal.ViasOsgenerica,
                ViasPdv = impNaoFiscal.ViasPdv,
                ViasPreVenda = impNaoFiscal.ViasPreVenda,
                ViasSangriaSuprimento = impNaoFiscal.ViasSangriaSuprimento,
                AgruparItensIguais = impNaoFiscal.AgruparItensIguais,
                CaminhoImpressora = impNaoFiscal.CaminhoImpressora,
                CozinhaCompozicaoLinha = impNaoFiscal.CozinhaCompozicaoLinha,
                ImprimirReciboNota = impNaoFiscal.ImprimirReciboNota,
                ViasDelivery = impNaoFiscal.ViasDelivery,
                ViasViagem = impNaoFiscal.ViasViagem,
                CaminhoRemoto = impNaoFiscal.CaminhoRemoto,
                ImprimirCozinhaRemota = impNaoFiscal.ImprimirCozinhaRemota
            };
            lisImpTextoDado.Add(impTextoPreVenda);

            Imprimir(lisImpTextoDado);
        }
        /// <summary>
        /// Prints a receipt for one cash movement, SUPRIMENTO or SANGRIA by the Suprimento flag:
        /// header, date and Idu, the person or vehicle, how the person's account is affected,
        /// movement type, value lines and a signature. The movement is loaded with its person,
        /// vehicle and type, and its printer comes from the movement's IdEcf.
        /// </summary>
        public static void ImprimirMaloteMovimento(int idMaloteMovimentos, int idImpNaoFiscal, int idEmp, DadosContext db)
        {

            MaloteMovimentos maloteMovimento = db.MaloteMovimentos.Include(it => it.IdPessoaNavigation).Include(it => it.IdPessoaNavigation.PessoaFisica).Include(it => it.IdPessoaNavigation.PessoaJuridica).Include(it => it.IdVeiculosNavigation).Include(it => it.IdTipoMovimentoNavigation).FirstOrDefault(it => it.IdMaloteMovimentos == idMaloteMovimentos);

            string cupomTemp = "";
            ImpNaoFiscais impNaoFiscal = Util.GetImpNaoFiscal(maloteMovimento.IdEcf, db);
            int tamanho = 50;
            if (impNaoFiscal != null)
            {
                if (impNaoFiscal.TotColunas > 30)
                {
                    tamanho = impNaoFiscal.TotColunas;
                }
            }

            int tamanhoTerco = tamanho / 3;
            int tamanhoMeio = tamanho / 2;

            string linha = new string('-', tamanho);

            //DADOS DO EMITENTES
            string NomeCliente = "";
            string docCliente = "";
            string emitente = "";
            string doc_emitente = "";
            string endereco_emitente = "";

            Empresas empCurrent = db.Empresas.Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaFisica).Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaJuridica).FirstOrDefault(it => it.IdEmpresa == idEmp);
            if (empCurrent == null)
            {
                empCurrent = db.Empresas.Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaFisica).Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaJuridica).FirstOrDefault();
            }

            GetCabecalho(ref emitente, ref doc_emitente, ref endereco_emitente, empCurrent, tamanho, db);

            // Person data relies on the navigation included above; the document uses the same CPF
            // and CNPJ masks as the other printouts.
            if (maloteMovimento.IdPessoa != null)
            {
                NomeCliente = maloteMovimento.IdPessoaNavigation.Nome;
                if (maloteMovimento.IdPessoaNavigation.PessoaFisica != null)
                {
                    docCliente = string.Format(@"{0:000\.000\.000\-00}", maloteMovimento.IdPessoaNavigation.PessoaFisica.Cpf);
                }
                else if (maloteMovimento.IdPessoaNavigation.PessoaJuridica != null)
                {
                    docCliente = string.Format(@"{0:00\.000\.000\/0000\-00}", maloteMovimento.IdPessoaNavigation.PessoaJuridica.Cnpj);
                }
            }
            string veiculosInter = "";
            // The vehicle prints as plate => name, and only when no person name is shown, since it
            // sits in the else branch below.
            if (maloteMovimento.IdVeiculos != null)
            {
                veiculosInter = maloteMovimento.IdVeiculosNavigation.Placa + " => " + maloteMovimento.IdVeiculosNavigation.Nome;
            }
            string nomeTipoMov = maloteMovimento.IdTipoMovimentoNavigation.Descricao;
            string contaPessoa = "";
            // Type codes map to text: 0 not changed, 1 credited, 2 debited; any other value leaves
            // the account line empty after its label.
            if (maloteMovimento.IdTipoMovimentoNavigation.IdTipoContaCliente == 0)
            {
                contaPessoa = "CONTA PESSOA NÃO ALTERADA";
            }
            else if (maloteMovimento.IdTipoMovimentoNavigation.IdTipoContaCliente == 1)
            {
                contaPessoa = "CONTA PESSOA CREDITADA";
            }
            else if (maloteMovimento.IdTipoMovimentoNavigation.IdTipoContaCliente == 2)
            {
                contaPessoa = "CONTA PESSOA DEBITADA";
            }


            string texto = "";
            string texto2 = "";

            IncluiCabecalho(ref cupomTemp, emitente, doc_emitente, endereco_emitente, ref texto);

            string info_Cliente = "";
            string info_Veiculo = "";
            string info_BreakLine = "";

            if (!string.IsNullOrEmpty(NomeCliente))
            {
                info_Cliente = "Cliente: " + NomeCliente + "\n";
                if (!empCurrent.NaoImprmirDocCliEmpNaoFiscal)
                    info_Cliente = info_Cliente + "Documento: " + docCliente + "\n";
            }
            else if (!string.IsNullOrEmpty(veiculosInter))
            {
                info_Veiculo = "Veículo: " + veiculosInter + "\n";
            }
            info_BreakLine = linha + "\n";

            string tipoMov = "";
            if (maloteMovimento.Suprimento)
            {
                tipoMov = "SUPRIMENTO";
            }
            else
            {
                tipoMov = "SANGRIA";
            }

            string linhaValor = "";
            // With a positive discount two lines are added, value paid and discount. The total is
            // always Valor plus Desconto, so Valor 90 and Desconto 10 print 90, 10 and a total of
            // 100. Without a discount only the total line appears, equal to Valor.
            if (maloteMovimento.Desconto != null && maloteMovimento.Desconto > 0)
            {
                linhaValor = "VALOR PAGO  R $" + maloteMovimento.Valor.ToString("c2").PadLeft((tamanho - 15), ' ') + "\n";
                linhaValor = linhaValor + "DESCONTO    R $" + maloteMovimento.Desconto.GetValueOrDefault().ToString("c2").PadLeft((tamanho - 15), ' ') + "\n";

            }
            // A null Idu is treated as empty and zero-padded to six characters, so it prints as
            // 000000.
            texto += linha + "\n" + (maloteMovimento.DataMovimento ?? DateTime.Now).ToString("dd/MM/yyyy HH:mm").PadRight((tamanhoMeio), ' ') +
                     ("Id: " + (maloteMovimento.Idu ?? "").ToString().PadLeft(6, '0')).PadLeft((tamanhoMeio), ' ') + "\n" +
                      linha + "\n" +
                     info_Cliente + info_Veiculo + "Conta pessoa: " + contaPessoa + "\n" + info_BreakLine + centralizaTexto("COMPROVANTE NÃO-FISCAL\n", tamanho) + tipoMov + " - " + nomeTipoMov + "\n\n" + linhaValor + "T O T A L   R $" + (maloteMovimento.Valor + (maloteMovimento.Desconto ?? 0)).ToString("c2").PadLeft((tamanho - 15), ' ') + "\n";

            if (!string.IsNullOrEmpty(maloteMovimento.Motivo))
            {
                texto += "\n" + "MOTIVO/OBSERVAÇÕES: " + maloteMovimento.Motivo + "\n";
            }
            // The underline and the word Assinatura are centered separately, and the underline's
            // own newline counts toward its length when centering.
            texto += "\n\n" + centralizaTexto("______________________________\n", tamanho);
            texto += centralizaTexto("Assinatura", tamanho) + "\n";

            List<DorsaTix.MyModels.Impressao.ImprimirTextoDado> lisImpTextoDado = new List<DorsaTix.MyModels.Impressao.ImprimirTextoDado>();

            DorsaTix.MyModels.Impressao.ImprimirTextoDado impTextoMaloteMov = new DorsaTix.MyModels.Impressao.ImprimirTextoDado();
            impTextoMaloteMov.id = 1;
            impTextoMaloteMov.texto = texto;
            impTextoMaloteMov.cozinha = false;
            impTextoMaloteMov.impNaoFiscais = new DorsaTix.MyModels.Impressao.ImpNaoFiscaisDado()
            {
                Ativa = impNaoFiscal.Ativa,
                Autentica = impNaoFiscal.Autentica,
                Descricao = impNaoFiscal.Descricao,
                EnderecoRemoto = impNaoFiscal.EnderecoRemoto,
                Gaveta = impNaoFiscal.Gaveta,
                IdImpNaoFiscais = impNaoFiscal.IdImpNaoFiscais,
                IdModelo = impNaoFiscal.IdModelo,
                ImpressaoRemota = impNaoFiscal.ImpressaoRemota,
                ImprimirContaClienteNota = impNaoFiscal.ImprimirContaClienteNota,
                ImprimirFechamento = impNaoFiscal.ImprimirFechamento,
                ImprimirNota55Remota = impNaoFiscal.ImprimirNota55Remota,
                ImprimirNota65Remota = impNaoFiscal.ImprimirNota65Remota,
                MilisegundosAguarda = impNaoFiscal.MilisegundosAguarda,
                NaoImprimirReciboCredDeb = impNaoFiscal.NaoImprimirReciboCredDeb,
                PortaCom = impNaoFiscal.PortaCom,
                TamFonte = impNaoFiscal.TamFonte,
                TamFonteCozinha = impNaoFiscal.TamFonteCozinha,
                TotColunas = impNaoFiscal.TotColunas,
                ViasContaCliente = impNaoFiscal.ViasContaCliente,
                ViasCozinha = impNaoFiscal.ViasCozinha,
                ViasDav = impNaoFiscal.ViasDav,
                ViasDevolucao = impNaoFiscal.ViasDevolucao,
                ViasEntradaSaida = impNaoFiscal.ViasEntradaSaida,
                ViasOs = impNaoFiscal.ViasOs,
                ViasOsgenerica = impNaoFiscal.ViasOsgenerica,
                ViasPdv = impNaoFiscal.ViasPdv,
                ViasPreVenda = impNaoFiscal.ViasPreVenda,
                ViasSangriaSuprimento = impNaoFiscal.ViasSangriaSuprimento,
                AgruparItensIguais = impNaoFiscal.AgruparItensIguais,
                CaminhoImpressora = impNaoFiscal.CaminhoImpressora,
                CozinhaCompozicaoLinha = impNaoFiscal.CozinhaCompozicaoLinha,
                ImprimirReciboNota = impNaoFiscal.ImprimirReciboNota,
                ViasDelivery = impNaoFiscal.ViasDelivery,
                ViasViagem = impNaoFiscal.ViasViagem,
                CaminhoRemoto = impNaoFiscal.CaminhoRemoto,
                ImprimirCozinhaRemota = impNaoFiscal.ImprimirCozinhaRemota
            };
            lisImpTextoDado.Add(impTextoMaloteMov);

            Imprimir(lisImpTextoDado);
        }

        /// <summary>
        /// Prints kitchen tickets for a pre-sale, one job per item printer. listaItens first sets
        /// TagImp on matching items: 0 on a reprint, otherwise the tag passed in. Only active items
        /// with TagImp 0 and a printer id that is null or zero or more are printed, grouped by that
        /// id. These changes are made on tracked entities, and this method does not save them.
        /// </summary>
        public static void ImprimirPreVendasCozinha(long idPreVendas, List<DorsaTix.MyModels.PreVendas.ItemMesaDado> listaItens, DadosContext db, bool reImpressao = false)
        {
            // ItensPreVenda is included so every item filter below runs in memory on the loaded
            // collection.
            Models.PreVendas pre = db.PreVendas.Include(it => it.ItensPreVenda).FirstOrDefault(it => it.IdPreVendas == idPreVendas);
            if (pre == null)
            {
                return;
            }

            foreach (var item in listaItens)
            {
                ItensPreVenda itemPre = pre.ItensPreVenda.FirstOrDefault(it => it.IdItensPreVenda == item.idItensPreVenda);
                if (itemPre != null)
                {
                    // On a reprint every listed item is forced to TagImp 0, the value the filter
                    // below selects, so all of them print again whatever their earlier tag was.
                    if (reImpressao)
                    {
                        itemPre.TagImp = 0;
                    }
                    else
                    {
                        itemPre.TagImp = item.tagImp;
                    }
                }
            }

            if (reImpressao)
            {
                // The reprint mark goes into the in-memory observation, which every ticket below
                // prints.
                pre.Observacao = pre.Observacao + " (REIMPRESSÃO)";
            }

            // Exits without printing when no active item has TagImp 0, or when no active item has
            // a printer id that is null or zero or more. The two checks are separate, so the
            // combined filter on the next line can still select nothing; then no groups are built
            // and Imprimir gets an empty list, with which it does nothing.
            if (pre == null || !pre.ItensPreVenda.Any(it => it.TagImp == 0 && it.IdSituacoesItens == 1) || !pre.ItensPreVenda.Any(it => (it.ImpNaoFiscal > -1 || it.ImpNaoFiscal == null) && it.IdSituacoesItens == 1))
            {
                return;
            }

            var itensPreVenda = pre.ItensPreVenda.Where(it => it.TagImp == 0 && it.IdSituacoesItens == 1 && (it.ImpNaoFiscal > -1 || it.ImpNaoFiscal == null));

            // Distinct printer ids, null included, define the groups; sorting them in memory puts
            // null first and then ascending ids, which also fixes the job ids 1, 2, 3 in that
            // order.
            var lisItensAgrupadosPelaImp = itensPreVenda.Select(it => it.ImpNaoFiscal).Distinct();

            // All printers are loaded once so each group's printer id is resolved from memory.
            var impNaoF = db.ImpNaoFiscais.ToList();


            List<DorsaTix.MyModels.Impressao.ImprimirTextoDado> lisImpTextoDado = new List<DorsaTix.MyModels.Impressao.ImprimirTextoDado>();

            int id = 1;
            foreach (var itemImp in lisItensAgrupadosPelaImp.OrderBy(it => it))
            {

                var itensDentroImp = itensPreVenda.Where(it => it.ImpNaoFiscal == itemImp);

                ImpNaoFiscais impNaoFiscal = null;
                if (itemImp != null)
                {
                    impNaoFiscal = impNaoF.FirstOrDefault(it => it.IdImpNaoFiscais == itemImp);
                }

                // Fallback chain for a null or unknown printer id: the printer for the pre-sale's
                // ECF, then the first printer loaded.
                if (impNaoFiscal == null)
                {
                    var preVenda = db.PreVendas.Include(it => it.ItensPreVenda).FirstOrDefault(it => it.IdPreVendas == idPreVendas);
                    impNaoFiscal = Util.GetImpNaoFiscal(preVenda.IdEcf.GetValueOrDefault(), db);
                    if (impNaoFiscal == null)
                    {
                        impNaoFiscal = impNaoF.FirstOrDefault();
                    }
                }

                // Reached only when no printer record exists at all; the method then ends without
                // sending anything.
                if (impNaoFiscal == null)
                {
                    return;
                }

                String texto = "";
                int tamanho = 50;
                if (impNaoFiscal != null && impNaoFiscal.TotColunas > 30)
                {
                    tamanho = impNaoFiscal.TotColunas;
                }
                // Printers with model id 0 get half the computed width, so 48 columns become 24
                // and the default 50 becomes 25; in this method the width only drives how
                // QuebraTexto wraps item and composition lines.
                if (impNaoFiscal.IdModelo == 0)
                {
                    tamanho = Convert.ToInt32(tamanho / 2);
                }
                int tamanhoTerco = tamanho / 3;
                int tamanhoMeio = tamanho / 2;

                string info_documentInterno = new string('-', tamanho);

                //DADOS DO EMITENTES
                texto += impNaoFiscal.Descricao + "\nIDENT " + pre.IdPreVendas.ToString();
                // The ticket heading is the printer description, the pre-sale id, the table
                // reference with the start time as HH:mm, then the observation (with any reprint
                // mark), the seller and the customer with phone.
                texto += "\nMESA " + pre.NomeReferencia + "  H: " + pre.DataInicioEmissao.ToString("HH:mm");
                if (!string.IsNullOrEmpty(pre.Observacao))
                {
                    texto += "\n" + pre.Observacao;
                }

                Pessoa vend = db.Pessoa.FirstOrDefault(it => it.IdPessoa == (pre.IdVendedor ?? 0));
                if (vend != null)
                {
                    texto += "\nVEND: " + vend.IdPessoa + " - " + vend.Nome;
                }

                Pessoa cliente = db.Pessoa.FirstOrDefault(it => it.IdPessoa == (pre.IdClientes ?? 0));
                if (cliente != null)
                {
                    texto += "\nCLIENTE: " + cliente.Nome;
                    texto += "\nFONE: " + cliente.Telefone;
                }


                texto += "\n\nQTD   DESCRIÇÃO (COD)\n\n";
                //IMPRIME OS ITENS
                foreach (var it in itensDentroImp)
                {
                    // The "0" format rounds the quantity to a whole number, so 1.25 prints as 1;
                    // the line already ends in a newline, which QuebraTexto counts as one
                    // character of the last row.
                    string linha = "* " + it.Quantidade.ToString("0") + "  " + it.Descricao + "(" + it.CodigoProduto + ")\n";

                    texto += QuebraTexto(linha, tamanho);

                    // With CozinhaCompozicaoLinha set, each comma-separated part of the
                    // composition goes on its own line without wrapping and a blank line follows,
                    // so a,b,c prints as => a, then b, then c; otherwise the composition stays on
                    // one wrapped line.
                    if (impNaoFiscal.CozinhaCompozicaoLinha)
                    {
                        if (!string.IsNullOrEmpty(it.Composicao))
                        {
                            texto += "=> " + it.Composicao.Replace(",", "\n") + "\n\n";
                        }
                        else
                        {
                            texto += "\n\n";
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(it.Composicao))
                        {
                            texto += QuebraTexto("=> " + it.Composicao + "\n", tamanho);
                        }
                        texto += "\n";
                    }
                }

                // Each group becomes one job marked cozinha true, with its own id and the settings
                // of the printer resolved for that group.
                DorsaTix.MyModels.Impressao.ImprimirTextoDado itemTemp = new DorsaTix.MyModels.Impressao.ImprimirTextoDado()
                {
                    id = id,
                    impNaoFiscais = new DorsaTix.MyModels.Impressao.ImpNaoFiscaisDado()
                    {
                        Ativa = impNaoFiscal.Ativa,
                        Autentica = impNaoFiscal.Autentica,
                        Descricao = impNaoFiscal.Descricao,
                        EnderecoRemoto = impNaoFiscal.EnderecoRemoto,
                        Gaveta = impNaoFiscal.Gaveta,
                        IdImpNaoFiscais = impNaoFiscal.IdImpNaoFiscais,
                        IdModelo = impNaoFiscal.IdModelo,
                        ImpressaoRemota = impNaoFiscal.ImpressaoRemota,
                        ImprimirContaClienteNota = impNaoFiscal.ImprimirContaClienteNota,
                        ImprimirFechamento = impNaoFiscal.ImprimirFechamento,
                        ImprimirNota55Remota = impNaoFiscal.ImprimirNota55Remota,
                        ImprimirNota65Remota = impNaoFiscal.ImprimirNota65Remota,
                        MilisegundosAguarda = impNaoFiscal.MilisegundosAguarda,
                        NaoImprimirReciboCredDeb = impNaoFiscal.NaoImprimirReciboCredDeb,
                        PortaCom = impNaoFiscal.PortaCom,
                        TamFonte = impNaoFiscal.TamFonte,
                        TamFonteCozinha = impNaoFiscal.TamFonteCozinha,
                        TotColunas = impNaoFiscal.TotColunas,
                        ViasContaCliente = impNaoFiscal.ViasContaCliente,
                        ViasCozinha = impNaoFiscal.ViasCozinha,
                        ViasDav = impNaoFiscal.ViasDav,
                        ViasDevolucao = impNaoFiscal.ViasDevolucao,
                        ViasEntradaSaida = impNaoFiscal.ViasEntradaSaida,
                        ViasOs = impNaoFiscal.ViasOs,
                        ViasOsgenerica = impNaoFiscal.ViasOsgenerica,
                        ViasPdv = impNaoFiscal.ViasPdv,
                        ViasPreVenda = impNaoFiscal.ViasPreVenda,
                        ViasSangriaSuprimento = impNaoFiscal.ViasSangriaSuprimento,
                        ViasDelivery = impNaoFiscal.ViasDelivery,
                        ViasViagem = impNaoFiscal.ViasViagem,
                        AgruparItensIguais = impNaoFiscal.AgruparItensIguais,
                        CozinhaCompozicaoLinha = impNaoFiscal.CozinhaCompozicaoLinha,
                        ImprimirReciboNota = impNaoFiscal.CozinhaCompozicaoLinha,
                        CaminhoImpressora = impNaoFiscal.CaminhoImpressora,
                        CaminhoRemoto = impNaoFiscal.CaminhoRemoto,
                        ImprimirCozinhaRemota = impNaoFiscal.ImprimirCozinhaRemota
                    },
                    texto = texto,
                    cozinha = true
                };
                lisImpTextoDado.Add(itemTemp);
                id++;
            }
            // All kitchen jobs go out in one call, and Imprimir chooses the route for the whole
            // list from the first job's CaminhoRemoto, so every group follows the route of the
            // first printer in the sorted order.
            Imprimir(lisImpTextoDado);
        }

        /// <summary>
        /// Prints the receipt for a sale record: the same top structure as the pre-sale summary,
        /// item lines from getLinhaItemCupomFiscal, payment lines with change, any linked invoice
        /// key, the company comment, a bonus block and sale notes. Separate credit and debit
        /// vouchers can be appended to the same text. The sale is loaded with items and payments,
        /// the printer comes from its IdEcf, and the company from idEmp or the first company.
        /// </summary>
        public static void ImprimirCupomFiscal(int idCupomFiscalVenda, int idImpNaoFiscal, int idEmp, DadosContext db)
        {
            CupomFiscalVenda dav = db.CupomFiscalVenda.Include(it => it.ItensCupomFiscal).Include(it => it.PagamentosCupomFiscal).FirstOrDefault(it => it.IdCupomFiscalVenda == idCupomFiscalVenda);
            Pessoa cli = db.Pessoa.FirstOrDefault(it => it.IdPessoa == (dav.IdClientes ?? 0));
            Pessoa ven = db.Pessoa.FirstOrDefault(it => it.IdPessoa == (dav.IdVendedor ?? 0));
            Pessoa parceiro = db.Pessoa.FirstOrDefault(it => it.IdPessoa == (dav.IdParceiro ?? 0));
            ParametrosGerais param = db.ParametrosGerais.FirstOrDefault(it => it.Padrao);

            string cupomTemp = "";
            ImpNaoFiscais impNaoFiscal = Util.GetImpNaoFiscal(dav.IdEcf, db);
            int tamanho = 50;
            if (impNaoFiscal != null)
            {
                if (impNaoFiscal.TotColunas > 30)
                {
                    tamanho = impNaoFiscal.TotColunas;
                }
            }
            int tamanhoTerco = tamanho / 3;
            int tamanhoMeio = tamanho / 2;

            //DADOS DO EMITENTES
            string emitente = "";
            string doc_emitente = "";
            string endereco_emitente = "";
            string texto = "";
            string texto2 = "";
            string texto3 = "";
            string NomeCliente = "";
            string docCliente = "";
            string NomeVendedor = "";
            string NomeParceiro = "";

            Empresas empCurrent = db.Empresas.Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaFisica).Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaJuridica).FirstOrDefault(it => it.IdEmpresa == idEmp);
            if (empCurrent == null)
            {
                empCurrent = db.Empresas.Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaFisica).Include(it => it.IdEmpresaNavigation).ThenInclude(it => it.PessoaJuridica).FirstOrDefault();
            }
            GetCabecalho(ref emitente, ref doc_emitente, ref endereco_emitente, empCurrent, tamanho, db);

            //DADOS DE IDENTIFICAÇÃO DO CLIENTE
            if (cli != null)
            {
                NomeCliente = cli.Nome;
                if (cli.PessoaFisica != null)
                {
                    docCliente = string.Format(@"{0:000\.000\.000\-00}", cli.PessoaFisica.Cpf);
                }
                else if (cli.PessoaJuridica != null)
                {
                    docCliente = string.Format(@"{0:00\.000\.000\/0000\-00}", cli.PessoaJuridica.Cnpj);
                }
            }
            if (ven != null)
            {
                NomeVendedor = ven.IdPessoa + " - " + ven.Nome;
            }
            if (parceiro != null)
            {
                NomeParceiro = "Parceiro: " + parceiro.IdPessoa + " - " + parceiro.Nome + "\n";
            }
            IncluiCabecalho(ref cupomTemp, emitente, doc_emitente, endereco_emitente, ref texto);

            string info_Cliente = "";
            string info_Vendedor = "";
            string info_BreakLine = "";
            if (!string.IsNullOrEmpty(NomeCliente))
            {
                info_Cliente = "Cliente: " + NomeCliente + "\n";
                if (!empCurrent.NaoImprmirDocCliEmpNaoFiscal)
                    info_Cliente = info_Cliente + "Documento: " + docCliente + "\n";

                if (param != null && param.ImpClienteNoComprovante)
                {
                    if (cli != null)
                    {
                        if (!string.IsNullOrEmpty(cli.Logradouro))
                        {
                            info_Cliente = info_Cliente + "\nEndereço: " + cli.Logradouro + " N°" + cli.Numero + "\n";
                        }
                        if (!string.IsNullOrEmpty(cli.Complemento))
                        {
                            info_Cliente = info_Cliente + "Complemento: " + cli.Complemento + "\n";
                        }
                        if (!string.IsNullOrEmpty(cli.PontoReferencia))
                        {
                            info_Cliente = info_Cliente + "Pontos ref.: " + cli.PontoReferencia + "\n";
                        }
                        if (!string.IsNullOrEmpty(cli.Bairro))
                        {
                            info_Cliente = info_Cliente + "Bairro: " + cli.Bairro + "\n";
                        }
                        info_Cliente = info_Cliente + "\nTELEFONE: " + cli.Telefone + "\n";
                        info_Cliente = info_Cliente + "\n";
                    }
                }
            }
            if (!string.IsNullOrEmpty(NomeVendedor))
            {
                info_Vendedor = "Vendedor: " + NomeVendedor + "\n";
            }


            // A dashed separator follows the customer and seller block only when that block has
            // content.
            if (!string.IsNullOrEmpty(info_Cliente) || !string.IsNullOrEmpty(info_Vendedor))
            {
                info_BreakLine = new string('-', tamanho) + "\n";
            }

            string info_Mesa = "";
            if (empCurrent.BarRestaurante)
            {
                string tempoMesa = "";
                // Time at the table runs to the end of issue when that is set, otherwise to now;
                // both show only the hour, minute and second components.
                if (dav.DataTerminoEmissao != null)
                {
                    try
                    {
                        TimeSpan perman = dav.DataTerminoEmissao.Value - dav.DataInicioEmissao;
                        tempoMesa = "  Permanência: " + perman.Hours.ToString("00") + ":" + perman.Minutes.ToString("00") + ":" + perman.Seconds.ToString("00");
                    }
                    catch
                    {

                    }
                }
                else
                {
                    try
                    {
                        TimeSpan perman = DateTime.Now - dav.DataInicioEmissao;
                        tempoMesa = "  Permanência: " + perman.Hours.ToString("00") + ":" + perman.Minutes.ToString("00") + ":" + perman.Seconds.ToString("00");
                    }
                    catch
                    {

                    }
                }
                string mesaEtempo = "Ref.: " + dav.NomeReferenciaPreVenda;
                info_Mesa = info_Mesa + mesaEtempo + tempoMesa + "\n";
            }
            else
            {
                if (!string.IsNullOrEmpty(dav.NomeReferenciaPreVenda))
                    info_Mesa = "Referência: " + dav.NomeReferenciaPreVenda + "\n";
            }


            string tipoDanfe = "";
            if (empCurrent.BarRestaurante)
            {
                tipoDanfe = centralizaTexto("RESUMO MESA " + dav.NomeReferenciaPreVenda, tamanho);
            }
            else
            {
                // Outside bar mode a company demo title replaces the default receipt heading when
                // one is set.
                if (!string.IsNullOrEmpty(empCurrent.TituloDemo))
                {
                    tipoDanfe = centralizaTexto((empCurrent.TituloDemo ?? ""), tamanho);
                }
                else
                {
                    tipoDanfe = centralizaTexto("RECIBO DE VENDA", tamanho);
                }
            }

            string cabItens = "Item      Código".PadRight(tamanhoMeio, ' ') + "Produto".PadLeft(tamanhoMeio, ' ') + "\n" +
                       "Alíquota  Unidades".PadRight(tamanhoMeio, ' ') + "Total".PadLeft(tamanhoMeio, ' ') + "\n" +
                        new string('-', tamanho) + "\n";
            if (empCurrent.BarRestaurante)
            {
                cabItens = "Código".PadRight(tamanhoMeio, ' ') + "Produto".PadLeft(tamanhoMeio, ' ') + "\n" +
                          "Unidades".PadRight(tamanhoMeio, ' ') + "Total".PadLeft(tamanhoMeio, ' ') + "\n" +
                           new string('-', tamanho) + "\n";
            }

            // The same top block as the pre-sale summary, but labelled Id with the sale's Idu
            // padded to six characters and without the non-fiscal notice.
            cupomTemp = new string('-', tamanho) + "\n" +
                        dav.DataInicioEmissao.ToString("dd/MM/yyyy HH:mm").PadRight(tamanhoMeio, ' ') +
                        ("Id: " + dav.Idu.ToString().PadLeft(6, '0')).PadLeft(tamanhoMeio, ' ') + "\n" +
                        info_Mesa + new string('-', tamanho) + "\n" +
                        info_Cliente + info_Vendedor + NomeParceiro + info_BreakLine + tipoDanfe + "\n" +
                        cabItens;
            texto += cupomTemp;

            //IMPRIME OS ITENS
            foreach (var it in dav.ItensCupomFiscal.Where(it => it.IdSituacoesItens == 1))
            {
                // Only items with status id 1 print; param is passed so the item line can choose
                // which code to show.
                if (empCurrent.BarRestaurante)
                {
                    cupomTemp = getLinhaItemCupomFiscal(it, tamanho, true, param) + "\n";
                }
                else
                {
                    cupomTemp = getLinhaItemCupomFiscal(it, tamanho, false, param) + "\n";
                }
                texto += cupomTemp;
            }

            string Rodape = "";

            if (param != null && param.OutraOs)
            {
                Rodape = Rodape + new string('-', tamanho) + "\n" + "QUANTIDADE ÁGUAS: " + dav.ItensCupomFiscal.Where(it => it.IdSituacoesItens == 1 && it.CodigoProduto == "1").Sum(it => it.Quantidade).ToString("f3") + "\n";
            }
            else
            {
                var itensDav = dav.ItensCupomFiscal.Where(it => it.IdSituacoesItens == 1);
                decimal totQtd = itensDav.Sum(it => it.Quantidade);
                // A whole total prints without decimals, so 5 shows as 5, while a fractional one
                // keeps three, so 2.5 shows as 2.500 or 2,500 by culture.
                if (totQtd % 1 == 0)
                {
                    Rodape = Rodape + new string('-', tamanho) + "\n" + "QUANTIDADE ITENS: " + totQtd.ToString("f0") + "\n";
                }
                else
                {
                    Rodape = Rodape + new string('-', tamanho) + "\n" + "QUANTIDADE ITENS: " + totQtd.ToString("f3") + "\n";
                }
            }
            if (empCurrent.BarRestaurante)
            {
                Rodape = Rodape + "Sub-Total: " + dav.Subtotal.ToString("c2").PadLeft(tamanho - 11, ' ') + "\n";
                if (dav.Desconto > 0)
                {
                    Rodape = Rodape + "Desconto: " + ("-" + dav.Desconto.ToString("c2")).PadLeft(tamanho - 10, ' ') + "\n";
                }
                if (dav.Acrescimo > 0)
                {
                    Rodape = Rodape + "SERVIÇO: " + ("+" + dav.Acrescimo.ToString("c2")).PadLeft(tamanho - 9, ' ') + "\n";
                }
            }
            else
            {
                // Outside bar mode the subtotal appears only when a discount or surcharge makes it
                // differ from the total.
                if (dav.Desconto > 0 || dav.Acrescimo > 0)
                {
                    Rodape = Rodape + "Sub-Total: " + dav.Subtotal.ToString("c2").PadLeft(tamanho - 11, ' ') + "\n";
                }
                if (dav.Desconto > 0)
                {
                    Rodape = Rodape + "Desconto: " + ("-" + dav.Desconto.ToString("c2")).PadLeft(tamanho - 10, ' ') + "\n";
                }
                if (dav.Acrescimo > 0)
                {
                    Rodape = Rodape + "Acréscimo: " + ("+" + dav.Acrescimo.ToString("c2")).PadLeft(tamanho - 11, ' ') + "\n";
                }
            }
            cupomTemp = "\n" + "T O T A L   R $" + dav.ValorTotalLiquido.ToString("c2").PadLeft(tamanho - 15, ' ') + "\n";
            if (!string.IsNullOrEmpty(Rodape))
            {
                cupomTemp = Rodape + cupomTemp;
            }
            texto += cupomTemp;

            //IMPRIME CONSULTA DADOS VENDA
            decimal totalCreditos = 0;
            // Payments whose method has account type 1 are summed as credits and type 2 as debits;
            // these totals decide the extra vouchers near the end.
            decimal totalDebitos = 0;

            bool jaTroco = false;
            foreach (var item in dav.PagamentosCupomFiscal)
            {
                decimal trocoTemp = 0;
                FormaPagamento forma = db.FormaPagamento.FirstOrDefault(it => it.IdFormaPagamento == item.IdFormaPagamento);
                if (forma != null)
                {
                    int tipoDebCredCli = forma.IdTipoContaCliente;
                    if (tipoDebCredCli == 1)
                    {
                        totalCreditos = totalCreditos + item.ValorPago;
                    }
                    else if (tipoDebCredCli == 2)
                    {
                        totalDebitos = totalDebitos + item.ValorPago;
                    }
                    // Change rule: the change is added to every cash payment line, and if no cash
                    // line has appeared by the last payment, to that last line. Card then cash
                    // with change 5 and cash paid 45 prints the cash line as 50; two card payments
                    // put the 5 on the second. A payment whose method is not found gets no change.
                    if (forma.Dinheiro)
                    {
                        jaTroco = true;
                        trocoTemp = dav.Troco.GetValueOrDefault();
                    }
                    if (!jaTroco)
                    {
                        if (item == dav.PagamentosCupomFiscal.LastOrDefault())
                        {
                            jaTroco = true;
                            trocoTemp = dav.Troco.GetValueOrDefault();
                        }
                    }
                }
                // Each payment line right-aligns the amount after the method name; when the name
                // fills the width or more, the amount is appended directly with no padding.
                int tamanhoItem = tamanho - item.MeioPagamento.Length;
                if (tamanhoItem <= 0)
                {
                    cupomTemp = item.MeioPagamento + (item.ValorPago + trocoTemp).ToString("c2") + "\n";
                    texto += cupomTemp;
                }
                else
                {
                    cupomTemp = item.MeioPagamento + (item.ValorPago + trocoTemp).ToString("c2").PadLeft(tamanhoItem, ' ') + "\n";
                    texto += cupomTemp;
                }
            }
            // "TROCO R$ " is 9 characters, hence the padding to tamanho - 9.
            if (dav.Troco.GetValueOrDefault() > 0)
            {
                texto = texto + "TROCO R$ " + dav.Troco.GetValueOrDefault().ToString("c2").PadLeft(tamanho - 9, ' ') + "\n";
            }

            //IMPRIME CASO TENHA NOTA VINCULADA
            if (!string.IsNullOrEmpty(dav.ChaveNfe) && dav.ChaveNfe != "0")
            {
                // For a key of at least 44 characters, model, series and number are cut from fixed
                // zero-based positions: characters 20-21, 22-24 and 25-33. The full key is printed
                // either way.
                if (dav.ChaveNfe.Length >= 44)
                {
                    texto = texto + "\n\nModelo: " + dav.ChaveNfe.Substring(20, 2) + "  Série: " + dav.ChaveNfe.Substring(22, 3) + "  N°: " + dav.ChaveNfe.Substring(25, 9) + "\n";
                }
                texto = texto + "CHAVE NOTA: " + dav.ChaveNfe + "\n";
            }
            if (empCurrent != null && !string.IsNullOrEmpty(empCurrent.ComentarioPadraoCupom))
            {
                // Carriage returns become newlines, so a CRLF pair in the comment turns into two
                // newlines, a blank line between its lines.
                texto = texto + new string('-', tamanho) + "\n" + empCurrent.ComentarioPadraoCupom.Replace("\r", "\n") + "\n" + new string('-', tamanho);
            }

            //VALORES ACUMULADOS NA VENDA
            if (dav.BonusDocumento > 0)
            {
                // The bonus block needs a positive BonusDocumento; the used and balance lines also
                // need BonusPessoa equal to 2.
                string temp = "";
                temp = temp + "BONUS ADQUIRIDO NESTA VENDA  (+)" + dav.BonusAdquirido.GetValueOrDefault().ToString("c2") + "\n";
                if (dav.BonusPessoa == 2)
                {
                    if (dav.BonusDocumento > 0)
                    {
                        decimal valUsado = 0;
                        // Bonus used is the smaller of the bonus discount and the sale discount,
                        // and the balance adds what was earned to what was left unused. Example:
                        // earned 3, bonus discount 10, sale discount 4 gives used 4 and balance 3
                        // + 6 = 9; with a bonus discount of 2, used is 2 and the balance 3.
                        if (dav.BonusDesconto.GetValueOrDefault() > dav.Desconto)
                        {
                            valUsado = dav.Desconto;
                        }
                        else
                        {
                            valUsado = dav.BonusDesconto.GetValueOrDefault();
                        }
                        decimal totReal = dav.BonusAdquirido.GetValueOrDefault() + (dav.BonusDesconto.GetValueOrDefault() - valUsado);
                        temp = temp + "BONUS USADO NESTA VENDA (-)" + valUsado.ToString("c2") + "\nSALDO BONUS DE (+)" +
                            totReal.ToString("c2") + "\n";
                    }
                }
                // Validity prints as the sale start date plus 90 days.
                temp = temp + "VÁLIDADE DO BONUS " + dav.DataInicioEmissao.AddDays(90).ToString("dd/MM/yyyy");

                texto = texto + new string('-', tamanho) + "\n" + temp + "\n" + new string('-', tamanho);
            }



            //OBS DA VENDA
            if (!string.IsNullOrEmpty(dav.ObsVenda))
            {
                texto = texto + "\n" + dav.ObsVenda.Replace("\r", "\n");
            }


            // Vouchers are appended when there is no printer record or the printer allows them; a
            // printer that disables them gets only a signature line, and only when there is a
            // credit or debit.
            if (impNaoFiscal == null || impNaoFiscal.NaoImprimirReciboCredDeb == false)
            {
                //IMPRIME QUANDO COLOCAR NA CONTA
                if (totalCreditos > 0)
                {
                    texto = texto + "\n\n\n\n";
                    // texto is passed as saidaImpressora, so a second issuer header is appended to
                    // the receipt text itself, while texto3 only collects a copy.
                    IncluiCabecalho(ref texto, emitente, doc_emitente, endereco_emitente, ref texto3);

                    // Each voucher repeats date, Id, customer and seller, then the account effect
                    // and its total right-aligned across the full width, then a signature.
                    texto = texto + (new string('-', tamanho) + "\n" +
                        dav.DataInicioEmissao.ToString("dd/MM/yyyy HH:mm").PadRight(tamanhoMeio, ' ') +
                        ("Id: " + dav.Idu.ToString().PadLeft(6, '0')).PadLeft(tamanhoMeio, ' ') + "\n" +
                        new string('-', tamanho) + "\n" +
                        info_Cliente + "\n" + info_Vendedor + info_BreakLine + centralizaTexto("COMPROVANTE NÃO-FISCAL", tamanho) + "\n" + centralizaTexto("CONTA PESSOA CREDITADA", tamanho) + "\n" + totalCreditos.ToString("c2").PadLeft(tamanho, ' ') + "\n\n" +
                        centralizaTexto("______________________________", tamanho) + "\n" +
                        centralizaTexto("Assinatura", tamanho) + "\n");

                }
                if (totalDebitos > 0)
                {
                    texto = texto + "\n\n\n\n";
                    IncluiCabecalho(ref texto, emitente, doc_emitente, endereco_emitente, ref texto3);

                    texto = texto + (new string('-', tamanho) + "\n" +
                        dav.DataInicioEmissao.ToString("dd/MM/yyyy HH:mm").PadRight(tamanhoMeio, ' ') +
                        ("Id: " + dav.Idu.ToString().PadLeft(6, '0')).PadLeft(tamanhoMeio, ' ') + "\n" +
                        new string('-', tamanho) + "\n" +
                        info_Cliente + "\n" + info_Vendedor + info_BreakLine + centralizaTexto("COMPROVANTE NÃO-FISCAL", tamanho) + "\n" + centralizaTexto("CONTA PESSOA DEBITADA", tamanho) + "\n" + totalDebitos.ToString("c2").PadLeft(tamanho, ' ') + "\n\n" +
                        centralizaTexto("______________________________", tamanho) + "\n" +
                        centralizaTexto("Assinatura", tamanho) + "\n");

                }
            }
            else
            {
                if (totalCreditos > 0 || totalDebitos > 0)
                {
                    texto = texto + "\n\n" + centralizaTexto("______________________________", tamanho) + "\n" +
                        centralizaTexto("Assinatura", tamanho) + "\n";
                }
            }



            List<DorsaTix.MyModels.Impressao.ImprimirTextoDado> lisImpTextoDado = new List<DorsaTix.MyModels.Impressao.ImprimirTextoDado>();

            DorsaTix.MyModels.Impressao.ImprimirTextoDado impTextoPreVenda = new DorsaTix.MyModels.Impressao.ImprimirTextoDado();
            impTextoPreVenda.id = 1;
            impTextoPreVenda.texto = texto;
            impTextoPreVenda.cozinha = false;
            impTextoPreVenda.impNaoFiscais = new DorsaTix.MyModels.Impressao.ImpNaoFiscaisDado()
            {
                Ativa = impNaoFiscal.Ativa,
                Autentica = impNaoFiscal.Autentica,
                Descricao = impNaoFiscal.Descricao,
                EnderecoRemoto = impNaoFiscal.EnderecoRemoto,
                Gaveta = impNaoFiscal.Gaveta,
                IdImpNaoFiscais = impNaoFiscal.IdImpNaoFiscais,
                IdModelo = impNaoFiscal.IdModelo,
                ImpressaoRemota = impNaoFiscal.ImpressaoRemota,
                ImprimirContaClienteNota = impNaoFiscal.ImprimirContaClienteNota,
                ImprimirFechamento = impNaoFiscal.ImprimirFechamento,
                ImprimirNota55Remota = impNaoFiscal.ImprimirNota55Remota,
                ImprimirNota65Remota = impNaoFiscal.ImprimirNota65Remota,
                MilisegundosAguarda = impNaoFiscal.MilisegundosAguarda,
                NaoImprimirReciboCredDeb = impNaoFiscal.NaoImprimirReciboCredDeb,
                PortaCom = impNaoFiscal.PortaCom,
                TamFonte = impNaoFiscal.TamFonte,
                TamFonteCozinha = impNaoFiscal.TamFonteCozinha,
                TotColunas = impNaoFiscal.TotColunas,
                ViasContaCliente = impNaoFiscal.ViasContaCliente,
                ViasCozinha = impNaoFiscal.ViasCozinha,
                ViasDav = impNaoFiscal.ViasDav,
                ViasDevolucao = impNaoFiscal.ViasDevolucao,
                ViasEntradaSaida = impNaoFiscal.ViasEntradaSaida,
                ViasOs = impNaoFiscal.ViasOs,
                ViasOsgenerica = impNaoFiscal.ViasOsgenerica,
                ViasPdv = impNaoFiscal.ViasPdv,
                ViasPreVenda = impNaoFiscal.ViasPreVenda,
                ViasSangriaSuprimento = impNaoFiscal.ViasSangriaSuprimento,
                AgruparItensIguais = impNaoFiscal.AgruparItensIguais,
                CaminhoImpressora = impNaoFiscal.CaminhoImpressora,
                CozinhaCompozicaoLinha = impNaoFiscal.CozinhaCompozicaoLinha,
                ImprimirReciboNota = impNaoFiscal.ImprimirReciboNota,
                ViasDelivery = impNaoFiscal.ViasDelivery,
                ViasViagem = impNaoFiscal.ViasViagem,
                CaminhoRemoto = impNaoFiscal.CaminhoRemoto,
                ImprimirCozinhaRemota = impNaoFiscal.ImprimirCozinhaRemota
            };
            lisImpTextoDado.Add(impTextoPreVenda);

            // Unlike the pre-sale job, this one sets no QR code, so that field keeps its default.
            Imprimir(lisImpTextoDado);
        }

        /// <summary>
        /// Same layout as getLinhaItemPreVenda, for a sale item, with two differences: the printed
        /// code can be the supplier code or the EAN depending on parameters, and a missing tax rate
        /// prints as 0 with two decimals.
        /// </summary>
        private static string getLinhaItemCupomFiscal(ItensCupomFiscal it, int maxPosicoes, bool barRestaurante, ParametrosGerais param)
        {
            string cupomTmp = "";
            // Each code choice already ends in a space and the rows below add another, so two
            // spaces separate code and description.
            string CodProd = it.CodigoProduto + " ";
            // The supplier code takes precedence over the EAN when both flags are set; with param
            // null the product code is kept.
            if (param != null && param.ImprimirCodFornRomaneio)
            {
                CodProd = it.CodigoFornecedor + " ";
            }
            else if (param != null && param.ImprimirEanromaneio)
            {
                CodProd = it.CodigoEan + " ";
            }
            /////////////////RESTAURANTE BAR
            if (barRestaurante)
            {
                //MONTA A PRIMEIRA LINHA
                #region linha1
                int tamColuna = maxPosicoes / 2;
                int tamCodigo = CodProd.Length;
                int maiorDescLin = maxPosicoes - tamCodigo;

                if (maiorDescLin > it.Descricao.Length)
                {
                    maiorDescLin = it.Descricao.Length;
                }
                cupomTmp = cupomTmp + CodProd + " " + it.Descricao + "\n";

                if (!string.IsNullOrEmpty(it.Composicao))
                    cupomTmp = cupomTmp + " => " + it.Composicao + "\n";

                //MONTA A SEGUNDA LINHA
                #region linha2
                if (it.Desconto > 0 || it.Acrescimo > 0)
                {
                    string total = it.ValorTotalLiquido.ToString("c2");
                    string item2 = (it.Quantidade.ToString("n3") + " " + it.CodigoUnidade);
                    cupomTmp += item2;
                    cupomTmp += total.PadLeft((maxPosicoes - item2.Length), ' ');
                }
                else
                {
                    string total = it.ValorTotalLiquido.ToString("c2");
                    string item2 = (it.Quantidade.ToString("n3") + " " + it.CodigoUnidade + " x " + it.ValorUnitario.ToString("c2"));
                    cupomTmp += item2;
                    cupomTmp += total.PadLeft((maxPosicoes - item2.Length), ' ');
                }
                #endregion linha2
                #endregion linha1
            }
            ////////////////FIM RESTAURANTE BAR
            else
            {
                //MONTA A PRIMEIRA LINHA
                #region linha1
                int tamColuna = maxPosicoes / 2;
                int tamCodigo = (it.NumeroItem.ToString().PadLeft(5, '0') + "  " + CodProd + " ").Length;
                int maiorDescLin = maxPosicoes - tamCodigo;

                if (maiorDescLin > it.Descricao.Length)
                {
                    maiorDescLin = it.Descricao.Length;
                }
                cupomTmp = cupomTmp + it.NumeroItem.ToString().PadLeft(5, '0') + "  " + CodProd + " " + it.Descricao + "\n";

                string item2Ali = "";
                if (!string.IsNullOrEmpty(it.AliquotaStr) && it.AliquotaStr != "00")
                {
                    item2Ali = it.AliquotaStr.PadRight(10, ' ');
                }
                else
                {
                    // GetValueOrDefault turns a null rate into 0, which prints with two decimals
                    // in a 7-column field.
                    item2Ali = it.Aliquota.GetValueOrDefault().ToString("n2").PadRight(7, ' ');
                }

                //MONTA A SEGUNDA LINHA
                #region linha2
                if (it.Desconto > 0 || it.Acrescimo > 0)
                {
                    string total = it.ValorTotalLiquido.ToString("c2");
                    string item2 = item2Ali + "  " + it.Quantidade.ToString("n3") + " " + it.CodigoUnidade + "\n";
                    cupomTmp += item2;
                    //ADICIONA A LINHA COM O VALORES PARA DESCONTO ACRESCIMO E SOMA ITEM
                    string linhaDesc = (it.ValorUnitario * it.Quantidade).ToString("n2");
                    if (it.Acrescimo > 0)
                    {
                        linhaDesc = linhaDesc + " + " + it.Acrescimo.ToString("n2");
                    }
                    if (it.Desconto > 0)
                    {
                        linhaDesc = linhaDesc + " - " + it.Desconto.ToString("n2");
                    }
                    // Breakdown and total follow the same 12-character label and right-edge rules
                    // as in getLinhaItemPreVenda.
                    cupomTmp = cupomTmp + "Desc./Acré.:" + linhaDesc.PadLeft((maxPosicoes - 12), ' ') + "\n";
                    cupomTmp += total.PadLeft(maxPosicoes, ' ');
                }
                else
                {
                    string total = it.ValorTotalLiquido.ToString("c2");
                    string item2 = item2Ali + "  " + it.Quantidade.ToString("n3") + " " + it.CodigoUnidade + " x " + it.ValorUnitario.ToString("c2") + "\n";
                    cupomTmp += item2;
                    cupomTmp += (it.ValorTotalLiquido.ToString("c2")).PadLeft(maxPosicoes, ' ');
                }
                #endregion linha2
                #endregion linha1
            }
            return cupomTmp;
        }

        /// <summary>
        /// Delivers the jobs. If the first job's printer has a CaminhoRemoto containing http, the
        /// whole list is posted as JSON and the method returns. Otherwise the list is written as a
        /// JSON file into CaminhoRemoto, or into c:\temp\ when none is set. Only the first job's
        /// settings decide the route for every job in the list.
        /// </summary>
        private static void Imprimir(List<DorsaTix.MyModels.Impressao.ImprimirTextoDado> listaImprimirTextoDado)
        {
            if (listaImprimirTextoDado != null && listaImprimirTextoDado.Any())
            {
                var impNaoFiscal = listaImprimirTextoDado.FirstOrDefault();
                if (impNaoFiscal != null && !string.IsNullOrEmpty(impNaoFiscal.impNaoFiscais.CaminhoRemoto))
                {
                    if (impNaoFiscal.impNaoFiscais.CaminhoRemoto.Contains("http"))
                    {
                        HttpClient client = new HttpClient();
                        // BaseAddress must be an absolute URI, and "Print" is resolved against it
                        // by the usual relative-URI rules: a base ending in /api/ posts to
                        // /api/Print, while one ending in /api without the slash posts to /Print.
                        client.BaseAddress = new Uri(impNaoFiscal.impNaoFiscais.CaminhoRemoto);
                        // The entire list is serialized with Newtonsoft.Json, including each job's
                        // copied printer settings and the QR code text.
                        var stringPost = Newtonsoft.Json.JsonConvert.SerializeObject(listaImprimirTextoDado);
                        StringContent conteudo = new StringContent(stringPost, System.Text.Encoding.UTF8, "application/json");
                        // Result blocks the calling thread until the POST completes, and the
                        // method then returns without writing a file; a network failure surfaces
                        // here as an AggregateException.
                        var response = client.PostAsync("Print", conteudo).Result;
                        return;
                    }
                }
            }

            if (listaImprimirTextoDado.Any())
            {
                var stringPost = Newtonsoft.Json.JsonConvert.SerializeObject(listaImprimirTextoDado);

                // Default folder when no remote path is set; a remote path without a trailing
                // backslash gets one so the file name can be appended.
                string camArq = @"c:\temp\";
                if (listaImprimirTextoDado != null && listaImprimirTextoDado.Any())
                {
                    var impNaoFiscal = listaImprimirTextoDado.FirstOrDefault();
                    if (impNaoFiscal != null && !string.IsNullOrEmpty(impNaoFiscal.impNaoFiscais.CaminhoRemoto))
                    {
                        camArq = impNaoFiscal.impNaoFiscais.CaminhoRemoto;
                        if (camArq[camArq.Length - 1].ToString() != @"\")
                        {
                            camArq = camArq + @"\";
                        }
                    }
                }

                // File names carry a timestamp down to ten-thousandths of a second in the
                // ddMMyyHHmmssffff pattern.
                string camArquivoTmp = camArq + "imp" + DateTime.Now.ToString("ddMMyyHHmmssffff") + ".txt";
                string camArquivoJson = camArq + "imp" + DateTime.Now.ToString("ddMMyyHHmmssffff") + ".json";
                // The JSON is written under a .txt name and then renamed to .json, so a file with
                // the .json extension only appears once its content is fully written.
                File.WriteAllText(camArquivoTmp, stringPost);
                File.Move(camArquivoTmp, camArquivoJson);
            }
        }
    }
}
