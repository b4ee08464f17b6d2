/*
 * Holds an Instituicao with a string id rather than an int, plus a Descricao.
 */
namespace QuateRel.Models
{
    public partial class Instituicao
    {
        public string IdInstituicao { get; set; }
        public string Descricao { get; set; }
    }
}
