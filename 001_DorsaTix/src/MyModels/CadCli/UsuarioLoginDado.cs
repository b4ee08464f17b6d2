/*
 * Holds user fields, a percentualDesconto integer and the perfis, permissoes and menu lists, which
 * stay null until assigned; ToString builds a short label from idPessoa and usuario.
 */
using System.Collections.Generic;
using DorsaTix.MyModels.Permissoes;

namespace DorsaTix.MyModels.CadCli
{
    public class UsuarioLoginDado
    {
        public string usuario { get; set; }
        public string senha { get; set; }
        public int idPessoa { get; set; }
        public string nome { get; set; }
        public int percentualDesconto { get; set; }
        public string cartaoAcesso { get; set; }
        public List<ChaveValorDado> perfis { get; set; }
        public List<PermissaoDado> permissoes { get; set; }
        public List<ChaveValorDado> menu { get; set; }

        /// <summary>
        /// Upper-cases usuario in the current culture and treats null as empty, so idPessoa 7 with
        /// usuario "caixa1" gives "(7) CAIXA1", and with a null usuario gives "(7) ".
        /// </summary>
        public override string ToString()
        {
            return "(" + idPessoa + ") " + (usuario ?? "").ToUpper();
        }
    }
}
