/*
 * Plain record of an id, three integer fields, one string and three flags; unset values read as 0,
 * null and false.
 */
namespace DorsaTix.MyModels.InicioApp
{
    public class EmpresasDado
    {
        public int id { get; set; }
        public int buscaProdPadrao { get; set; }
        public string tabelaProdutosPadrao { get; set; }
        public bool blockTipoBuscaProd { get; set; }
        public int buscaProdPadraoAdm { get; set; }
        public bool barRestaurante { get; set; }
        public bool imprimirViaCozinha { get; set; }
        public int diasVencimentoDav { get; set; }
    }
}
