/*
 * Holds one TipoCartao row: a string key and Descricao only.
 */
namespace QuateRel.Models
{
    public partial class TipoCartao
    {
        public string IdTipoCartao { get; set; }
        public string Descricao { get; set; }
    }
}
