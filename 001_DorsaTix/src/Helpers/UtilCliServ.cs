using System;
using System.Text.RegularExpressions;

namespace DorsaTix.Helpers
{
    public class UtilCliServ
    {

    /// <summary>
    /// monta uma string para os dados que serão remetidos junto com a requisição de venda ao celular.
    /// </summary>
    /// <param name="idPreVendas"></param>
    /// <param name="valorTotalLiquido"></param>
    public static string GetCodigoPreVenda(long idPreVendas, decimal valorTotalLiquido)
    {
      // The total is formatted with "n2", so the decimal and group separators come from the
      // current culture.
      return string.Format("venda;{0};;{1}", idPreVendas, valorTotalLiquido.ToString("n2"));
    }

    /// <summary>
    /// Treats the last two typed digits as cents: "5" gives 0.05 and "12345" gives 123.45. The
    /// input must not be null and must hold digits only.
    /// </summary>
    public static decimal ConverterDigitadoEmPreco(string digitado)
    {
      //se foi digitado 1, retorna 0.01
      //se foi digitado 10, retorna 0.10
      //se foi digitado 100, retorna 1.00
      //se foi digitado 1000, retorna 10.00
      decimal tVlrRetorno = 0;
      string txtUsarConversao = "";
      if (digitado.Length < 3)
      {
        txtUsarConversao = digitado.PadLeft(3, '0');
        // The comma is the decimal separator given to decimal.Parse, so the result depends on the
        // current culture using a comma.
        tVlrRetorno = decimal.Parse(txtUsarConversao.Substring(0, 1) + "," + txtUsarConversao.Substring(1, 2));
      }
      else
      {
        txtUsarConversao = digitado;
        // With three or more digits, everything but the last two becomes the integer part, so
        // "100" gives 1,00.
        tVlrRetorno = decimal.Parse(txtUsarConversao.Substring(0, txtUsarConversao.Length - 2) + "," + txtUsarConversao.Substring(txtUsarConversao.Length - 2, 2));
      }
      return tVlrRetorno;
    }
    
    /// <summary>
    /// Treats the last three typed digits as thousandths: "5" gives 0.005 and "12345" gives 12.345.
    /// The input must not be null.
    /// </summary>
    public static decimal ConverterDigitadoEmQtd(string digitado)
    {
      //se foi digitado 1, retorna 0.001
      //se foi digitado 10, retorna 0.010
      //se foi digitado 100, retorna 0.100
      //se foi digitado 1000, retorna 1.000
      decimal tVlrRetorno = 0;
      string txtUsarConversao = "";
      if (digitado.Length < 4)
      {
        txtUsarConversao = digitado.PadLeft(4, '0');
        // The comma is the decimal separator given to decimal.Parse, so the result depends on the
        // current culture.
        tVlrRetorno = decimal.Parse(txtUsarConversao.Substring(0, 1) + "," + txtUsarConversao.Substring(1, 3));
      }
      else
      {
        txtUsarConversao = digitado;
        tVlrRetorno = decimal.Parse(txtUsarConversao.Substring(0, txtUsarConversao.Length - 3) + "," + txtUsarConversao.Substring(txtUsarConversao.Length - 3, 3));
      }
      return tVlrRetorno;
    }    
    
