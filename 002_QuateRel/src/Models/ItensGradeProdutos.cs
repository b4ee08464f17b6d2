/*
 * Holds one named entry under a GradeProdutos record, linked by IdGradeProdutos.
 */
namespace QuateRel.Models
{
    public partial class ItensGradeProdutos
    {
        public int IdItensGradeProdutos { get; set; }
        public string Descricao { get; set; }
        public int IdGradeProdutos { get; set; }

        public virtual GradeProdutos IdGradeProdutosNavigation { get; set; }
    }
}
