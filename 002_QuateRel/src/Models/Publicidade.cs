/*
 * Holds one advertisement with small and full image bytes, an active flag, URL, link, an Opt
 * number and notes; it has no navigation properties.
 */
namespace QuateRel.Models
{
    public partial class Publicidade
    {
        public int IdPublicidade { get; set; }
        public string Descricao { get; set; }
        public byte[] ImagemPeq { get; set; }
        public byte[] Imagem { get; set; }
        public bool Ativa { get; set; }
        public string Url { get; set; }
        public int Opt { get; set; }
        public string Link { get; set; }
        public string Observacao { get; set; }
    }
}
