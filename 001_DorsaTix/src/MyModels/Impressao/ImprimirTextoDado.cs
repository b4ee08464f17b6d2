/*
 * Bundles an id, texto, a qrCode string and a cozinha flag with an ImpNaoFiscaisDado object held
 * by reference.
 */
namespace DorsaTix.MyModels.Impressao
{
    public class ImprimirTextoDado
    {
        public int id { get; set; }
        public ImpNaoFiscaisDado impNaoFiscais { get; set; }
        public string texto { get; set; }
        public bool cozinha { get; set; }
        public string qrCode { get; set; }
    }
}
