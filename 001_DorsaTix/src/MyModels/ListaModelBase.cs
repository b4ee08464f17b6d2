/*
 * Shared list payload: key/value lists named organizar, filtrar and totais, items held as object
 * so any list type fits, a search flag and an item count.
 */
using System.Collections.Generic;

namespace DorsaTix.MyModels
{
    public class ListaModelBase
    {
        public List<ChaveValorDado> organizar { get; set; }

        public List<ChaveValorDado> filtrar { get; set; }

        public List<ChaveValorDado> totais { get; set; }

        public object listaItens { get; set; }

        public bool podeBuscar { get; set; }

        public int totItens { get; set; }
    }
}
