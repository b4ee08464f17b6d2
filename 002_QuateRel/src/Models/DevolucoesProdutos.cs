/*
 * DevolucoesProdutos line of a Devolucoes with Quantidade, product codes, and gross, discount,
 * surcharge, net and unit values. It has required links to its Devolucoes and Produtos, optional
 * links to a CupomFiscalVenda and a Devices, and two serial collections that start empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class DevolucoesProdutos
    {
        public DevolucoesProdutos()
        {
            DevolucoesProdutosSeriais = new HashSet<DevolucoesProdutosSeriais>();
            ProdutosSeriais = new HashSet<ProdutosSeriais>();
        }

        public int IdDevolucoesProdutos { get; set; }
        public int IdProdutos { get; set; }
        public decimal Quantidade { get; set; }
        public string CodigoProduto { get; set; }
        public string DescricaoProduto { get; set; }
        public int? IdCupomFiscalVenda { get; set; }
        public string Motivo { get; set; }
        public int IdDevolucoes { get; set; }
        public decimal ValorCusto { get; set; }
        public decimal ValorBruto { get; set; }
        public decimal Desconto { get; set; }
        public decimal Acrescimo { get; set; }
        public decimal Valor { get; set; }
        public decimal ValorUnit { get; set; }
        public decimal CustoUnitario { get; set; }
        public string IduVendaVinculada { get; set; }
        public int AcaoBalanco { get; set; }
        public decimal? PrecoCad { get; set; }
        public int? IdDevices { get; set; }
        public string CodigoEan { get; set; }
        public string CodigoFornecedor { get; set; }

        public virtual ICollection<DevolucoesProdutosSeriais> DevolucoesProdutosSeriais { get; set; }
        public virtual ICollection<ProdutosSeriais> ProdutosSeriais { get; set; }
        public virtual CupomFiscalVenda IdCupomFiscalVendaNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        /// <summary>
        /// Devolucoes has no DevolucoesProdutosIdDevolucoesNavigation, and fk equals IdDevolucoes.
        /// The naming rules therefore take Devolucoes.DevolucoesProdutos as the inverse collection,
        /// and the int key makes this a required many-to-one.
        /// </summary>
        public virtual Devolucoes IdDevolucoesNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
    }
}
