/*
 * One detail row of a RelacaoReducoesZ, holding a TotalizadorParcial with optional amounts and Ecf
 * fields. IdRelacaoReducoesZ is a non-nullable int, so the link to its RelacaoReducoesZ is
 * required. IdsituacaoTrib has no navigation beside it, so it stays a plain column.
 */
namespace QuateRel.Models
{
    public partial class DetalhesReducaoZ
    {
        public DetalhesReducaoZ()
        {
        }

        public int IdDetalhesReducaoZ { get; set; }
        public int? Crz { get; set; }
        public string TotalizadorParcial { get; set; }
        public decimal? ValorAcumulado { get; set; }
        public int IdRelacaoReducoesZ { get; set; }

        public virtual RelacaoReducoesZ IdRelacaoReducoesZNavigation { get; set; }
        public decimal? Cancelamentos { get; set; }
        public string Cfopecf { get; set; }
        public string Ecffabricacao { get; set; }
        public string Ecfmodelo { get; set; }
        public int? IdsituacaoTrib { get; set; }
        public string Indice { get; set; }
        public decimal? Iss { get; set; }
        public decimal? Percentual { get; set; }
        public decimal? S19 { get; set; }
        public decimal? S19aliq { get; set; }
        public decimal? SituacaoTrib { get; set; }
    }
}
