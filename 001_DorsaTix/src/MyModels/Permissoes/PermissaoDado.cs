/*
 * Plain record of five fields with no logic; posicao and idModulo are plain ints.
 */
namespace DorsaTix.MyModels.Permissoes
{
    public class PermissaoDado
    {
        public int id { get; set; }
        public string descricao { get; set; }
        public int posicao { get; set; }
        public int idModulo { get; set; }
        public string msgUsuario { get; set; }
    }
}
