/*
 * Flat entity with two text codes, a description and an error text, and no links to other
 * entities.
 */
namespace QuateRel.Models
{
    public class SitefErro
    {
        public int IdSitefErro { get; set; }
        public string Codigo1 { get; set; }
        public string Codigo2 { get; set; }
        public string Descricao { get; set; }
        public string Erro { get; set; }
    }
}
