/*
 * Packs two products into one row, with fields suffixed 1 and 2 for the first and second slot.
 * Each slot repeats the same set: ids, code, description, prices, discount, payment text, image
 * bytes, an image string, a like-icon string and its own visibility flag, so one slot can be shown
 * while the other is hidden. Nothing links the two slots.
 */
namespace DorsaTix.MyModels.VitrineProd
{
    public class InfoProdVitrineLinhaDado
    {
        //***********************************

        public int id1 { get; set; }

        public int idBase1 { get; set; }

        public string codigo1 { get; set; }

        public string descricao1 { get; set; }

        public decimal valor1 { get; set; }

        public byte[] imagem1 { get; set; }

        public string img1 { get; set; }

        public bool visivel1 { get; set; }

        public string imgCurtir1 { get; set; }

        public decimal valorSemDesconto1 { get; set; }

        public decimal percentualDesconto1 { get; set; }

        public string formaPagamento1 { get; set; }


        //***********************************

        public int id2 { get; set; }

        public int idBase2 { get; set; }

        public string codigo2 { get; set; }

        public string descricao2 { get; set; }

        public decimal valor2 { get; set; }

        public byte[] imagem2 { get; set; }

        public string img2 { get; set; }

        public bool visivel2 { get; set; }

        public string imgCurtir2 { get; set; }

        public decimal valorSemDesconto2 { get; set; }

        public decimal percentualDesconto2 { get; set; }

        public string formaPagamento2 { get; set; }
    }
}
