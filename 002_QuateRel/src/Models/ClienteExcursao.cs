/*
 * Records one person's place on an Excursao: amounts paid and still open, an optional seat and
 * vehicle, an optional Funcionarios, air-ticket details, and unit price, unit cost and commission
 * figures. Money fields are decimal, so cent values stay exact. The class computes none of its
 * totals; TotalAereo and ValorEmAberto hold whatever callers assign.
 */
using System;

namespace QuateRel.Models
{
    public class ClienteExcursao
    {
        public int IdClienteExcursao { get; set; }
        public int IdPessoa { get; set; }
        public string Observacao { get; set; }
        public decimal ValorPago { get; set; }
        public decimal ValorEmAberto { get; set; }
        public int IdExcursao { get; set; }
        public int? Lugar { get; set; }
        public int? IdFuncionarios { get; set; }
        public string IduVeiculo { get; set; }
        public string BilheteAereo { get; set; }
        public string CompanhiaAereo { get; set; }
        public DateTime? HorarioAereo { get; set; }
        public string ReservaAereo { get; set; }
        public string LocalizadorAereo { get; set; }
        public string DestinoAereo { get; set; }
        public decimal? ValorAereo { get; set; }
        public decimal? TaxaAereo { get; set; }
        public decimal? TotalAereo { get; set; }
        public string DescricaoVeiculo { get; set; }
        public string NomePessoa { get; set; }
        public decimal ValorUnitario { get; set; }
        public decimal ComissaoAereo { get; set; }
        public decimal ComissaoVeiculo { get; set; }
        public decimal CustoUnitario { get; set; }

        public virtual Excursao IdExcursaoNavigation { get; set; }
        public virtual Funcionarios IdFuncionariosNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
        /// <summary>
        /// Idcliente is a separate int from IdPessoa, and this class derives neither one from the
        /// other.
        /// </summary>
        public int Idcliente { get; set; }
    }
}
