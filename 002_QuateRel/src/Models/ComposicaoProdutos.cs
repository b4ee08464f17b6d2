/*
 * Describes one component line that links a product to an origin product, with its quantity and
 * its per-unit cost, wholesale, promotional and sale values stored as decimals, plus copied code
 * and description strings.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class ComposicaoProdutos
    {
        public ComposicaoProdutos()
        {
            Produtos = new HashSet<Produtos>();
        }

        public int IdComposicaoProdutos { get; set; }
        public int IdProdutos { get; set; }
        /// <summary>
        /// Nothing here multiplies Quantidade by a price; for 2.5 units at 4.00, the total of 10.00
        /// has to be worked out by the caller.
        /// </summary>
        public decimal Quantidade { get; set; }
        public decimal ValorUnitario { get; set; }
        public int IdProdutosOrigem { get; set; }
        public decimal ValorCusto { get; set; }
        public decimal ValorAtacado { get; set; }
        public decimal ValorPromocional { get; set; }
        public string CodigoProduto { get; set; }
        public string CodigoProdutoOrigem { get; set; }
        public string DescricaoProduto { get; set; }

        public virtual ICollection<Produtos> Produtos { get; set; }
        public virtual Produtos IdProdutosOrigemNavigation { get; set; }
        public string Codigo { get; set; }
    }
}
