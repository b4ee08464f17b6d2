/*
 * Holds one TipoEventosAnimais row: a key plus Descricao, CorFonte and CorFundo strings.
 */
namespace QuateRel.Models
{
    public partial class TipoEventosAnimais
    {
        public int IdTipoEventosAnimais { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
    }
}
