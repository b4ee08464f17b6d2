/*
 * Stores a product's stock figures in five decimal quantities, each paired with an Antes copy, and
 * links back to one Produtos record through IdProdutosEstoqueNavigation.
 */
namespace QuateRel.Models
{
    public partial class ProdutosEstoque
    {
        public int IdProdutosEstoque { get; set; }
        public decimal EstoqueReservado { get; set; }
        public decimal Estoque { get; set; }
        public decimal EstoqueImobilizado { get; set; }
        public decimal EstoqueUsoConsumo { get; set; }
        public decimal EstoqueFiscal { get; set; }
        /// <summary>
        /// The five Antes fields mirror the five current ones, one to one.
        /// </summary>
        public decimal EstoqueReservadoAntes { get; set; }
        public decimal EstoqueAntes { get; set; }
        public decimal EstoqueImobilizadoAntes { get; set; }
        public decimal EstoqueUsoConsumoAntes { get; set; }
        public decimal EstoqueFiscalAntes { get; set; }

        public virtual Produtos IdProdutosEstoqueNavigation { get; set; }
    }
}
