/*
 * Holds one expense line for a person under a DespesasFuncionarios record, with a quantity, a unit
 * value, a total and a type. Valor is stored on its own, so for Quant 2 and ValorUnit 15.00 it
 * stays 0 until a caller sets 30.00.
 */
namespace QuateRel.Models
{
    public partial class ItensDespesasFuncionarios
    {
        public int IdItensDespesasFuncionarios { get; set; }
        public decimal Quant { get; set; }
        public decimal ValorUnit { get; set; }
        public decimal Valor { get; set; }
        public string Observacao { get; set; }
        public int IdFuncionario { get; set; }
        public int IdDespesasFuncionarios { get; set; }
        public int IdTipoDespesasFuncionarios { get; set; }

        public virtual DespesasFuncionarios IdDespesasFuncionariosNavigation { get; set; }
        public virtual Pessoa IdFuncionarioNavigation { get; set; }
        public virtual TipoDespesasFuncionarios IdTipoDespesasFuncionariosNavigation { get; set; }
    }
}
