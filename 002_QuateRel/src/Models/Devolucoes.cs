/*
 * Devolucoes record with totals and cost, status and type, dates, IduVendaVinculada and CooVenda,
 * the ChaveNferef and ChaveNotaDevolucao strings, flags and the Audit1 and Audit2 strings. It
 * references three Pessoa rows, a Devices, an Ecf, a SituacoesItens and a TipoDevolucoes, and
 * holds collections of the rows that point back at it.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Devolucoes
    {
        public Devolucoes()
        {
            // The seven collections start empty, so a new Devolucoes can take DevolucoesProdutos
            // and other related rows before it is saved.
            CupomFiscalVenda = new HashSet<CupomFiscalVenda>();
            DevolucoesProdutos = new HashSet<DevolucoesProdutos>();
            MovimentoContaPessoa = new HashSet<MovimentoContaPessoa>();
            OrdemServico = new HashSet<OrdemServico>();
            OrdemServicoGenerica = new HashSet<OrdemServicoGenerica>();
            PreVendas = new HashSet<PreVendas>();
            ProdutosHistMudanca = new HashSet<ProdutosHistMudanca>();
        }

        public int IdDevolucoes { get; set; }
        public string Idu { get; set; }
        public int? IdCliente { get; set; }
        public int? IdFuncionario { get; set; }
        public int? IdOperador { get; set; }
        public decimal Subtotal { get; set; }
        public decimal TotalLiquido { get; set; }
        public string Observacao { get; set; }
        public decimal TotalCusto { get; set; }
        public int IdSituacoesItens { get; set; }
        public DateTime? Data { get; set; }
        public int IntegraContaPessoa { get; set; }
        /// <summary>
        /// IdTipoDevolucoes and IdSituacoesItens are non-nullable, so both relationships are
        /// required. IdCliente, IdFuncionario and IdOperador are int?, so their relationships are
        /// optional.
        /// </summary>
        public int IdTipoDevolucoes { get; set; }
        public int? IdEcf { get; set; }
        public string IduVendaVinculada { get; set; }
        public DateTime? DataCompra { get; set; }
        public bool DevolucaoForcada { get; set; }
        public string Operador { get; set; }
        public bool GerarBonusDesconto { get; set; }
        public int? CooVenda { get; set; }
        public string ChaveNferef { get; set; }
        public string ChaveNotaDevolucao { get; set; }
        public int? TempoNf { get; set; }
        public string MotivoExclusao { get; set; }
        public int? IdDevices { get; set; }
        public string Audit1 { get; set; }
        public string Audit2 { get; set; }

        public virtual ICollection<CupomFiscalVenda> CupomFiscalVenda { get; set; }
        public virtual ICollection<DevolucoesProdutos> DevolucoesProdutos { get; set; }
        public virtual ICollection<MovimentoContaPessoa> MovimentoContaPessoa { get; set; }
        public virtual ICollection<OrdemServico> OrdemServico { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenerica { get; set; }
        public virtual ICollection<PreVendas> PreVendas { get; set; }
        public virtual ICollection<ProdutosHistMudanca> ProdutosHistMudanca { get; set; }
        /// <summary>
        /// None of the three Pessoa references is keyed IdPessoa. The naming rules therefore pair
        /// each one only with a Pessoa property named Devolucoes plus the full navigation name,
        /// such as DevolucoesIdClienteNavigation; without that property the relationship has no
        /// inverse collection.
        /// </summary>
        public virtual Pessoa IdClienteNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual Ecf IdEcfNavigation { get; set; }
        public virtual Pessoa IdFuncionarioNavigation { get; set; }
        public virtual Pessoa IdOperadorNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
        public virtual TipoDevolucoes IdTipoDevolucoesNavigation { get; set; }
    }
}
