/*
 * Entity for a vehicle row with its identification fields, linked to a Uf and to the expense,
 * invoice duplicate, malote movement and service-order rows that point to it.
 */
using System;
using System.Collections.Generic;
using DorsaTix.MyModels.CadCli;

namespace QuateRel.Models
{
    public class Veiculos
    {
        public Veiculos()
        {
            // Every navigation collection starts as an empty HashSet, so a new vehicle can have
            // related rows added without null checks.
            DespesasVeiculos = new HashSet<DespesasVeiculos>();
            DuplicatasNfe = new HashSet<DuplicatasNfe>();
            MaloteMovimentos = new HashSet<MaloteMovimentos>();
            OrdemServico = new HashSet<OrdemServico>();
            OrdemServicoGenerica = new HashSet<OrdemServicoGenerica>();
        }

        public int IdVeiculos { get; set; }
        public string Nome { get; set; }
        public string Placa { get; set; }
        public string Rntc { get; set; }
        public string Renavan { get; set; }
        public string CodigoUf { get; set; }
        /// <summary>
        /// DataAquisicao and AnoFabricacao are nullable, so either may be absent in a stored row.
        /// </summary>
        public DateTime? DataAquisicao { get; set; }
        public bool Ativo { get; set; }
        public string NumeroChassi { get; set; }
        public string CodigoSeguranca { get; set; }
        public int? AnoFabricacao { get; set; }
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public string Obs { get; set; }

        public virtual ICollection<DespesasVeiculos> DespesasVeiculos { get; set; }
        public virtual ICollection<DuplicatasNfe> DuplicatasNfe { get; set; }
        public virtual ICollection<MaloteMovimentos> MaloteMovimentos { get; set; }
        public virtual ICollection<OrdemServico> OrdemServico { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenerica { get; set; }
        /// <summary>
        /// Related Uf row matched by the CodigoUf value.
        /// </summary>
        public virtual Uf CodigoUfNavigation { get; set; }

        public string VeiculoB { get; set; }
    }
}
