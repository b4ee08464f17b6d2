/*
 * Holds a description with CorFonte and CorFundo strings, plus the ItensCupomFiscal, ItensDav,
 * ItensPreVenda and Produtos records linked to it.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Cores
    {
        /// <summary>
        /// All four collections begin empty, so counting or iterating related items on a new
        /// instance yields nothing instead of throwing.
        /// </summary>
        public Cores()
        {
            ItensCupomFiscal = new HashSet<ItensCupomFiscal>();
            ItensDav = new HashSet<ItensDav>();
            ItensPreVenda = new HashSet<ItensPreVenda>();
            Produtos = new HashSet<Produtos>();
        }

        public int IdCores { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<ItensCupomFiscal> ItensCupomFiscal { get; set; }
        public virtual ICollection<ItensDav> ItensDav { get; set; }
        public virtual ICollection<ItensPreVenda> ItensPreVenda { get; set; }
        public virtual ICollection<Produtos> Produtos { get; set; }
    }
}
