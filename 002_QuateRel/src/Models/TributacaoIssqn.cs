/*
 * Holds one TributacaoIssqn row with a string CodigoTributacaoIssqn and an int Idtributacaoissqn,
 * plus ItensNfe and ProdutosIssqn sets started empty in the constructor.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TributacaoIssqn
    {
        public TributacaoIssqn()
        {
            ItensNfe = new HashSet<ItensNfe>();
            ProdutosIssqn = new HashSet<ProdutosIssqn>();
        }

        public string CodigoTributacaoIssqn { get; set; }
        public string Descricao { get; set; }

        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public virtual ICollection<ProdutosIssqn> ProdutosIssqn { get; set; }
        public int Idtributacaoissqn { get; set; }
    }
}
