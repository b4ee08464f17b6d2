/*
 * A data record for a pre-sale: totals, discount and surcharge amounts with their type strings,
 * optional customer, vendor, device and payment links, status flags, and the collections of items
 * and documents tied to it. Totals are stored values, and nothing here recomputes
 * ValorTotalLiquido from Subtotal, Desconto and Acrescimo.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public  class PreVendas
    {
        /// <summary>
        /// All four collections begin empty so items and linked documents can be added straight
        /// away; replacing one through its setter bypasses this.
        /// </summary>
        public PreVendas()
        {
            CupomFiscalVenda = new HashSet<CupomFiscalVenda>();
            ItensPreVenda = new HashSet<ItensPreVenda>();
            OrdemServico = new HashSet<OrdemServico>();
            OrdemServicoGenerica = new HashSet<OrdemServicoGenerica>();
        }

        /// <summary>
        /// The key is a long, unlike the int keys of the other records here, so code that passes it
        /// around should not narrow it to int, or large values would overflow.
        /// </summary>
        public long IdPreVendas { get; set; }
        public DateTime DataInicioEmissao { get; set; }
        public decimal Subtotal { get; set; }
        public decimal Desconto { get; set; }
        public string TipoDesconto { get; set; }
        public decimal Acrescimo { get; set; }
        public string TipoAcrescimo { get; set; }
        public decimal ValorTotalLiquido { get; set; }
        public decimal CancelamentoAcrescimo { get; set; }
        public string OrdemAplicacao { get; set; }
        public int? IdClientes { get; set; }
        public int? Coo { get; set; }
        public int? IdEcf { get; set; }
        public int? IdVendedor { get; set; }
        public int IdSituacoesItens { get; set; }
        public string Observacao { get; set; }
        public string Idu { get; set; }
        public string NomeReferencia { get; set; }
        public string IduOrdemServico { get; set; }
        public string IduOrdemServicoGenerica { get; set; }
        public decimal? CreditoPessoa { get; set; }
        public int? IdDevolucoes { get; set; }
        public string Operador { get; set; }
        public int? IdParceiro { get; set; }
        public DateTime? DataPronta { get; set; }
        public DateTime? DataEntregue { get; set; }
        public bool Validada { get; set; }
        public string Info { get; set; }
        public string EmailMsg { get; set; }
        public int? IdFormaPagamento { get; set; }
        public int? Parcelas { get; set; }
        public string MeioPagamento { get; set; }
        public DateTime? DataReferencia { get; set; }
        /// <summary>
        /// These nullable bools have three states, so a test such as == true treats null and false
        /// alike.
        /// </summary>
        public bool? CapturaData { get; set; }
        public bool? PermiteParcelamento { get; set; }
        public bool CreditoVenda { get; set; }
        public bool GerarCupomFiscal { get; set; }
        public int? IdTipoContaPessoa { get; set; }
        public bool CreditarOutraOs { get; set; }
        public int? IdConfigTef { get; set; }
        public bool CreditoDevolucao { get; set; }
        public decimal? VTotTrib { get; set; }
        /// <summary>
        /// All payments are kept in this one string; its format is set by whatever writes it, not
        /// by this class.
        /// </summary>
        public string PagamentosSerializado { get; set; }
        public DateTime? DataInclusao { get; set; }
        public bool? Totalizada { get; set; }
        public int? IdDevices { get; set; }
        public bool Delivery { get; set; }
        public bool Viagem { get; set; }
        public string IduVendaModificada { get; set; }
        public bool UsaPromo { get; set; }

        public virtual ICollection<CupomFiscalVenda> CupomFiscalVenda { get; set; }
        public virtual ICollection<ItensPreVenda> ItensPreVenda { get; set; }
        public virtual ICollection<OrdemServico> OrdemServico { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenerica { get; set; }
        /// <summary>
        /// IdClientesNavigation and IdParceiroNavigation both point to Pessoa, so one person may
        /// appear in either role or in both.
        /// </summary>
        public virtual Pessoa IdClientesNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual Devolucoes IdDevolucoesNavigation { get; set; }
        public virtual Ecf IdEcfNavigation { get; set; }
        public virtual FormaPagamento IdFormaPagamentoNavigation { get; set; }
        public virtual Pessoa IdParceiroNavigation { get; set; }
        /// <summary>
        /// Both properties have type PreVendas, so one pre-sale can reach another and back again;
        /// code that walks the graph recursively, such as a serializer, can loop without a cycle
        /// check.
        /// </summary>
        public virtual PreVendas IdPreVendasNavigation { get; set; }
        public virtual PreVendas InverseIdPreVendasNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
        public virtual Funcionarios IdVendedorNavigation { get; set; }
    }
}
