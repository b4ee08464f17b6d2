/*
 * Holds a single integer id and no behavior.
 */
namespace DorsaTix.MyModels.InicioApp
{
    public class ECFDado
    {
        public int id { get; set; }
    }
}
