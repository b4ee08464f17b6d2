/*
 * Holds one product line of a stock transfer: copied product text, the quantity, unit and total
 * cost and price, the user, and the serials moved with it.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class ItensTransferencia
    {
        /// <summary>
        /// ItensTransferenciaSeriais starts as an empty HashSet, so code can add serials straight
        /// after construction.
        /// </summary>
        public ItensTransferencia()
        {
            ItensTransferenciaSeriais = new HashSet<ItensTransferenciaSeriais>();
        }

        public int IdItensTransferencia { get; set; }
        public int IdTransferencias { get; set; }
        public string Observacao { get; set; }
        public int IdProdutos { get; set; }
        public string CodigoProduto { get; set; }
        public string DescricaoProduto { get; set; }
        public string UnidadeProduto { get; set; }
        public decimal Quantidade { get; set; }
        public string HistoricoQuant { get; set; }
        public string Usuario { get; set; }
        /// <summary>
        /// Unit and total figures are separate stored values. For example, Quantidade 4 with
        /// CustoUnitario 10 leaves CustoTotal at 0 until it is assigned.
        /// </summary>
        public decimal CustoUnitario { get; set; }
        public decimal CustoTotal { get; set; }
        public decimal ValorUnitario { get; set; }
        public decimal ValorTotal { get; set; }
        public int AcaoBalanco { get; set; }
        public bool? PrecoFixo { get; set; }
        public bool? PermiteAlterarPreco { get; set; }
        public int? IdDevices { get; set; }

        public virtual ICollection<ItensTransferenciaSeriais> ItensTransferenciaSeriais { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual Transferencias IdTransferenciasNavigation { get; set; }
    }
}