    /// <summary>
    /// método que analisa e retorna quais os valores que podem ser usados nas pesquisas, 
    /// mesmo que o valor seja em formato visual de codigo de barras, ES-13, o método acha o valor numérico útil
    /// </summary>
    /// <param name="palavra"></param>
    /// <returns></returns>
    public static Tuple<int, string, string> GetCodigoCompativel(string palavra)
    {
      int tCodigoId = -1;
      if (!int.TryParse(palavra, out tCodigoId)) { tCodigoId = -1; }

      string tTextoVerificar = (palavra ?? "").ToLower();

      // A 14-digit code with a leading zero is cut to 13 digits, so it goes through the same
      // checks as an EAN-13.
      if (tTextoVerificar.Length == 14 && tTextoVerificar.Substring(0, 1) == "0") { tTextoVerificar = tTextoVerificar.Substring(1); }

      //para código de barras para balança ES-13, USAR APENAS OS CAMPOS ABAIXO PARA A PESQUISA
      int tCodigoMeuV = 0;
      string tCodProdUsarPesq = "";
      if (!string.IsNullOrEmpty(tTextoVerificar) && tTextoVerificar.Length == 8)
      {
        // For an 8-character code, takes the four characters before the last one. For "20012345"
        // that is "1234".
        tCodProdUsarPesq = tTextoVerificar.Substring(tTextoVerificar.Length - 5, 4);
        if (int.TryParse(tCodProdUsarPesq, out tCodigoMeuV))
        {
          // Going through int removes leading zeros, so "0012" becomes "12".
          tCodProdUsarPesq = tCodigoMeuV.ToString();
        }
        else
        {
          tCodProdUsarPesq = "";
        }
      }
      else if (!string.IsNullOrEmpty(tTextoVerificar) && tTextoVerificar.Length == 13 && tTextoVerificar.Substring(0, 3) == "133")
      {
        tCodProdUsarPesq = tTextoVerificar.Substring(tTextoVerificar.Length - 10, 9);
        if (int.TryParse(tCodProdUsarPesq, out tCodigoMeuV))
        {
          tCodProdUsarPesq = tCodigoMeuV.ToString();
        }
        else
        {
          tCodProdUsarPesq = "";
        }
      }

      return Tuple.Create(tCodigoId, tTextoVerificar, tCodProdUsarPesq);
    }

    /// <summary>
    /// verifica se foram digitadas no campo apenas números.
    /// </summary>
    public static bool ApenasNumeros(string valor)
    {
      if ((valor) == null) { return false; }

      foreach (char ch in valor)
      {
        if (!char.IsDigit(ch))
        {
          return false;
        }
      } // ch

      return true;
    }

        /// <summary>
        /// quando o valor começa com número, extrai apenas as letras e separadores; caso contrário retorna o próprio valor.
        /// </summary>
        /// <param name="valor"></param>
        /// <returns></returns>
        public static string ExtraiLetras(string valor)
        {
            string rResult = "";
            if (valor == null) { return null; }
            // Only text that starts with a digit is filtered. Otherwise it is returned as it is,
            // and an empty string stays empty.
            if (valor.Length > 0 && char.IsNumber(valor[0]))
            {
                foreach (char ch in valor)
                {
                    if (char.IsLetter(ch) || char.IsSeparator(ch)) { rResult += ch.ToString(); }
                }
                return rResult;
            }
            else
            {
                return valor;
            }
        }

    /// <summary>
    /// verifica se há apenas ASTERISCO '*', VIRGULA ',', PONTO '.', e NUMEROS '0-9' para resultado com verdadeiro.
    /// </summary>
    /// <param name="valor"></param>
    /// <returns></returns>
    public static bool? VerificaSeNumeros(string valor)
    {
      if ((valor) == null) { return null; }

      foreach (char ch in valor)
      {
        int tProxTeste = 0;
        // Each character is checked one at a time, so only the digits 0-9 and the symbols '*', ','
        // and '.' pass. An empty string returns true.
        if (!Int32.TryParse(ch.ToString(), out tProxTeste) && ch != '*' && ch != ',' && ch != '.')
        {
          return false;
        }
      } // ch

      return true;
    }

    /// <summary>
    /// gera string de identificação única universal.
    /// </summary>
    /// <returns></returns>
    public static string GetIDU()
    {
      // Built from the local clock, so two calls in the same ten-thousandth of a second give the
      // same value.
      return DateTime.Now.ToString("yyMMddffffssmmHH");
    }

    /// <summary>
    /// extrai apenas números de um texto
    /// </summary>
    /// <param name="valor"></param>
    /// <returns></returns>
    public static string ExtraiNumeros(string valor)
    {
      string rResult = "";
      if (valor == null) { return null; }
      foreach (char ch in valor)
      {
        // Any character that is not a digit throws, and the empty catch skips it.
        try { rResult += int.Parse(ch.ToString()).ToString(); }
        catch { }
      }
      return rResult;
    }

