/*
 * Bundles start-up data: sale point, ECF, general parameters and users as strings, plus company
 * name, alias, numeric document and raw logo bytes.
 */
namespace DorsaTix.MyModels
{
    public class InicioAppMob
    {
        public int id { get; set; }

        public string pontoVenda { get; set; }

        public string ecf { get; set; }

        public string parametrosGerais { get; set; }

        public string empresa { get; set; }

        public string nomeEmpresa { get; set; }

        public long docEmpresa { get; set; }

        public string apelidoEmpresa { get; set; }

        public byte[] imgEmpresa { get; set; }

        public string usuarios { get; set; }
    }
}
