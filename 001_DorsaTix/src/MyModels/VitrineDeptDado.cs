/*
 * A titled, coloured group of departments given as key/value entries.
 */
using System.Collections.Generic;

namespace DorsaTix.MyModels
{
    public class VitrineDeptDado
    {
        public List<ChaveValorDado> listaDepartamentos { get; set; }
        public string descricao { get; set; }
        public string cor { get; set; }
    }
}
