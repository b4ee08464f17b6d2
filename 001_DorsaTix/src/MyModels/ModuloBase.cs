namespace DorsaTix.MyModels
{
    /// <summary>
    /// A plain record of a module id and three strings, without logic.
    /// </summary>
    public class ModuloBase
    {
        public int idModulo { get; set; }
        public string msgUsuario { get; set; }
        public string posicao { get; set; }
        public string carregarPosicao { get; set; }
    }
}
