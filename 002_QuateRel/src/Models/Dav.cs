/*
 * Dav record with its dates, Subtotal, Desconto and Acrescimo with their kinds, ValorTotalLiquido,
 * payment fields and flags. It also carries foreign keys with navigations to Pessoa, Devices, Ecf,
 * FormaPagamento, SituacoesItens, TipoDav and Funcionarios, and its ItensDav collection. Where no
 * key or relationship is already configured, the context's naming rules key it on IdDav and bind
 * each XNavigation to the X property beside it.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Dav
    {
        public Dav()
        {
            // Starting with an empty set lets items be added to a new Dav before it is saved, with
            // no null check.
            ItensDav = new HashSet<ItensDav>();
        }

        public long IdDav { get; set; }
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
        /// <summary>
        /// This key is non-nullable, so the relationship to SituacoesItens is required; the int?
        /// keys around it give optional ones.
        /// </summary>
        public int IdSituacoesItens { get; set; }
        public string Observacao { get; set; }
        public int ValidadeDias { get; set; }
        public int? IdTipoDav { get; set; }
        public string Idu { get; set; }
        public string Operador { get; set; }
        public int? IdParceiro { get; set; }
        public bool Validada { get; set; }
        public string Info { get; set; }
        public string EmailMsg { get; set; }
        public int? IdFormaPagamento { get; set; }
        public int? Parcelas { get; set; }
        public string MeioPagamento { get; set; }
        public DateTime? DataReferencia { get; set; }
        public bool? CapturaData { get; set; }
        public bool? PermiteParcelamento { get; set; }
        public bool CreditoVenda { get; set; }
        public bool GerarCupomFiscal { get; set; }
        public int? IdTipoContaPessoa { get; set; }
        public bool CreditarOutraOs { get; set; }
        public int? IdConfigTef { get; set; }
        public bool CreditoDevolucao { get; set; }
        public decimal? VTotTrib { get; set; }
        public int? IdDevices { get; set; }
        public bool Bloqueado { get; set; }

        public virtual ICollection<ItensDav> ItensDav { get; set; }
        /// <summary>
        /// Dav has two Pessoa references and neither key is named IdPessoa. The naming rules can
        /// therefore pair each one with an inverse only through a Pessoa collection named
        /// DavIdClientesNavigation or DavIdParceiroNavigation, and leave it without an inverse
        /// otherwise.
        /// </summary>
        public virtual Pessoa IdClientesNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual Ecf IdEcfNavigation { get; set; }
        public virtual FormaPagamento IdFormaPagamentoNavigation { get; set; }
        public virtual Pessoa IdParceiroNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
        public virtual TipoDav IdTipoDavNavigation { get; set; }
        public virtual Funcionarios IdVendedorNavigation { get; set; }
        public DateTime? Criacao { get; set; }
    }
}
