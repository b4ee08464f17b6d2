/*
 * Stores one image of a base product as raw bytes in full and small sizes, with a physical path
 * and file name, linked by IdProdutosBase; Padrao is nullable.
 */
namespace QuateRel.Models
{
    public partial class ProdutosImagens
    {
        public int IdProdutosImagens { get; set; }
        public string Descricao { get; set; }
        public byte[] Imagem { get; set; }
        public int IdProdutosBase { get; set; }
        public byte[] ImagemPeq { get; set; }
        public bool? Padrao { get; set; }
        public string PathFisico { get; set; }

        public virtual ProdutosBase IdProdutosBaseNavigation { get; set; }
        public string Arquivo { get; set; }
    }
}
