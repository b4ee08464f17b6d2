namespace QuateRel.Models
{
    public partial class DetalhesReducaoZ
    {
        public DetalhesReducaoZ()
        {
        }

        public int IdDetalhesReducaoZ { get; set; }
        /// <summary>
        /// Nullable counter; a detail row may exist without it.
        /// </summary>
        public int? Crz { get; set; }
        public string TotalizadorParcial { get; set; }
        public decimal? ValorAcumulado { get; set; }
        /// <summary>
        /// Required key to the parent reduction; every detail row belongs to exactly one.
        /// </summary>
        public int IdRelacaoReducoesZ { get; set; }

        public virtual RelacaoReducoesZ IdRelacaoReducoesZNavigation { get; set; }
    }
}
