/*
 * Plain record of seven strings with no logic; resultado is text too, so code that tests it
 * compares strings rather than numbers.
 */
namespace DorsaTix.MyModels.Cep
{
    public class Cep
    {
        public string resultado { get; set; }
        
        public string resultado_txt { get; set; }
       
        public string uf { get; set; }

        public string cidade { get; set; }

        public string bairro { get; set; }

        public string tipo_logradouro { get; set; }

        public string logradouro { get; set; }
    }
}
