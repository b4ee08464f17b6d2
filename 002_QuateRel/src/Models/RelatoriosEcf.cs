/*
 * Flat data-only entity with no constructor and no navigation properties, so it refers to nothing
 * by object reference. Coo and Cro are strings here, unlike the int? fields of the same names in
 * RelacaoReducoesZ, so values copied between the two need a conversion.
 */
using System;
namespace QuateRel.Models
{
    public class RelatoriosEcf
    {
        public int IdRelatoriosEcf { get; set; }
        public string Descricao { get; set; }
        public string NomeNaEcf { get; set; }
        public bool Ativo { get; set; }
        public string Ecfmodelo { get; set; }
        public string Ecffabricacao { get; set; }
        public string Mfadicional { get; set; }
        public string Coo { get; set; }
        public string Cro { get; set; }
        public DateTime? Criacao { get; set; }
        public DateTime? DataReducaoZ { get; set; }
        public string Laudo { get; set; }
        public decimal? OutroValor { get; set; }
        public decimal? QtdCancelSSubtotal { get; set; }
        public decimal? S11 { get; set; }
        public decimal? TotalCanc { get; set; }
        public decimal? TotalDesc { get; set; }
        public decimal? TotalIcms { get; set; }
        public decimal? TotalIsss { get; set; }
        public decimal? TotalIva { get; set; }
    }
}
