/*
 * Entity for one volume line of an Nfe, with count, packaging details and decimal net and gross
 * weights, tied to its invoice through IdNfe and IdNfeNavigation.
 */
namespace QuateRel.Models
{
    public class VolumesNfe
    {
        public int IdVolumesNfe { get; set; }
        public int Quantidade { get; set; }
        public string Especie { get; set; }
        public string Marca { get; set; }
        public string Numeracao { get; set; }
        public decimal PesoLiquido { get; set; }
        public decimal PesoBruto { get; set; }
        public string Lacres { get; set; }
        public int IdNfe { get; set; }

        public virtual Nfe IdNfeNavigation { get; set; }
        public string Esp { get; set; }
    }
}
