/*
 * Tracks one serial number of a product: its text, a system EAN, availability, two optional marks,
 * several dates, and the coupon item or return item it can be tied to. The constructor creates ten
 * empty sets for the lines that reference this serial in returns, coupon items, DAV, entry/exit,
 * multi-transfer, NF-e, pre-sale, transfer and both kinds of service order.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class ProdutosSeriais
    {
        /// <summary>
        /// Each of the ten collections starts as an empty HashSet, so code that walks a new
        /// serial's usage across all documents finds empty sets rather than null.
        /// </summary>
        public ProdutosSeriais()
        {
            this.DevolucoesProdutosSeriais = new HashSet<DevolucoesProdutosSeriais>();
            this.ItensCupomFiscalSeriais = new HashSet<ItensCupomFiscalSeriais>();
            this.ItensDavseriais = new HashSet<ItensDavseriais>();
            this.ItensEntradaSaidaSeriais = new HashSet<ItensEntradaSaidaSeriais>();
            this.ItensMultiTransfSeriais = new HashSet<ItensMultiTransfSeriais>();
            this.ItensNfeseriais = new HashSet<ItensNfeseriais>();
            this.ItensPreVendaSeriais = new HashSet<ItensPreVendaSeriais>();
            this.ItensTransferenciaSeriais = new HashSet<ItensTransferenciaSeriais>();
            this.ProdutosOrdemServicoGenericaSeriais = new HashSet<ProdutosOrdemServicoGenericaSeriais>();
            this.ProdutosOrdemServicoSeriais = new HashSet<ProdutosOrdemServicoSeriais>();
        }

        public int IdProdutosSeriais { get; set; }
        public DateTime DataCadastro { get; set; }
        public DateTime? DataUltUpdate { get; set; }
        public int IdProdutos { get; set; }
        public string Eansistema { get; set; }
        public string Serial { get; set; }
        public string Obs { get; set; }
        /// <summary>
        /// Disponivel is a required bool and starts false, so a newly built serial is not marked
        /// available until it is set.
        /// </summary>
        public bool Disponivel { get; set; }
        public bool? Marca1 { get; set; }
        public bool? Marca2 { get; set; }
        /// <summary>
        /// The coupon-item and return-item links each come as a nullable int id with a navigation,
        /// plus a separate string Idu field that has none.
        /// </summary>
        public int? IdItensCupomFiscal { get; set; }
        public int? IdDevolucoesProdutos { get; set; }
        public string IduItensCupomFiscal { get; set; }
        public string IduDevolucoes { get; set; }
        public string Usuario { get; set; }

        public virtual ICollection<DevolucoesProdutosSeriais> DevolucoesProdutosSeriais { get; set; }
        public virtual ICollection<ItensCupomFiscalSeriais> ItensCupomFiscalSeriais { get; set; }
        public virtual ICollection<ItensDavseriais> ItensDavseriais { get; set; }
        public virtual ICollection<ItensEntradaSaidaSeriais> ItensEntradaSaidaSeriais { get; set; }
        public virtual ICollection<ItensMultiTransfSeriais> ItensMultiTransfSeriais { get; set; }
        public virtual ICollection<ItensNfeseriais> ItensNfeseriais { get; set; }
        public virtual ICollection<ItensPreVendaSeriais> ItensPreVendaSeriais { get; set; }
        public virtual ICollection<ItensTransferenciaSeriais> ItensTransferenciaSeriais { get; set; }
        public virtual ICollection<ProdutosOrdemServicoGenericaSeriais> ProdutosOrdemServicoGenericaSeriais { get; set; }
        public virtual ICollection<ProdutosOrdemServicoSeriais> ProdutosOrdemServicoSeriais { get; set; }
        public virtual DevolucoesProdutos IdDevolucoesProdutosNavigation { get; set; }
        public virtual ItensCupomFiscal IdItensCupomFiscalNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        public DateTime? DtCriac { get; set; }
        public DateTime? DtVendaSerial { get; set; }
        public DateTime? DtVenda { get; set; }
    }
}
