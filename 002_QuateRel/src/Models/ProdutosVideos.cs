/*
 * Stores one video entry for a base product, holding a YouTube id or file name, a description and
 * a required Padrao flag.
 */
namespace QuateRel.Models
{
    public partial class ProdutosVideos
    {
        public int IdProdutosVideos { get; set; }
        public string Descricao { get; set; }
        public string IdYouTube { get; set; }
        public int IdProdutosBase { get; set; }
        public bool Padrao { get; set; }

        public virtual ProdutosBase IdProdutosBaseNavigation { get; set; }
        public string Arquivo { get; set; }
    }
}
