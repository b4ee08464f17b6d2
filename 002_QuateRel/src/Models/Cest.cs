/*
 * Plain lookup row pairing a Cest1 code with an Ncm string and a description.
 */
namespace QuateRel.Models
{
    public class Cest
    {
        public int IdCest { get; set; }
        public string Cest1 { get; set; }
        public string Ncm { get; set; }
        public string Descricao { get; set; }
    }
}
