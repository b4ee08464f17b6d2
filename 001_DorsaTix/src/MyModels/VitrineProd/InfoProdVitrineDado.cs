/*
 * Detail of one showcase product: ids, code, short and long descriptions, prices and payment text,
 * plus lists of images and of key/value specifications, colours and sizes. valor, valorSemDesconto
 * and percentualDesconto are stored separately and not derived from one another. The lists have no
 * initializer and are null until set.
 */
using System.Collections.Generic;

namespace DorsaTix.MyModels.VitrineProd
{
    public class InfoProdVitrineDado
    {
        public int id { get; set; }

        public int idBase { get; set; }

        public string codigo { get; set; }

        public string descricao { get; set; }

        public string descricaoCurta { get; set; }

        public string descricaoLonga { get; set; }

        public bool novidade { get; set; }

        public decimal valorSemDesconto { get; set; }

        public decimal percentualDesconto { get; set; }

        public decimal valor { get; set; }

        public string imgId { get; set; }

        public string formaPagamento { get; set; }
        public List<ImgProdVitrineDado> listaImagens { get; set; }
        public List<ChaveValorDado> listaEspecificacoes { get; set; }
        public List<ChaveValorDado> listaCores { get; set; }
        public List<ChaveValorDado> listaTamanhos { get; set; }
    }
}
