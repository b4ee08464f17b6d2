/*
 * Entry with a description, colour strings and flags, linked to payments of both OrdemServico
 * kinds through collections that start as empty HashSets. Its IdFormaPagamento and
 * IdTipoContaCliente are nullable and each pairs with a navigation, so either link may be absent.
 */
using QuateRel.Models;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class FormasPagamentoOrdemServico
    {
        public FormasPagamentoOrdemServico()
        {
            PagamentoOrdemServico = new HashSet<PagamentoOrdemServico>();
            PagamentoOrdemServicoGenerica = new HashSet<PagamentoOrdemServicoGenerica>();
        }

        public int IdFormasPagamentoOrdemServico { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// CorFonte and CorFundo are plain strings, and their format is left to the code that
        /// writes and reads them.
        /// </summary>
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public bool AddMaloteMovimento { get; set; }
        public int? IdFormaPagamento { get; set; }
        public bool AddBoletoReceber { get; set; }
        public int? IdTipoContaCliente { get; set; }

        public virtual ICollection<PagamentoOrdemServico> PagamentoOrdemServico { get; set; }
        public virtual ICollection<PagamentoOrdemServicoGenerica> PagamentoOrdemServicoGenerica { get; set; }
        public virtual FormaPagamento IdFormaPagamentoNavigation { get; set; }
        public virtual TipoContaCliente IdTipoContaClienteNavigation { get; set; }
        /// <summary>
        /// CategoriaConta is a free string stored alongside the typed ids.
        /// </summary>
        public string CategoriaConta { get; set; }
    }
}
