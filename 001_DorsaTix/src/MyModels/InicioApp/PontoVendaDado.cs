/*
 * Holds a single integer id and no behavior.
 */
namespace DorsaTix.MyModels.InicioApp
{
    public class PontoVendaDado
    {
        public int id { get; set; }
    }
}
