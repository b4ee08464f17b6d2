/*
 * Lookup row with a description and codes; the required PadraoComposicao int reads 0 when unset.
 */
namespace QuateRel.Models
{
    public class Composicao
    {
        public int IdComposicao { get; set; }
        public string Descricao { get; set; }
        public int PadraoComposicao { get; set; }
        public string Codigo { get; set; }
        public string Composicao1 { get; set; }
    }
}
