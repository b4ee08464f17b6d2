/*
 * Recalculates and validates PreOrcaDado totals and items. AtualizarSubTotalItem sets an item's
 * tot, and AtualizarTotaisPreOrca sums listaItens into the parent. ValidarDesconto compares
 * against subTot, so the totals must be updated before it runs.
 */
using DorsaTix.MyModels.PreVendaOrcamento;
using System.Linq;

namespace DorsaTix.Validations.PreVenda
{
    public class UtilPreOrca
    {
        public static void AtualizarTotaisPreOrca(PreOrcaDado _pre)
        {
            // subTot is quantity × unit price only, before item adjustments, while tot sums the
            // item tot values that include them. Items 2×10.00 with an item desconto of 1.00 and
            // 1×5.00 give subTot 25.00 but a summed tot of 24.00.
            _pre.subTot = System.Math.Round(_pre.listaItens.Sum(d => d.quant * d.vUnit), 2);

            _pre.quant = System.Math.Round(_pre.listaItens.Sum(d => d.quant), 3);

            var _tt = _pre.listaItens.Sum(it => it.tot);
            _pre.tot = _tt + _pre.acrescimo - _pre.desconto;
        }

        public static bool ValidarAcrescimo(PreOrcaDado _pre)
        {
            return true;
        }

        /// <summary>
        /// Static, so it holds the message from the latest ValidarDesconto call, shared by all
        /// callers.
        /// </summary>
        public static string msgErro { get; set; }
        public static bool ValidarDesconto(PreOrcaDado _pre)
        {
            // A discount equal to subTot passes; only a larger one fails.
            if (_pre.desconto > _pre.subTot)
            {
                msgErro = "Desconto maior que sub-total";
                return false;
            }
            else
            {
                msgErro = "";
                return true;
            }
        }

        public static void AtualizarSubTotalItem(ItemPreOrcaDado _itens)
        {
            // Decimal Math.Round rounds midpoints to even by default: 3 × 0.335 = 1.005 becomes
            // 1.00.
            var _sub = System.Math.Round((_itens.vUnit * _itens.quant) + _itens.acrescimo - _itens.desconto, 2);

            _itens.tot = _sub;
        }

        public static void ValidarAcrescimoDescontoItem(ItemPreOrcaDado current)
        {
        }

        public static string ValidarPreOrcaDado(PreOrcaDado _pre)
        {
            string _erros = "";

            if (_pre.listaItens.Count == 0)
                _erros += "Inclua ao menos um item\n";

            if (_pre.tipo == 2)
            {
                if ((_pre.idCli == null) || (_pre.idCli <= 0))
                    _erros += "Informe o cliente\n";
            }

            // Validation also writes to its input: parcelas at or below zero is set to 1 on the
            // passed object.
            if (_pre.parcelas <= 0)
                _pre.parcelas = 1;

            return _erros;
        }
    }
}