    /// <summary>
    /// valida número de CNPJ
    /// </summary>
    /// <param name="cnpj">string de valor</param>
    /// <returns>valido = true, invalido = false</returns>
    public static bool ValidaCNPJ(string cnpj)
    {
      if (cnpj == null) { return false; }

      cnpj = cnpj.Trim();
      cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "");
      // Any character left after removing the separators must be a digit, or the method returns
      // false.
      foreach (char c in cnpj) { try { int.Parse(c.ToString()); } catch { return false; } }

      // Short inputs are padded with zeros to 14 digits. Longer inputs fail later, because
      // Substring and EndsWith then compare the wrong positions.
      cnpj = cnpj.PadLeft(14, '0');
      switch (cnpj)
      {
        case "11111111111111":
          return false;
        case "00000000000000":
          return false;
        case "22222222222222":
          return false;
        case "33333333333333":
          return false;
        case "44444444444444":
          return false;
        case "55555555555555":
          return false;
        case "66666666666666":
          return false;
        case "77777777777777":
          return false;
        case "88888888888888":
          return false;
        case "99999999999999":
          return false;
      }

      string cnpjToCerto = cnpj.Substring(0, 12);

      int[] pesoTeste1 = new int[12] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
      int[] pesoTeste2 = new int[13] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

      //teste 1
      int tSoma1 = 0;
      for (int i = 0; i < 12; i++)
      {
        tSoma1 += (int.Parse(cnpjToCerto[i].ToString()) * pesoTeste1[i]);
      }
      int tResultado1 = tSoma1 % 11;
      // A remainder of 0 or 1 gives check digit 0. Any other remainder r gives 11 - r.
      if (tResultado1 < 2) { tResultado1 = 0; } else { tResultado1 = 11 - tResultado1; }
      var digVer1Char = tResultado1.ToString();

      //preenche para conta do ping 2
      cnpjToCerto += digVer1Char;

      //teste 2
      int tSoma2 = 0;
      for (int i = 0; i < 13; i++)
      {
        tSoma2 += (int.Parse(cnpjToCerto[i].ToString()) * pesoTeste2[i]);
      }
      int tResultado2 = tSoma2 % 11;
      if (tResultado2 < 2) { tResultado2 = 0; } else { tResultado2 = 11 - tResultado2; }
      digVer1Char += tResultado2.ToString();
      // Only the last two digits are compared with the two computed check digits.
      return cnpj.EndsWith(digVer1Char);
    }

    /// <summary>
    /// verifica se número é de CPF válido
    /// </summary>
    /// <param name="cpf">número a ser testado</param>
    /// <returns>valido = true, invalido = false</returns>
    public static bool ValidaCPF(string cpf)
    {

      if (cpf == null) { return false; }

      cpf = cpf.Trim();
      cpf = cpf.Replace(".", "").Replace("-", "");
      foreach (char c in cpf) { try { int.Parse(c.ToString()); } catch { return false; } }

      // Padded with zeros to 11 digits before the repeated-digit and check-digit tests.
      cpf = cpf.PadLeft(11, '0');
      switch (cpf)
      {
        case "11111111111":
          return false;
        case "00000000000":
          return false;
        case "22222222222":
          return false;
        case "33333333333":
          return false;
        case "44444444444":
          return false;
        case "55555555555":
          return false;
        case "66666666666":
          return false;
        case "77777777777":
          return false;
        case "88888888888":
          return false;
        case "99999999999":
          return false;
        case "12345678909":
          return false;
      }

      string cpfToCerto = cpf.Substring(0, 9);

      int[] pesoTeste1 = new int[9] { 10, 9, 8, 7, 6, 5, 4, 3, 2 };
      int[] pesoTeste2 = new int[10] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };

