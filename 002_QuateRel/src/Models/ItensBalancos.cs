/*
 * Holds one line of a Balancos record as plain data: a product reference with its unit and
 * supplier code, a counted quantity beside an optional current stock figure, and unit and total
 * cost and sale values. No member computes anything. Diferenca, CustoTotal and ValorTotal hold
 * only what a caller assigns. If Quantidade is 3 and CustoUnitario is 2.50, CustoTotal stays 0
 * until something sets it to 7.50.
 */
namespace QuateRel.Models
{
    public partial class ItensBalancos
    {
        public int IdItensBalancos { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string CodigoUnidade { get; set; }
        public int IdProdutos { get; set; }
        public string CodigoFornecedor { get; set; }
        public decimal Quantidade { get; set; }
        /// <summary>
        /// Nullable, unlike Quantidade, so a line can exist with no stock figure at all, which is
        /// different from a stock of 0.
        /// </summary>
        public decimal? EstoqueAtual { get; set; }
        public decimal Diferenca { get; set; }
        public string LocalFisico { get; set; }
        public decimal CustoUnitario { get; set; }
        public decimal ValorUnitario { get; set; }
        public decimal CustoTotal { get; set; }
        public decimal ValorTotal { get; set; }
        public int IdBalancos { get; set; }
        public string Obs { get; set; }
        public int Acao { get; set; }
        public decimal? CustoDiferenca { get; set; }
        public decimal? VendaDiferenca { get; set; }
        public int? IdSqlite { get; set; }

        public virtual UnidadeMedida CodigoUnidadeNavigation { get; set; }
        public virtual Balancos IdBalancosNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        /// <summary>
        /// A plain string placed after the navigation properties; it has no related object of its
        /// own.
        /// </summary>
        public string ItemDesativado { get; set; }
    }
}
