/*
 * Parameters for opening a page: a verb that defaults to "get", a dictionary name, an API query,
 * the service to use, and the data and cell types.
 */
using DorsaTix.Interfaces;
using System;

namespace DorsaTix.MyModels
{
    public class ParamPageDado
    {
        public string verbo { get; set; } = "get";
        public string nomeDic { get; set; }
        public string queryApi { get; set; }

        public IServico servico { get; set; }
        public Type tipo { get; set; }
        public Type tipoCelula { get; set; }
    }
}
