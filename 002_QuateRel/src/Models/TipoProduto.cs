/*
 * Holds one TipoProduto row with Descricao, Tipo, CorFonte and CorFundo strings, and six sets of
 * dependent rows: ItensCupomFiscal, ItensDav, ItensNfe, ItensPreVenda, ParametrosGerais and
 * Produtos.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class TipoProduto
    {
        /// <summary>
        /// Each set is a separate empty HashSet, so filling one leaves the others empty and no
        /// caller needs a null check before Add.
        /// </summary>
        public TipoProduto()
        {
            ItensCupomFiscal = new HashSet<ItensCupomFiscal>();
            ItensDav = new HashSet<ItensDav>();
            ItensNfe = new HashSet<ItensNfe>();
            ItensPreVenda = new HashSet<ItensPreVenda>();
            ParametrosGerais = new HashSet<ParametrosGerais>();
            Produtos = new HashSet<Produtos>();
        }

        public int IdTipoProduto { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<ItensCupomFiscal> ItensCupomFiscal { get; set; }
        public virtual ICollection<ItensDav> ItensDav { get; set; }
        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public virtual ICollection<ItensPreVenda> ItensPreVenda { get; set; }
        public virtual ICollection<ParametrosGerais> ParametrosGerais { get; set; }
        public virtual ICollection<Produtos> Produtos { get; set; }
        /// <summary>
        /// Declared after the navigation sets, but it is an ordinary string property and is null on
        /// a new instance.
        /// </summary>
        public string Tipo { get; set; }
    }
}
