/*
 * Two plain records with no logic. The first has fixed named fields, with situacao beside a color
 * string; the second is a generic row of numbered slots.
 */
using System;

namespace DorsaTix.MyModels.CupomVenda
{
    public class CupomFiscalVendaDado
    {
        public int id { get; set; }
        public DateTime data { get; set; }
        public string situacao { get; set; }
        public string corSituacao { get; set; }
        public decimal total { get; set; }
        public decimal desconto { get; set; }
        public decimal acrescimo { get; set; }
        public string cliente { get; set; }
        public string vendedor { get; set; }
        public string referencia { get; set; }
        public string obs { get; set; }
        public string chaveNota { get; set; }
    }

    /// <summary>
    /// The numbered slots carry no meaning of their own: the code that fills a row decides what id1
    /// to id4, info1 to info5, quant1 to quant4 and tot1 to tot4 hold, so readers must use the same
    /// mapping. id3 and id4 are long while id1 and id2 are int.
    /// </summary>
    public class RelatCupomFiscalVendaDado
    {
        public int id { get; set; }        
        public int id1 { get; set; }
        public int id2 { get; set; }
        public long id3 { get; set; }
        public long id4 { get; set; }
        public string campo { get; set; }
        public DateTime data { get; set; }
        public string info1 { get; set; }
        public string info2 { get; set; }
        public string info3 { get; set; }
        public string info4 { get; set; }
        public string info5 { get; set; }
        public decimal quant1 { get; set; }
        public decimal quant2 { get; set; }
        public decimal quant3 { get; set; }
        public decimal quant4 { get; set; }
        public decimal tot1 { get; set; }
        public decimal tot2 { get; set; }
        public decimal tot3 { get; set; }
        public decimal tot4 { get; set; }
    }
}
