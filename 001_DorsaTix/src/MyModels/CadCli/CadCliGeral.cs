/*
 * Plain record with no logic or validation. pessoaJuridica and tipoPessoa are stored separately,
 * so nothing here keeps them consistent, and senha and confSenha are never compared by this class.
 */
namespace DorsaTix.MyModels.CadCli
{
    public class CadCliGeral
    {
        public int idPessoa { get; set; }
        public bool pessoaJuridica { get; set; }
        public string tipoPessoa { get; set; }
        public long docPessoa { get; set; }
        public string nome { get; set; }
        public string email { get; set; }
        public string senha { get; set; }
        public string confSenha { get; set; }
        public string telefone { get; set; }
        public string celular { get; set; }
      
    }
}
