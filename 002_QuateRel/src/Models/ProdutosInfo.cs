/*
 * Holds descriptive and catalog data for a product: tags, short and long text, specification,
 * category, department and dimensions.
 */
using System;

namespace QuateRel.Models
{
    public partial class ProdutosInfo
    {
        public int IdProdutosInfo { get; set; }
        public int IdProdutos { get; set; }
        public string Tags { get; set; }
        public string DescricaoCurta { get; set; }
        public string DescricaoLonga { get; set; }
        public string Espeficicacao { get; set; }
        public int? IdCategorias { get; set; }
        public int? IdDepartamentos { get; set; }
        public decimal Altura { get; set; }
        public decimal Largura { get; set; }
        public decimal Peso { get; set; }
        public DateTime? DataUltUpdate { get; set; }
        public decimal? Profundidade { get; set; }

        public virtual Categorias IdCategoriasNavigation { get; set; }
        public virtual Departamentos IdDepartamentosNavigation { get; set; }
        /// <summary>
        /// Although the class has an IdProdutos field, this navigation is typed ProdutosBase,
        /// matching the single ProdutosInfo reference on ProdutosBase.
        /// </summary>
        public virtual ProdutosBase IdProdutosInfoNavigation { get; set; }
        public bool? FlagCfopproc { get; set; }
    }
}
