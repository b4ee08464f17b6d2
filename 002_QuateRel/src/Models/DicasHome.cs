/*
 * DicasHome entry with colours, font sizes, Titulo, Mensagem, Categoria and an optional image
 * stored as bytes. It has no relationships and keys on IdDicasHome under the naming rules.
 */
namespace QuateRel.Models
{
    public partial class DicasHome
    {
        public DicasHome()
        {
        }

        public int IdDicasHome { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public string Mensagem { get; set; }
        public byte[] Imagem { get; set; }
        public string Titulo { get; set; }
        public int TituloFonte { get; set; }
        public int MensagemFonte { get; set; }
        public string Categoria { get; set; }
        public string Descricao { get; set; }
    }
}
