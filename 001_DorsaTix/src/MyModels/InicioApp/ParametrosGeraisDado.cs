/*
 * Holds an id and one flag, which reads false until assigned.
 */
namespace DorsaTix.MyModels.InicioApp
{
    public class ParametrosGeraisDado
    {
        public int id { get; set; }
        public bool codigoProdutoSequencial { get; set; }
    }
}