      //teste 1
      int tSoma1 = 0;
      for (int i = 0; i < 9; i++)
      {
        tSoma1 += (int.Parse(cpfToCerto[i].ToString()) * pesoTeste1[i]);
      }
      int tResultado1 = tSoma1 % 11;
      // A remainder of 0 or 1 gives check digit 0. Any other remainder r gives 11 - r.
      if (tResultado1 < 2) { tResultado1 = 0; } else { tResultado1 = 11 - tResultado1; }
      var digVer1Char = tResultado1.ToString();

      //preenche para conta do ping 2
      cpfToCerto += digVer1Char;

      //teste 2
      int tSoma2 = 0;
      for (int i = 0; i < 10; i++)
      {
        tSoma2 += (int.Parse(cpfToCerto[i].ToString()) * pesoTeste2[i]);
      }
      int tResultado2 = tSoma2 % 11;
      if (tResultado2 < 2) { tResultado2 = 0; } else { tResultado2 = 11 - tResultado2; }

      digVer1Char += tResultado2.ToString();

      return cpf.EndsWith(digVer1Char);
    }


    /// <summary>
    /// valia se o email informado é válido.
    /// </summary>
    /// <param name="email"></param>
    /// <returns></returns>
    public static bool ValidarEmail(string email)
    {
      if (email == null) { return false; }

      // Requires a leading letter or digit, single separators between letter or digit runs, and a
      // final domain part of at least two letters.
      Regex regex = new Regex(@"^[A-Za-z0-9]+([_\.\-][a-zA-Z0-9]+)*@[A-Za-z0-9]+([\.\-][a-zA-Z0-9]+)*\.([A-Za-z]{2,})$");
      return regex.IsMatch(email);
    }

    /// <summary>
    /// gera um número aleatório com variações impossíveis para código de barras EAN13.
    /// </summary>
    /// <returns></returns>
    public static string GerarEAN13()
    {
      string tRetorno = "";
      do
      {
        // A new Random is created on every pass through the loop.
        Random tRnd = new Random();
        var tPreEan = 123;
        // Random.Next excludes the upper bound, so this gives a 9-digit value with the prefix
        // "123" in front.
        var tEanVar = tRnd.Next(100000000, 999999999);
        var valorFinal = tPreEan.ToString() + tEanVar.ToString();
        var tDigCheck = 0;
        var tMulti = "131313131313";
        var tSomaIgual = 0;
        for (int i = 0; i < valorFinal.Length; i++)
        {
          tSomaIgual += (int.Parse(valorFinal[i].ToString()) * int.Parse(tMulti[i].ToString()));
        }
        // When the sum is a multiple of 10 this gives 10, which makes the code 14 characters long.
        // The loop then tries again.
        tDigCheck = 10 - (tSomaIgual % 10);
        tRetorno = valorFinal + tDigCheck.ToString();
      } while (tRetorno.Length != 13);
      return tRetorno;
    }
    /// <summary>
    /// gera um número com 13 dígitos compativel com EAN-13, se o valor for em branco, gera aleatoriamente. INICIANDO 133
    /// </summary>
    /// <param name="valor"></param>
    /// <returns></returns>
    public static string GerarEAN13(string valor)
    {
            // A null value is treated as empty, which pads to "133000000000" before the check
            // digit is added.
            if (valor == null) { valor = ""; }
      string tRetorno = "";
      do
      {
        var tPreEan = 133;
        var tEanVar = valor.PadLeft(9, '0');
        var valorFinal = tPreEan.ToString() + tEanVar;
        var tDigCheck = 0;
        var tMulti = "131313131313";
        var tSomaIgual = 0;
        for (int i = 0; i < valorFinal.Length; i++)
        {
          tSomaIgual += (int.Parse(valorFinal[i].ToString()) * int.Parse(tMulti[i].ToString()));
        }
        tDigCheck = 10 - (tSomaIgual % 10);
        tRetorno = valorFinal + tDigCheck.ToString();
        // When the check digit comes out as 10, it is replaced by "0" so the result stays at 13
        // digits. An input longer than 9 characters never reaches 13, and the loop never ends.
        if (tRetorno.Length > 13)
        {
          tRetorno = tRetorno.Substring(0, 12) + "0";
        }
      } while (tRetorno.Length != 13);
      return tRetorno;
    }

    }
}
