namespace QuateRel.Models
{
    /// <summary>
    /// Lookup of reports that a fiscal printer can print, with the name the printer knows each one
    /// by.
    /// </summary>
    public class RelatoriosEcf
    {
        public int IdRelatoriosEcf { get; set; }
        public string Descricao { get; set; }
        public string NomeNaEcf { get; set; }
        public bool Ativo { get; set; }
    }
}
