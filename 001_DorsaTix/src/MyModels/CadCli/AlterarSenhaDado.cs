/*
 * Carries one request's four values with no behavior; nothing here compares novaSenha with
 * confirmaSenha or checks senhaAtual.
 */
namespace DorsaTix.MyModels.CadCli
{
    public class AlterarSenhaDado
    {
        public int idPessoa { get; set; }
        public string senhaAtual { get; set; }
        public string novaSenha { get; set; }
        public string confirmaSenha { get; set; }
    }
}
