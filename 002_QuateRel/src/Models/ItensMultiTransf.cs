/*
 * Holds one product line of a MultiTransf as plain data: product code, text and unit, a quantity,
 * and an origin and a destination EmpresaSinc each given by Id and by description. The constructor
 * sets the serial collection to an empty set. Because IdProdutos is nullable, a line can carry
 * product text with no product reference, and then IdProdutosNavigation has nothing to point to.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class ItensMultiTransf
    {
        /// <summary>
        /// Starts the serial collection empty so serials can be added without a null check.
        /// </summary>
        public ItensMultiTransf()
        {
            ItensMultiTransfSeriais = new HashSet<ItensMultiTransfSeriais>();
        }

        public int IdItensMultiTransf { get; set; }
        public string CodigoProduto { get; set; }
        public string DescricaoProduto { get; set; }
        public string UnidadeProduto { get; set; }
        public string CodigoFornecedor { get; set; }
        /// <summary>
        /// Two keys to the same EmpresaSinc type; each one has its own navigation property below.
        /// </summary>
        public int IdEmpresaSincOrigem { get; set; }
        public int IdEmpresaSincDestino { get; set; }
        public decimal Quantidade { get; set; }
        /// <summary>
        /// These descriptions are stored as separate copies of text, and nothing updates them when
        /// the referenced EmpresaSinc changes.
        /// </summary>
        public string DescricaoEmpresaSincOrigem { get; set; }
        public string DescricaoEmpresaSincDestino { get; set; }
        public int IdMultiTransf { get; set; }
        public int? IdProdutos { get; set; }
        public string IduTransferencia { get; set; }
        public decimal? QuantUltimaCompra { get; set; }
        public int? IdNotaCompra { get; set; }
        public bool? PrecoFixo { get; set; }
        public bool? PermiteAlterarPreco { get; set; }

        public virtual ICollection<ItensMultiTransfSeriais> ItensMultiTransfSeriais { get; set; }
        public virtual EmpresaSinc IdEmpresaSincDestinoNavigation { get; set; }
        public virtual EmpresaSinc IdEmpresaSincOrigemNavigation { get; set; }
        public virtual MultiTransf IdMultiTransfNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        /// <summary>
        /// Paired with the string UnidadeProduto rather than with an Id property.
        /// </summary>
        public virtual UnidadeMedida UnidadeProdutoNavigation { get; set; }
    }
}
