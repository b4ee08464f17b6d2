/*
 * Validates the customer address and general-data forms. Each method returns all problems as one
 * string of newline-terminated messages, or an empty string when nothing is wrong. CPF, CNPJ and
 * e-mail format checks are delegated to UtilCliServ.
 */
using DorsaTix.Helpers;
using DorsaTix.MyModels.CadCli;

namespace DorsaTix.Validations.CadCli
{
    public class UtilCadCli
    {
        public static string ValidarCadCliEnd(CadCliEnd endereco)
        {
            string erros = "";

            // A missing cep stops the other address checks, so an empty form yields only "Informe
            // um cep\n" rather than six messages.
            if (string.IsNullOrEmpty(endereco.cep))
            {
                erros += "Informe um cep\n";
            }
            else
            {
                if (string.IsNullOrEmpty(endereco.logradouro))
                    erros += "Informe o endereço\n";

                if (string.IsNullOrEmpty(endereco.numero))
                    erros += "Informe o número\n";

                if (string.IsNullOrEmpty(endereco.bairro))
                    erros += "Informe o bairro\n";

                if (string.IsNullOrEmpty(endereco.cidade))
                    erros += "Informe a cidade\n";

                if (string.IsNullOrEmpty(endereco.uf))
                    erros += "Informe o estado\n";
            }

            return erros;
        }

        public static string ValidarCadCliGeral(CadCliGeral ficha)
        {
            string erros = "";

            // A zero or negative docPessoa counts as no document. Otherwise pessoaJuridica picks
            // CNPJ or CPF rules, applied to the number's decimal text.
            if (ficha.docPessoa <= 0)
            {
                erros += "Informe um cpf/cnpj\n";
            }
            else if (ficha.pessoaJuridica)
            {
                if (!UtilCliServ.ValidaCNPJ(ficha.docPessoa.ToString()))
                    erros += "CNPJ inválido\n";
            }
            else
            {
                if (!UtilCliServ.ValidaCPF(ficha.docPessoa.ToString()))
                    erros += "CPF inválido\n";
            }

            // The name and e-mail checks run whatever the document result, so several messages can
            // build up.
            if (string.IsNullOrEmpty(ficha.nome))
                erros += "Informe o nome\n";

            if (string.IsNullOrEmpty(ficha.email))
            {
                erros += "Informe o e-mail\n";
            }
            else if (!UtilCliServ.ValidarEmail(ficha.email))
            {
                erros += "E-Mail inválido\n";
            }


            // Password and confirmation are required only when idPessoa is 0; once an id is set,
            // both are ignored.
            if (ficha.idPessoa == 0)
            {
                if (string.IsNullOrEmpty(ficha.senha) || string.IsNullOrEmpty(ficha.confSenha))
                {
                    erros += "Informe senha/confirnma senha\n";
                }
                else
                {
                    if (ficha.senha != ficha.confSenha)
                        erros += "Informe senha e confirnma senha iguais\n";
                }
            }

            return erros;
        }
    }
}
