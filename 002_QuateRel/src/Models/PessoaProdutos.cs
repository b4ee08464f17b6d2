/*
 * Holds an entry for one person and one product, with its own code, description and three prices,
 * linked through IdPessoa and IdProdutos.
 */
using System;

namespace QuateRel.Models
{
    public partial class PessoaProdutos
    {
        public int IdPessoaProdutos { get; set; }
        public int IdPessoa { get; set; }
        public int IdProdutos { get; set; }
        public string CodigoProduto { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// All three prices are non-nullable decimals, so one that is never set reads as 0, not as
        /// missing.
        /// </summary>
        public decimal ValorVenda { get; set; }
        public decimal ValorAtacado { get; set; }
        public decimal ValorPromocional { get; set; }
        public DateTime? DataUltUpdate { get; set; }
        public string Operador { get; set; }

        public virtual Pessoa IdPessoaNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
    }
}
