/*
 * DespesasVeiculos entry with Data, Valor, descriptions, the Receita and GerarMaloteMovimento
 * flags and an optional Quilometragem. It is tied to a Veiculos and a SituacoesItens, optionally
 * to an Ecf, a TipoDespesaVeiculo and a Pessoa through IdMotorista, and it has a MaloteMovimentos
 * collection that starts empty.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class DespesasVeiculos
    {
        public DespesasVeiculos()
        {
            MaloteMovimentos = new HashSet<MaloteMovimentos>();
        }

        public int IdDespesasVeiculos { get; set; }
        public DateTime Data { get; set; }
        public decimal Valor { get; set; }
        public string Descricao { get; set; }
        public string Obs { get; set; }
        public string Operador { get; set; }
        public int IdVeiculos { get; set; }
        public int IdSituacoesItens { get; set; }
        public bool GerarMaloteMovimento { get; set; }
        public int? IdEcf { get; set; }
        public bool Receita { get; set; }
        public int? IdTipoDespesaVeiculo { get; set; }
        public int? IdMotorista { get; set; }
        public decimal? Quilometragem { get; set; }

        public virtual ICollection<MaloteMovimentos> MaloteMovimentos { get; set; }
        public virtual Ecf IdEcfNavigation { get; set; }
        /// <summary>
        /// IdMotorista is not IdPessoa, but this is the only Pessoa reference in the class. After
        /// DespesasVeiculosIdMotoristaNavigation, the naming rules can therefore take a Pessoa
        /// property named DespesasVeiculos as the inverse.
        /// </summary>
        public virtual Pessoa IdMotoristaNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
        public virtual TipoDespesaVeiculo IdTipoDespesaVeiculoNavigation { get; set; }
        public virtual Veiculos IdVeiculosNavigation { get; set; }
    }
}
