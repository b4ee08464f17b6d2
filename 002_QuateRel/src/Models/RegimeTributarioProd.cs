/*
 * Names a product tax regime and links it to the ItensNfe, ParametrosGerais, ProdutosIcms and
 * SituacaoTributariaIcms records that use it.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class RegimeTributarioProd
    {
        /// <summary>
        /// All four sets are created empty, so each is non-null on a new instance and can take
        /// items at once.
        /// </summary>
        public RegimeTributarioProd()
        {
            this.ItensNfe = new HashSet<ItensNfe>();
            this.ParametrosGerais = new HashSet<ParametrosGerais>();
            this.ProdutosIcms = new HashSet<ProdutosIcms>();
            this.SituacaoTributariaIcms = new HashSet<SituacaoTributariaIcms>();
        }

        public int CodigoRegimeTributarioProd { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public virtual ICollection<ParametrosGerais> ParametrosGerais { get; set; }
        public virtual ICollection<ProdutosIcms> ProdutosIcms { get; set; }
        public virtual ICollection<SituacaoTributariaIcms> SituacaoTributariaIcms { get; set; }
        public int Idregime { get; set; }
    }
}
