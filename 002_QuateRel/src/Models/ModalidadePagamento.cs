/*
 * A code-and-description pair whose key is a string, so codes compare as text.
 */
namespace QuateRel.Models
{
    public partial class ModalidadePagamento
    {
        public string IdModalidadePagamento { get; set; }
        public string Descricao { get; set; }
    }
}
