/*
 * Entity for one ServicosIssqn entry holding code, description, value, rate and Cnae, plus the
 * ItensNfe, ProdutosIssqn and Rps rows that reference it. All four sets start empty. Rps appears
 * twice because an Rps can use the entry as its CodigoServico or as its CodigoServicoTributado.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class ServicosIssqn
    {
        public ServicosIssqn()
        {
            ItensNfe = new HashSet<ItensNfe>();
            ProdutosIssqn = new HashSet<ProdutosIssqn>();
            RpsCodigoServicoNavigation = new HashSet<Rps>();
            RpsCodigoServicoTributadoNavigation = new HashSet<Rps>();
        }

        public int CodigoServicosIssqn { get; set; }
        public string Descricao { get; set; }
        public string Codigo { get; set; }
        public decimal? Valor { get; set; }
        public decimal? Aliquota { get; set; }
        public string Cnae { get; set; }
        public string DescricaoServico { get; set; }

        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public virtual ICollection<ProdutosIssqn> ProdutosIssqn { get; set; }
        public virtual ICollection<Rps> RpsCodigoServicoNavigation { get; set; }
        public virtual ICollection<Rps> RpsCodigoServicoTributadoNavigation { get; set; }
        /// <summary>
        /// CodigoServicosIssqn and Idservicoissqn are both int, so each reads 0 until assigned.
        /// </summary>
        public int Idservicoissqn { get; set; }
    }
}
