/*
 * Departamentos row with Descricao, colours and IduImg, plus the ParametrosGerais, Produtos and
 * ProdutosInfo rows that refer to it. Under the naming rules it keys on IdDepartamentos, and the
 * constructor starts each collection empty so rows can be added at once.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Departamentos
    {
        public Departamentos()
        {
            ParametrosGerais = new HashSet<ParametrosGerais>();
            Produtos = new HashSet<Produtos>();
            ProdutosInfo = new HashSet<ProdutosInfo>();
        }

        public int IdDepartamentos { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public string IduImg { get; set; }

        public virtual ICollection<ParametrosGerais> ParametrosGerais { get; set; }
        public virtual ICollection<Produtos> Produtos { get; set; }
        public virtual ICollection<ProdutosInfo> ProdutosInfo { get; set; }
    }
}
