namespace DorsaTix.MyModels
{
    /// <summary>
    /// Wraps a ChaveValorDado list on ListaModelBase; the constructor starts the list empty, not
    /// null.
    /// </summary>
    public class ListaChaveValorDado : ListaModelBase
    {
        public ListaChaveValorDado()
        {
            listaChaveValor = new System.Collections.Generic.List<ChaveValorDado>();
        }

        public System.Collections.Generic.List<ChaveValorDado> listaChaveValor { get; set; }
    }
}
