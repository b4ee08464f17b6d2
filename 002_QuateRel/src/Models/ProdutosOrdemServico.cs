/*
 * Represents one product line on a service order, copying the product's code, description, unit
 * and EAN alongside quantity, unit and total values, and linking to the order, product, device and
 * any serial numbers used.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class ProdutosOrdemServico
    {
        /// <summary>
        /// Starting ProdutosOrdemServicoSeriais as an empty HashSet keeps it non-null on new lines,
        /// so serials can be added at once.
        /// </summary>
        public ProdutosOrdemServico()
        {
            this.ProdutosOrdemServicoSeriais = new HashSet<ProdutosOrdemServicoSeriais>();
        }

        public int IdProdutosOrdemServico { get; set; }
        public int IdOrdemServico { get; set; }
        public int IdProdutos { get; set; }
        public decimal Quantidade { get; set; }
        public string CodigoProduto { get; set; }
        public string DescricaoProduto { get; set; }
        public string Unidade { get; set; }
        public string CodigoEan { get; set; }
        public decimal ValorUnitario { get; set; }
        public string DescricaoOcorrencia { get; set; }
        public decimal ValorTotal { get; set; }
        public bool GeradoEstoqueReservado { get; set; }
        public bool Entrada { get; set; }
        /// <summary>
        /// ValorUnitario2 and ValorTotal2 are optional second price figures beside the required
        /// ValorUnitario and ValorTotal.
        /// </summary>
        public decimal? ValorUnitario2 { get; set; }
        public decimal? ValorTotal2 { get; set; }
        public DateTime? DataInclusao { get; set; }
        public string Usuario { get; set; }
        public bool? ProdComNota { get; set; }
        public int? IdDevices { get; set; }

        public virtual ICollection<ProdutosOrdemServicoSeriais> ProdutosOrdemServicoSeriais { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual OrdemServico IdOrdemServicoNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
    }
}
