/*
 * Flat status lookup with a description and colours and no navigation properties.
 */
namespace QuateRel.Models
{
    public class StatusTransmiteRps
    {
        public int IdStatusTransmiteRps { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
    }
}
