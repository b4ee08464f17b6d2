/*
 * Shared lookup entity for SituacoesItens entries with a description, font and background colours,
 * an Explicacao text and an Estoque flag. It is referenced by sixteen kinds of records, from
 * CupomFiscalVenda and Dav through the item tables to PreVendas and Transferencias, each held in
 * its own collection.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class SituacoesItens
    {
        public SituacoesItens()
        {
            // All sixteen sets are created empty here, so any of them can be added to or counted
            // straight after construction. A HashSet ignores an element that the element type's
            // equality treats as already present.
            CupomFiscalVenda = new HashSet<CupomFiscalVenda>();
            Dav = new HashSet<Dav>();
            DespesasFuncionarios = new HashSet<DespesasFuncionarios>();
            DespesasVeiculos = new HashSet<DespesasVeiculos>();
            Devolucoes = new HashSet<Devolucoes>();
            EntradaSaida = new HashSet<EntradaSaida>();
            Excursao = new HashSet<Excursao>();
            ItensCupomFiscal = new HashSet<ItensCupomFiscal>();
            ItensDav = new HashSet<ItensDav>();
            ItensNfe = new HashSet<ItensNfe>();
            ItensPreVenda = new HashSet<ItensPreVenda>();
            MaloteMovimentos = new HashSet<MaloteMovimentos>();
            MaloteValoresInformados = new HashSet<MaloteValoresInformados>();
            PagamentoComissoes = new HashSet<PagamentoComissoes>();
            PreVendas = new HashSet<PreVendas>();
            Transferencias = new HashSet<Transferencias>();
        }

        public int IdSituacoesItens { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public string Explicacao { get; set; }
        /// <summary>
        /// Estoque is the only flag on the entity. Nothing in this class reads it, so its effect
        /// lies with the code that uses the entry.
        /// </summary>
        public bool Estoque { get; set; }

        /// <summary>
        /// The sets are typed as ICollection, so code that replaces one may assign any collection
        /// type, not only a HashSet.
        /// </summary>
        public virtual ICollection<CupomFiscalVenda> CupomFiscalVenda { get; set; }
        public virtual ICollection<Dav> Dav { get; set; }
        public virtual ICollection<DespesasFuncionarios> DespesasFuncionarios { get; set; }
        public virtual ICollection<DespesasVeiculos> DespesasVeiculos { get; set; }
        public virtual ICollection<Devolucoes> Devolucoes { get; set; }
        public virtual ICollection<EntradaSaida> EntradaSaida { get; set; }
        public virtual ICollection<Excursao> Excursao { get; set; }
        public virtual ICollection<ItensCupomFiscal> ItensCupomFiscal { get; set; }
        public virtual ICollection<ItensDav> ItensDav { get; set; }
        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public virtual ICollection<ItensPreVenda> ItensPreVenda { get; set; }
        public virtual ICollection<MaloteMovimentos> MaloteMovimentos { get; set; }
        public virtual ICollection<MaloteValoresInformados> MaloteValoresInformados { get; set; }
        public virtual ICollection<PagamentoComissoes> PagamentoComissoes { get; set; }
        public virtual ICollection<PreVendas> PreVendas { get; set; }
        public virtual ICollection<Transferencias> Transferencias { get; set; }
    }
}
