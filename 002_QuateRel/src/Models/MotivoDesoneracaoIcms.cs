/*
 * A lookup entry for a reason code with its description, listing the NFe items and product tax
 * rows that refer to it. CodigoMotivoDesoneracao and Idmotivo are two separate ints, and nothing
 * here ties them together.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class MotivoDesoneracaoIcms
    {
        public MotivoDesoneracaoIcms()
        {
            ItensNfe = new HashSet<ItensNfe>();
            ProdutosIcms = new HashSet<ProdutosIcms>();
        }

        public int CodigoMotivoDesoneracao { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public virtual ICollection<ProdutosIcms> ProdutosIcms { get; set; }
        public int Idmotivo { get; set; }
    }
}
