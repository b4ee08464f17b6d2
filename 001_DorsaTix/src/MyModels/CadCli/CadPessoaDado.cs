/*
 * Inherits PropertyChanged from ModelBase, yet its auto-properties never call OnPropertyChanged,
 * so a bound view does not refresh when one is assigned.
 */
namespace DorsaTix.MyModels.CadCli
{
    public class CadPessoaDado : ModelBase
    {
        public int id { get; set; }
        public string nome { get; set; }
        public string telefone { get; set; }
        public string email { get; set; }
        public string imgId { get; set; }
        public string situacao { get; set; }
        public string corSituacao { get; set; }
        public string tipo { get; set; }
        public string corTipo { get; set; }
    }
}
