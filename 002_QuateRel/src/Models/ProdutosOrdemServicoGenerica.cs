/*
 * Represents one product line on a generic service order: copied product details, quantity and
 * values, plus brand, model, serial number, warranty and stock flags, with links to the order,
 * product, device and serial records.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class ProdutosOrdemServicoGenerica
    {
        /// <summary>
        /// Initializing the serials set here makes ProdutosOrdemServicoGenericaSeriais non-null for
        /// every new instance.
        /// </summary>
        public ProdutosOrdemServicoGenerica()
        {
            this.ProdutosOrdemServicoGenericaSeriais = new HashSet<ProdutosOrdemServicoGenericaSeriais>();
        }

        public int IdProdutosOrdemServicoGenerica { get; set; }
        public int IdOrdemServicoGenerica { get; set; }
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
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public string NumeroSerie { get; set; }
        /// <summary>
        /// AbaterEstoque, GeradoEstoqueReservado, Entrada and Garantia are required bools that
        /// start false, while ProdComNota is nullable and so can be left unset.
        /// </summary>
        public bool AbaterEstoque { get; set; }
        public string Usuario { get; set; }
        public bool Garantia { get; set; }
        /// <summary>
        /// IdFornecedores has no navigation property here, unlike IdDevices, IdOrdemServicoGenerica
        /// and IdProdutos.
        /// </summary>
        public int? IdFornecedores { get; set; }
        public decimal? ValorUnitario2 { get; set; }
        public decimal? ValorTotal2 { get; set; }
        public DateTime? DataInclusao { get; set; }
        public bool? ProdComNota { get; set; }
        public int? IdDevices { get; set; }

        public virtual ICollection<ProdutosOrdemServicoGenericaSeriais> ProdutosOrdemServicoGenericaSeriais { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual OrdemServicoGenerica IdOrdemServicoGenericaNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
    }
}
