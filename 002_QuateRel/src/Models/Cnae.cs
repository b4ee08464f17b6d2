/*
 * Simple lookup row with an int id, a string Codigo and a description.
 */
namespace QuateRel.Models
{
    public class Cnae
    {
        public int IdCnae { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
    }
}
