/*
 * Validates pre-venda items and item removals. Each method collects newline-terminated messages
 * and returns an empty string when the input passes.
 */
using DorsaTix.MyModels.PreVendas;
using DorsaTix.MyModels.PreVendaOrcamento;

namespace DorsaTix.Validations.PreVenda
{
    public class UtilPreVenda
    {        

        public static string ValidarItemMesa(ItemMesaDado ficha)
        {
            string erros = "";

            // idProdutos must be positive and referencia non-empty.
            if (ficha.idProdutos <= 0)
                erros += "Informe o produto\n";

            if (string.IsNullOrEmpty(ficha.referencia))
                erros += "Informe a referência\n";

            return erros;
        }
        public static string ValidarRemoveItemMesa(DeleteMesa ficha)
        {
            string erros = "";

            // Only the two ids are checked; motivo, usuario and quant are not examined.
            if (ficha.idPreVenda <= 0)
                erros += "Informe a pré-venda\n";

            if (ficha.idItensPreVenda <= 0)
                erros += "Informe o item da pré-venda\n";

            return erros;
        }
       public static string ValidarItemPreOrcaDado(ItemPreOrcaDado itensPreVenda)
        {
            string erros = "";

            if (string.IsNullOrEmpty(itensPreVenda.codigo))
                erros += "Item sem codigo de produto\n";

            if (string.IsNullOrEmpty(itensPreVenda.descricao))
                erros += "Item sem descrição e produto\n";

            if (itensPreVenda.vUnit == 0)
                erros += "Valor unitário não pode ser menor ou igual a zero\n";

            if (itensPreVenda.quant == 0)
                erros += "Quantidade não pode ser menor ou igual a zero\n";

            // tot must be above zero and at most 999,999,999.99, so a tot of 0.00 fails here even
            // when vUnit and quant are set.
            if (itensPreVenda.tot <= 0)
                erros += "Total liquido não pode ser zero\n";

            // The message appends tot formatted as currency with two decimals in the current
            // culture.
            if (itensPreVenda.tot > System.Convert.ToDecimal(999999999.99))
                erros += "Valor informado maior que o permitido\n" +
                    "Valor: " + itensPreVenda.tot.ToString("c2");

            return erros;
        }
    }

}
