/*
 * Represents one EntradaSaida header. The Entrada flag sets the direction, and the row also holds
 * sale and cost subtotals and totals, opening and finishing dates, transport and weight details,
 * and optional links to several Pessoa roles. ItensEntradaSaida, MovimentoContaPessoa,
 * ProdutosHistMudanca and ProdutosReservados records refer to it through collections.
 * IdSituacoesItens is the only required foreign value.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class EntradaSaida
    {
        public EntradaSaida()
        {
            ItensEntradaSaida = new HashSet<ItensEntradaSaida>();
            MovimentoContaPessoa = new HashSet<MovimentoContaPessoa>();
            ProdutosHistMudanca = new HashSet<ProdutosHistMudanca>();
            ProdutosReservados = new HashSet<ProdutosReservados>();
        }

        public int IdEntradaSaida { get; set; }
        public string Idu { get; set; }
        public int? IdEntidade { get; set; }
        /// <summary>
        /// Subtotals and net totals are stored separately for sale and cost. Nothing here derives
        /// TotalLiquidoVenda from SubtotalVenda, so a caller that changes one must write the other
        /// too.
        /// </summary>
        public decimal SubtotalVenda { get; set; }
        public decimal TotalLiquidoVenda { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// Finalizada and DataFinalizacao are independent. The flag can be true while the date is
        /// still null, so neither should be taken as proof of the other.
        /// </summary>
        public bool Finalizada { get; set; }
        public DateTime DataAbertura { get; set; }
        public DateTime? DataFinalizacao { get; set; }
        public bool Entrada { get; set; }
        public int IdSituacoesItens { get; set; }
        public int? IdOperador { get; set; }
        public decimal SubtotalCusto { get; set; }
        public decimal TotalLiquidoCusto { get; set; }
        public bool SemItens { get; set; }
        public int? IdFuncionario { get; set; }
        public string Operador { get; set; }
        public bool AtualizarProdutos { get; set; }
        public bool SubstituirEstoque { get; set; }
        public string ChaveNferef { get; set; }
        public string ChaveNotaEntradaSaida { get; set; }
        public int? TempoNf { get; set; }
        public string MotivoExclusao { get; set; }
        public decimal? TotalIcms { get; set; }
        public decimal? TotalFrete { get; set; }
        public decimal? TotalSeguuro { get; set; }
        public decimal? TotalOutras { get; set; }
        public string PlacaVeiculo { get; set; }
        public string UfVeiculo { get; set; }
        public int? IdTransportadora { get; set; }
        public string Especie { get; set; }
        public int? QtdEspecie { get; set; }
        public decimal? PesoBruto { get; set; }
        public decimal? PesoLiquido { get; set; }
        public string CodigoRntc { get; set; }
        public int? CodigoModalidadeFrete { get; set; }
        public int? IdTipoPagamentoNfe { get; set; }
        public int? IdDevices { get; set; }

        public virtual ICollection<ItensEntradaSaida> ItensEntradaSaida { get; set; }
        public virtual ICollection<MovimentoContaPessoa> MovimentoContaPessoa { get; set; }
        public virtual ICollection<ProdutosHistMudanca> ProdutosHistMudanca { get; set; }
        public virtual ICollection<ProdutosReservados> ProdutosReservados { get; set; }
        public virtual ModalidadeFrete CodigoModalidadeFreteNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        /// <summary>
        /// IdEntidade, IdFuncionario, IdOperador and IdTransportadora each pair with their own
        /// Pessoa reference, and all four are nullable. The Operador string is a separate field
        /// that nothing ties to IdOperador.
        /// </summary>
        public virtual Pessoa IdEntidadeNavigation { get; set; }
        public virtual Pessoa IdFuncionarioNavigation { get; set; }
        public virtual Pessoa IdOperadorNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
        public virtual TipoPagamentoNfe IdTipoPagamentoNfeNavigation { get; set; }
        public virtual Pessoa IdTransportadoraNavigation { get; set; }
        public string Status { get; set; }
    }
}
