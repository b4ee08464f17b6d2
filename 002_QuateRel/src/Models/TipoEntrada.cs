/*
 * Holds one TipoEntrada row: an int key and Descricao only.
 */
namespace QuateRel.Models
{
    public partial class TipoEntrada
    {
        public int IdTipoEntrada { get; set; }
        public string Descricao { get; set; }
    }
}
