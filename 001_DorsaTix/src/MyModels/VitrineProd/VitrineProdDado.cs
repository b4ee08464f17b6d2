/*
 * Showcase product list: inherits the list fields of ListaModelBase and adds the products, a title
 * and a colour.
 */
using System.Collections.Generic;

namespace DorsaTix.MyModels.VitrineProd
{
    public class VitrineProdDado : ListaModelBase
    { 
        public List<InfoProdVitrineDado> listaProdutos { get; set; }
        public string descricao { get; set; }
        public string cor { get; set; }
    }
}
