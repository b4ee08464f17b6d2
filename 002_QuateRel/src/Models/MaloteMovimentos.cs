/*
 * Holds one money movement: a Valor with optional Desconto and Acrescimo, the Suprimento and
 * Impresso flags, and optional links to a person, payment form, vehicle, vehicle expense, device
 * and fiscal coupon batch. Each Id field sits beside a reference property of the matching type,
 * and nothing in the class keeps the two in step, so code that changes one has to set or reload
 * the other. The constructor gives the four child collections empty sets, so callers can add to a
 * new instance without a null check.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class MaloteMovimentos
    {
        public MaloteMovimentos()
        {
            // The setters are public, so a caller can still replace any of these sets with null
            // after construction.
            DuplicatasRecebimento = new HashSet<DuplicatasRecebimento>();
            MovimentoContaPessoa = new HashSet<MovimentoContaPessoa>();
            PagamentoOrdemServico = new HashSet<PagamentoOrdemServico>();
            PagamentoOrdemServicoGenerica = new HashSet<PagamentoOrdemServicoGenerica>();
        }

        public int IdMaloteMovimentos { get; set; }
        /// <summary>
        /// IdTipoMovimento, IdSituacoesItens and IdEcf are non-nullable, so a new instance holds 0
        /// in each until set, while the other links are nullable and may stay null.
        /// </summary>
        public int IdTipoMovimento { get; set; }
        public string Motivo { get; set; }
        public bool Suprimento { get; set; }
        /// <summary>
        /// Nothing here combines Valor with Desconto and Acrescimo, so code that works out a net
        /// amount must decide how a null counts; treating null as 0, a Valor of 100 with a null
        /// Desconto and an Acrescimo of 5 gives 105.
        /// </summary>
        public decimal Valor { get; set; }
        public int? IdMaloteCuponsFiscais { get; set; }
        public int IdSituacoesItens { get; set; }
        public int IdEcf { get; set; }
        public string Idu { get; set; }
        public int? IdPessoa { get; set; }
        public DateTime? DataMovimento { get; set; }
        public bool Impresso { get; set; }
        /// <summary>
        /// Manual is bool?, so a test for it has to handle null separately from false.
        /// </summary>
        public bool? Manual { get; set; }
        public int? IdTipoContaPessoa { get; set; }
        public string Operador { get; set; }
        public decimal? Desconto { get; set; }
        public int? IdFormaPagamento { get; set; }
        public bool? GerarDespesasVeiculos { get; set; }
        public int? IdDespesasVeiculos { get; set; }
        public int? IdVeiculos { get; set; }
        public decimal? Acrescimo { get; set; }
        public bool InteragirDuplicataRecebimento { get; set; }
        public int? DiasTolerancia { get; set; }
        public int? IdDevices { get; set; }

        public virtual ICollection<DuplicatasRecebimento> DuplicatasRecebimento { get; set; }
        public virtual ICollection<MovimentoContaPessoa> MovimentoContaPessoa { get; set; }
        public virtual ICollection<PagamentoOrdemServico> PagamentoOrdemServico { get; set; }
        public virtual ICollection<PagamentoOrdemServicoGenerica> PagamentoOrdemServicoGenerica { get; set; }
        public virtual DespesasVeiculos IdDespesasVeiculosNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual Ecf IdEcfNavigation { get; set; }
        public virtual FormaPagamento IdFormaPagamentoNavigation { get; set; }
        public virtual MaloteCuponsFiscais IdMaloteCuponsFiscaisNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
        public virtual TipoMovimento IdTipoMovimentoNavigation { get; set; }
        public virtual Veiculos IdVeiculosNavigation { get; set; }
        public DateTime? DataLancamento { get; set; }
        public bool? Status { get; set; }
        /// <summary>
        /// This TipoMovimento string is separate from the IdTipoMovimentoNavigation reference, and
        /// nothing links their values.
        /// </summary>
        public string TipoMovimento { get; set; }
    }
}
