/*
 * Represents a cash-closing batch for one Ecf. It holds the cash fund and cash totals, the
 * CooInicio and CooFim pair, the operator and status, and the sale coupons, movements and informed
 * values attached to it.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class MaloteCuponsFiscais
    {
        /// <summary>
        /// All three collections start as empty HashSets, so the batch can receive child records at
        /// once without null checks.
        /// </summary>
        public MaloteCuponsFiscais()
        {
            CupomFiscalVenda = new HashSet<CupomFiscalVenda>();
            MaloteMovimentos = new HashSet<MaloteMovimentos>();
            MaloteValoresInformados = new HashSet<MaloteValoresInformados>();
        }

        public int IdMaloteCuponsFiscais { get; set; }
        public DateTime? DataFiscalFechamento { get; set; }
        public int? Numero { get; set; }
        public decimal FundoCaixa { get; set; }
        public decimal TrocoFica { get; set; }
        /// <summary>
        /// TotalDinheiroSis, TotalDinheiro and DiferencaCx are stored separately; nothing here
        /// derives the difference from the two totals.
        /// </summary>
        public decimal TotalDinheiroSis { get; set; }
        public decimal TotalDinheiro { get; set; }
        public int CooInicio { get; set; }
        /// <summary>
        /// CooInicio and CooFim are plain ints, and nothing checks that the first is not greater
        /// than the second.
        /// </summary>
        public int CooFim { get; set; }
        /// <summary>
        /// The operator appears both as an optional Funcionarios key and as the Operador string,
        /// and nothing keeps the two in step.
        /// </summary>
        public int? IdOperador { get; set; }
        public int IdEcf { get; set; }
        public int IdStatusMaloteCuponsFiscais { get; set; }
        public string Observacoes { get; set; }
        public bool? Cruzado { get; set; }
        public string Operador { get; set; }
        public decimal? DiferencaCx { get; set; }

        public virtual ICollection<CupomFiscalVenda> CupomFiscalVenda { get; set; }
        public virtual ICollection<MaloteMovimentos> MaloteMovimentos { get; set; }
        public virtual ICollection<MaloteValoresInformados> MaloteValoresInformados { get; set; }
        public virtual Ecf IdEcfNavigation { get; set; }
        public virtual Funcionarios IdOperadorNavigation { get; set; }
        public virtual StatusMaloteCuponsFiscais IdStatusMaloteCuponsFiscaisNavigation { get; set; }
        public DateTime? DataMalote { get; set; }
        public bool? StMalote { get; set; }
    }
}
