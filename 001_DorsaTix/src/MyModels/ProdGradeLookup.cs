namespace DorsaTix.MyModels
{
    /// <summary>
    /// Pairs the ids idTam and idCor with their names, nomeTam and nomeCor.
    /// </summary>
    public class ProdGradeLookup
    {
        public int idTam { get; set; }
        public int idCor { get; set; }
        public string nomeTam { get; set; }
        public string nomeCor { get; set; }
    }
}
