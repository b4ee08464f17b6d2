/*
 * DuplicatasRecebimento entry with dates, Numero, Valor, Juros, Total, TotalPago, PagParcial and
 * boleto numbers. It is linked to a Pessoa and a StatusDuplicata, and optionally to a
 * CupomFiscalVenda, OrdemServico, OrdemServicoGenerica, TipoDuplicata, MaloteMovimentos and
 * Devices.
 */
using System;

namespace QuateRel.Models
{
    public partial class DuplicatasRecebimento
    {
        public DuplicatasRecebimento()
        {
        }

        public int IdDuplicatasRecebimento { get; set; }
        public DateTime? DataPagamento { get; set; }
        public string Numero { get; set; }
        public DateTime? DataVencimento { get; set; }
        public decimal Valor { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// Unlike in DuplicatasNfe, this key is a non-nullable byte, so every row must point at a
        /// StatusDuplicata. The principal-key matching still compares it as byte.
        /// </summary>
        public byte IdStatusDuplicata { get; set; }
        /// <summary>
        /// IdPessoa is exactly Id{Pessoa}, so the naming rules accept a Pessoa property named
        /// DuplicatasRecebimento as the inverse even if the class gains more Pessoa references.
        /// </summary>
        public int IdPessoa { get; set; }
        public int? IdCupomFiscalVenda { get; set; }
        public int IntegraContaPessoa { get; set; }
        public string Referencia { get; set; }
        public bool CreditadoAoCriar { get; set; }
        public decimal? TotalNota { get; set; }
        public string NumeroNota { get; set; }
        public int? IdOrdemServico { get; set; }
        public int? IdOrdemServicoGenerica { get; set; }
        public int? IdTipoDuplicata { get; set; }
        public decimal Juros { get; set; }
        public decimal Total { get; set; }
        public string Usuario { get; set; }
        public decimal TotalPago { get; set; }
        public bool PagParcial { get; set; }
        public int? IdMaloteMovimentos { get; set; }
        public string MaloteMovimentosEnvolvidos { get; set; }
        public string Idu { get; set; }
        public string NumeracaoBoleto { get; set; }
        public string ApenasNumerosBoleto { get; set; }
        public int? IdDevices { get; set; }

        public virtual CupomFiscalVenda IdCupomFiscalVendaNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual MaloteMovimentos IdMaloteMovimentosNavigation { get; set; }
        public virtual OrdemServico IdOrdemServicoNavigation { get; set; }
        public virtual OrdemServicoGenerica IdOrdemServicoGenericaNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
        public virtual StatusDuplicata IdStatusDuplicataNavigation { get; set; }
        public virtual TipoDuplicata IdTipoDuplicataNavigation { get; set; }
        public DateTime? Emissao { get; set; }
        public string NumAuxiliar { get; set; }
    }
}
