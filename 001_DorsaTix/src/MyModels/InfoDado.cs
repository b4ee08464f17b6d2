/*
 * Groups position, action, keyboard and typed-text values with table fields (mesa, ocupado,
 * aberta) and a list of ChaveValorDado entries.
 */
using System.Collections.Generic;

namespace DorsaTix.MyModels
{
    public class InfoDado
    {
        /// <summary>
        /// Creates listaEntradas empty, so callers can add entries to a new instance without a null
        /// check.
        /// </summary>
        public InfoDado()
        {
            listaEntradas = new List<ChaveValorDado>();
        }

        public int id { get; set; }

        public int posicoAtual { get; set; }
        public int acao { get; set; }
        public string teclado { get; set; }

        public string digitado { get; set; }

        public int entradaAtual { get; set; }

        public string mesa { get; set; }
        public bool ocupado { get; set; }

        public bool aberta { get; set; }

        public List<ChaveValorDado> listaEntradas { get; set; }
    }
}
