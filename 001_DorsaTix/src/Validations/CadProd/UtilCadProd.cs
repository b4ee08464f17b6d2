/*
 * Checks the simplified product form: descricao must be non-empty. The result is an error string,
 * empty when valid.
 */
using DorsaTix.MyModels.CadProd;

namespace DorsaTix.Validations.CadProd
{
    public class UtilCadProd
    {
        public static string ValidarCadProdSimplificado(CadProdSimplificadoDado ficha)
        {
            string erros = "";

            if (string.IsNullOrEmpty(ficha.descricao))
                erros += "Informe a descrição\n";

            return erros;
        }
    }
}
