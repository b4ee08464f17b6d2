/*
 * Lookup entity with a description, colours and a Tamanho text. It is referenced by
 * ItensCupomFiscal, ItensDav, ItensPreVenda and Produtos through sets that start empty.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Tamanhos
    {
        public Tamanhos()
        {
            ItensCupomFiscal = new HashSet<ItensCupomFiscal>();
            ItensDav = new HashSet<ItensDav>();
            ItensPreVenda = new HashSet<ItensPreVenda>();
            Produtos = new HashSet<Produtos>();
        }

        public int IdTamanhos { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }

        public virtual ICollection<ItensCupomFiscal> ItensCupomFiscal { get; set; }
        public virtual ICollection<ItensDav> ItensDav { get; set; }
        public virtual ICollection<ItensPreVenda> ItensPreVenda { get; set; }
        public virtual ICollection<Produtos> Produtos { get; set; }
        /// <summary>
        /// Criacao is DateTime? and stays null until set, unlike the sets above, which the
        /// constructor fills.
        /// </summary>
        public DateTime? Criacao { get; set; }
        public string Tamanho { get; set; }
    }
}
