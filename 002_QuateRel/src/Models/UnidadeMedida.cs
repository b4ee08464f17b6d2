/*
 * Holds one UnidadeMedida row: CodigoUnidade, Descricao and Unidade strings, an int Idunidadeprod,
 * a Fracionada flag, and eight sets of dependent rows started empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class UnidadeMedida
    {
        /// <summary>
        /// ProdutosBase appears in two sets, one for each navigation name. They are distinct
        /// HashSet objects, so a ProdutosBase placed in one is not added to the other.
        /// </summary>
        public UnidadeMedida()
        {
            ItensBalancos = new HashSet<ItensBalancos>();
            ItensCupomFiscal = new HashSet<ItensCupomFiscal>();
            ItensDav = new HashSet<ItensDav>();
            ItensMultiTransf = new HashSet<ItensMultiTransf>();
            ItensPreVenda = new HashSet<ItensPreVenda>();
            ParametrosGerais = new HashSet<ParametrosGerais>();
            ProdutosBaseCodigoUnidadeNavigation = new HashSet<ProdutosBase>();
            ProdutosBaseUnidadeEstoqueNavigation = new HashSet<ProdutosBase>();
        }

        public string CodigoUnidade { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// False on a new instance, and this class does not use it to check any quantity.
        /// </summary>
        public bool Fracionada { get; set; }

        public virtual ICollection<ItensBalancos> ItensBalancos { get; set; }
        public virtual ICollection<ItensCupomFiscal> ItensCupomFiscal { get; set; }
        public virtual ICollection<ItensDav> ItensDav { get; set; }
        public virtual ICollection<ItensMultiTransf> ItensMultiTransf { get; set; }
        public virtual ICollection<ItensPreVenda> ItensPreVenda { get; set; }
        public virtual ICollection<ParametrosGerais> ParametrosGerais { get; set; }
        public virtual ICollection<ProdutosBase> ProdutosBaseCodigoUnidadeNavigation { get; set; }
        public virtual ICollection<ProdutosBase> ProdutosBaseUnidadeEstoqueNavigation { get; set; }
        public int Idunidadeprod { get; set; }
        public string Unidade { get; set; }
    }
}
