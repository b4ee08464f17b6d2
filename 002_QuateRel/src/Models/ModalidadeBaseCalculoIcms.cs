/*
 * A lookup entry for a calculation basis mode, referenced from NFe items, product tax rows and
 * general parameters. Items and product tax rows each refer to it in two roles, so each type has
 * two separate collections. The constructor starts all five collections as empty sets.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class ModalidadeBaseCalculoIcms
    {
        public ModalidadeBaseCalculoIcms()
        {
            ItensNfeCodigoModalidadeBaseCalculoIcmsNavigation = new HashSet<ItensNfe>();
            // This set is separate from the one above it, so adding an item to one does not add it
            // to the other.
            ItensNfeCodigoModalidadeBaseCalculoIcmsstNavigation = new HashSet<ItensNfe>();
            ParametrosGerais = new HashSet<ParametrosGerais>();
            ProdutosIcmsCodigoModalidadeBaseCalculoIcmsNavigation = new HashSet<ProdutosIcms>();
            ProdutosIcmsCodigoModalidadeBaseCalculoIcmsstNavigation = new HashSet<ProdutosIcms>();
        }

        public int CodigoModalidadeBaseCalculoIcms { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// St is bool?, giving three states, and null is not the same as false.
        /// </summary>
        public bool? St { get; set; }
        public int? Codigo { get; set; }

        public virtual ICollection<ItensNfe> ItensNfeCodigoModalidadeBaseCalculoIcmsNavigation { get; set; }
        public virtual ICollection<ItensNfe> ItensNfeCodigoModalidadeBaseCalculoIcmsstNavigation { get; set; }
        public virtual ICollection<ParametrosGerais> ParametrosGerais { get; set; }
        public virtual ICollection<ProdutosIcms> ProdutosIcmsCodigoModalidadeBaseCalculoIcmsNavigation { get; set; }
        public virtual ICollection<ProdutosIcms> ProdutosIcmsCodigoModalidadeBaseCalculoIcmsstNavigation { get; set; }
        /// <summary>
        /// Idmodalidade is a second int beside CodigoModalidadeBaseCalculoIcms, and nothing here
        /// ties their values together.
        /// </summary>
        public int Idmodalidade { get; set; }
    }
}
