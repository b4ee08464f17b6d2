/*
 * Describes one FormaPagamento: flags for its kind, installment limits, fees, discount and
 * printing settings, plus links to the records that use it. Four nullable ids (IdConfigTef,
 * IdGrupoFormaPagamento, IdFormaPagamentoNfce, IdBandeiraNfce) and the required IdTipoContaCliente
 * each pair with a navigation reference of the same stem. The constructor sets all twelve
 * back-reference collections to empty HashSets, so an instance can gather children before it is
 * stored anywhere.
 */
using QuateRel.Models;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class FormaPagamento
    {
        public FormaPagamento()
        {
            Dav = new HashSet<Dav>();
            FormasPagamentoOrdemServico = new HashSet<FormasPagamentoOrdemServico>();
            MaloteMovimentos = new HashSet<MaloteMovimentos>();
            MaloteValoresInformados = new HashSet<MaloteValoresInformados>();
            MovimentoContaPessoa = new HashSet<MovimentoContaPessoa>();
            OrdemServico = new HashSet<OrdemServico>();
            OrdemServicoGenerica = new HashSet<OrdemServicoGenerica>();
            PagamentoExcursao = new HashSet<PagamentoExcursao>();
            PagamentosAdm = new HashSet<PagamentosAdm>();
            PagamentosCupomFiscal = new HashSet<PagamentosCupomFiscal>();
            PontoVenda = new HashSet<PontoVenda>();
            PreVendas = new HashSet<PreVendas>();
        }

        public int IdFormaPagamento { get; set; }
        public string Descricao { get; set; }
        public bool Ativo { get; set; }
        public string DescricaoPagEcf { get; set; }
        public int? IdConfigTef { get; set; }
        public bool PermiteParcelamento { get; set; }
        public bool UsaParcelaMinima { get; set; }
        /// <summary>
        /// MaxParcelamento is a byte and holds only 0 to 255. Assigning an int needs an explicit
        /// cast, and in an unchecked context (byte)300 wraps to 44, while a checked context throws
        /// instead.
        /// </summary>
        public byte MaxParcelamento { get; set; }
        public decimal ValorParcelaMinima { get; set; }
        public string ParamTef1 { get; set; }
        public string ParamTef2 { get; set; }
        public bool Dinheiro { get; set; }
        public int? IdGrupoFormaPagamento { get; set; }
        /// <summary>
        /// IdTipoContaCliente is a plain int, unlike the other foreign ids, so every instance
        /// carries a value, and a new object holds 0 until one is set.
        /// </summary>
        public int IdTipoContaCliente { get; set; }
        /// <summary>
        /// TaxaAdm is a non-nullable decimal kept apart from the nullable per-band TaxaAdmParc
        /// values, and it starts at 0.
        /// </summary>
        public decimal TaxaAdm { get; set; }
        public bool CapturaData { get; set; }
        public bool CreditoDevolucao { get; set; }
        public bool CreditoVenda { get; set; }
        public bool GerarCupomFiscal { get; set; }
        public bool CreditarOutraOs { get; set; }
        public int? IdFormaPagamentoNfce { get; set; }
        public int? IdBandeiraNfce { get; set; }
        /// <summary>
        /// ParcIni1 to ParcIni5 and ParcFim1 to ParcFim5 form five numbered start and end pairs,
        /// each matched by the TaxaAdmParc with the same suffix. All fifteen are nullable, so any
        /// band may be left empty. The class holds them as independent values, with no ordering
        /// kept between a start and its end.
        /// </summary>
        public int? ParcIni1 { get; set; }
        public int? ParcIni2 { get; set; }
        public int? ParcIni3 { get; set; }
        public int? ParcIni4 { get; set; }
        public int? ParcIni5 { get; set; }
        public int? ParcFim1 { get; set; }
        public int? ParcFim2 { get; set; }
        public int? ParcFim3 { get; set; }
        public int? ParcFim4 { get; set; }
        public int? ParcFim5 { get; set; }
        public decimal? TaxaAdmParc1 { get; set; }
        public decimal? TaxaAdmParc2 { get; set; }
        public decimal? TaxaAdmParc3 { get; set; }
        public decimal? TaxaAdmParc4 { get; set; }
        public decimal? TaxaAdmParc5 { get; set; }
        public bool Cartao { get; set; }
        public bool Boleto { get; set; }
        public bool Debito { get; set; }
        public bool CreditoAvista { get; set; }
        public bool Cheque { get; set; }
        public bool Bol { get; set; }
        public int DiasCiclo { get; set; }
        public decimal PercentualDesconto { get; set; }
        public int? ViasImpressao { get; set; }
        public bool DebCreditoPessoa { get; set; }
        public bool ApenasCalcularOutraOs { get; set; }
        /// <summary>
        /// DescontoMaximo is nullable, unlike PercentualDesconto, so it can be absent rather than
        /// 0.
        /// </summary>
        public decimal? DescontoMaximo { get; set; }

        public virtual ICollection<Dav> Dav { get; set; }
        public virtual ICollection<FormasPagamentoOrdemServico> FormasPagamentoOrdemServico { get; set; }
        public virtual ICollection<MaloteMovimentos> MaloteMovimentos { get; set; }
        public virtual ICollection<MaloteValoresInformados> MaloteValoresInformados { get; set; }
        public virtual ICollection<MovimentoContaPessoa> MovimentoContaPessoa { get; set; }
        public virtual ICollection<OrdemServico> OrdemServico { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenerica { get; set; }
        public virtual ICollection<PagamentoExcursao> PagamentoExcursao { get; set; }
        public virtual ICollection<PagamentosAdm> PagamentosAdm { get; set; }
        public virtual ICollection<PagamentosCupomFiscal> PagamentosCupomFiscal { get; set; }
        public virtual ICollection<PontoVenda> PontoVenda { get; set; }
        public virtual ICollection<PreVendas> PreVendas { get; set; }
        public virtual BandeiraNfce IdBandeiraNfceNavigation { get; set; }
        public virtual ConfigTef IdConfigTefNavigation { get; set; }
        public virtual FormaPagamentoNfce IdFormaPagamentoNfceNavigation { get; set; }
        public virtual GrupoFormaPagamento IdGrupoFormaPagamentoNavigation { get; set; }
        public virtual TipoContaCliente IdTipoContaClienteNavigation { get; set; }
        /// <summary>
        /// GruposProdutos is a plain string, not a navigation or collection, so any structure
        /// inside it is up to the code that reads it.
        /// </summary>
        public string GruposProdutos { get; set; }
    }
}
