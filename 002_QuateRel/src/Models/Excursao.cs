/*
 * One Excursao with its type, its situation, departure and optional return dates, unit and total
 * money values, and counts of clients, vehicles and places. ClienteExcursao, PagamentoExcursao and
 * VeiculoExcursao rows refer to it through collections.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Excursao
    {
        public Excursao()
        {
            ClienteExcursao = new HashSet<ClienteExcursao>();
            PagamentoExcursao = new HashSet<PagamentoExcursao>();
            VeiculoExcursao = new HashSet<VeiculoExcursao>();
        }

        public int IdExcursao { get; set; }
        public int IdTipoExcursao { get; set; }
        public DateTime DataSaida { get; set; }
        public DateTime? DataRetorno { get; set; }
        public string Descricao { get; set; }
        public int IdSituacoesItens { get; set; }
        public string Idu { get; set; }
        public decimal CustoUnitario { get; set; }
        public decimal ValorUnitario { get; set; }
        /// <summary>
        /// Totals and counts are stored values and are not computed here. Adding a ClienteExcursao
        /// changes neither NumeroClientes nor LugaresDisponiveis. For example, with LugaresTotal at
        /// 40 and three clients added, LugaresDisponiveis keeps whatever value was last assigned
        /// until the caller updates it.
        /// </summary>
        public decimal CustoTotal { get; set; }
        public decimal ValorTotal { get; set; }
        public decimal ComissaoTotal { get; set; }
        public decimal ComissaoAereo { get; set; }
        public decimal ComissaoVeiculo { get; set; }
        public decimal ValorPagoTotal { get; set; }
        public int NumeroClientes { get; set; }
        public int NumeroVeiculos { get; set; }
        public int LugaresTotal { get; set; }
        public int LugaresDisponiveis { get; set; }

        public virtual ICollection<ClienteExcursao> ClienteExcursao { get; set; }
        public virtual ICollection<PagamentoExcursao> PagamentoExcursao { get; set; }
        public virtual ICollection<VeiculoExcursao> VeiculoExcursao { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
        public virtual TipoExcursao IdTipoExcursaoNavigation { get; set; }
    }
}
