/*
 * Data-only entity for one RelacaoReducoesZ record. It holds scalar counters and totals, an
 * optional Ecf link through IdEcf and IdEcfNavigation, and the DetalhesReducaoZ rows that belong
 * to it. Nullable members can stay unset. Non-nullable ones such as Crz read as 0 until they are
 * assigned.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class RelacaoReducoesZ
    {
        public RelacaoReducoesZ()
        {
            // The set starts empty so detail rows can be added straight away without a null check.
            // The set decides duplicates by the element type's own equality.
            DetalhesReducaoZ = new HashSet<DetalhesReducaoZ>();
        }

        public int IdRelacaoReducoesZ { get; set; }
        public int? IdEcf { get; set; }
        public int? NumeroUsuario { get; set; }
        /// <summary>
        /// Crz is the only required counter here. Coo and Cro are int? and may be null.
        /// </summary>
        public int Crz { get; set; }
        public int? Coo { get; set; }
        public int? Cro { get; set; }
        public DateTime? DataMovimento { get; set; }
        public DateTime? DataEmissao { get; set; }
        public decimal? VendaBrutaDiaria { get; set; }
        public string ParametroDescontoIssqn { get; set; }

        public virtual ICollection<DetalhesReducaoZ> DetalhesReducaoZ { get; set; }
        public virtual Ecf IdEcfNavigation { get; set; }
        public string Ecffabricacao { get; set; }
        public string ReducaoZ { get; set; }
        public string Caixa { get; set; }
        public string CoofinalDoDia { get; set; }
        public string CrzIntervalo { get; set; }
        public string Ecfmodelo { get; set; }
        public decimal? OutroValor { get; set; }
        public decimal? QtdCancelSSubtotal { get; set; }
        public decimal? S11 { get; set; }
        public string TipoIntervalo { get; set; }
        public decimal? TotalCanc { get; set; }
        public decimal? TotalDesc { get; set; }
        public decimal? TotalIcms { get; set; }
        public decimal? TotalIsss { get; set; }
        public decimal? TotalIva { get; set; }
    }
}
