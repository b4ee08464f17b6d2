/*
 * Supplier data keyed by IdFornecedores, with its only Pessoa link through
 * IdFornecedoresNavigation and no separate Pessoa id field. The constructor starts the
 * ProdutosBase and ProdutosFornecedores collections as empty HashSets.
 */
using QuateRel.Models;
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Fornecedores
    {
        public Fornecedores()
        {
            ProdutosBase = new HashSet<ProdutosBase>();
            ProdutosFornecedores = new HashSet<ProdutosFornecedores>();
        }

        public int IdFornecedores { get; set; }
        public DateTime? DataUltUpdate { get; set; }
        public bool ValidarDescricao { get; set; }
        public bool MeiaNota { get; set; }
        public bool NaoAtualizarCustoAoImportar { get; set; }
        public string UltimoCodigoUsado { get; set; }
        public bool Padrao { get; set; }

        public virtual ICollection<ProdutosBase> ProdutosBase { get; set; }
        public virtual ICollection<ProdutosFornecedores> ProdutosFornecedores { get; set; }
        public virtual Pessoa IdFornecedoresNavigation { get; set; }
        /// <summary>
        /// RazaoSocial and Nome are stored directly as strings here, next to the Pessoa navigation.
        /// </summary>
        public string RazaoSocial { get; set; }
        public string Nome { get; set; }
    }
}
