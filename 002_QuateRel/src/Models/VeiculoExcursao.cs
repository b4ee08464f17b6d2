/*
 * Holds one VeiculoExcursao row tied to an Excursao by IdExcursao, with an int Lugares count and
 * Descricao and Idu strings.
 */
namespace QuateRel.Models
{
    public partial class VeiculoExcursao
    {
        public int IdVeiculoExcursao { get; set; }
        public int Lugares { get; set; }
        public int IdExcursao { get; set; }
        public string Descricao { get; set; }
        public string Idu { get; set; }

        public virtual Excursao IdExcursaoNavigation { get; set; }
    }
}
