/*
 * Plain record with no logic; the three values and three margins are separate decimals, so nothing
 * here recomputes a margin when a value changes, or a value when a margin changes.
 */
namespace DorsaTix.MyModels.CadProd
{
    public class CadProdDado
    {
        public int id { get; set; }
        public string codigo { get; set; }
        public string descricao { get; set; }
        public decimal valorCusto { get; set; }
        public decimal valorVenda { get; set; }
        public decimal valorAtacado { get; set; }
        public decimal valorPromocional { get; set; }
        public string imgId { get; set; }
        public string fornecedor { get; set; }
        public decimal margemVenda { get; set; }
        public decimal margemAtacado { get; set; }
        public decimal margemPromocional { get; set; }
        public string codEAN { get; set; }
        public string codForn { get; set; }
    }
}
