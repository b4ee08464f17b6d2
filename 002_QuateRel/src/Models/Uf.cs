/*
 * Holds one Uf row: CodigoUf, Codigo, Cuf, Uniao and CodigoPais strings, an int Idunidadefed,
 * three optional decimals, a CodigoPaisNavigation link to Paises, and fourteen sets of rows that
 * refer to it.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Uf
    {
        /// <summary>
        /// Each of the fourteen sets gets its own empty HashSet. ItensNfe, Nfe, OrdemServico and
        /// OrdemServicoGenerica each appear in more than one set, and because those sets are
        /// separate objects, an item added to one is not seen in the others.
        /// </summary>
        public Uf()
        {
            Enderecos = new HashSet<Enderecos>();
            ItensNfeCodigoUficmsNavigation = new HashSet<ItensNfe>();
            ItensNfeImportacaoDesemUfNavigation = new HashSet<ItensNfe>();
            ItensNfeImportacaoEncomUfNavigation = new HashSet<ItensNfe>();
            Municipios = new HashSet<Municipios>();
            NfeCodigoUfNavigation = new HashSet<Nfe>();
            NfeTransportadoraUfNavigation = new HashSet<Nfe>();
            OrdemServicoCodigoUfNavigation = new HashSet<OrdemServico>();
            OrdemServicoCodigoUfrefNavigation = new HashSet<OrdemServico>();
            OrdemServicoGenericaCodigoUfNavigation = new HashSet<OrdemServicoGenerica>();
            OrdemServicoGenericaCodigoUfrefNavigation = new HashSet<OrdemServicoGenerica>();
            Pessoa = new HashSet<Pessoa>();
            ProdutosIcms = new HashSet<ProdutosIcms>();
            Veiculos = new HashSet<Veiculos>();
        }

        public string CodigoUf { get; set; }
        public string Nome { get; set; }
        public string CodigoPais { get; set; }
        public string Codigo { get; set; }
        /// <summary>
        /// These three decimals are nullable, so null means no value is stored and differs from 0,
        /// and readers must handle it, for example with Fcp ?? 0.
        /// </summary>
        public decimal? Fcp { get; set; }
        public decimal? AliquotaInterna { get; set; }
        public decimal? AliquotaInterestadual { get; set; }

        public virtual ICollection<Enderecos> Enderecos { get; set; }
        public virtual ICollection<ItensNfe> ItensNfeCodigoUficmsNavigation { get; set; }
        public virtual ICollection<ItensNfe> ItensNfeImportacaoDesemUfNavigation { get; set; }
        public virtual ICollection<ItensNfe> ItensNfeImportacaoEncomUfNavigation { get; set; }
        public virtual ICollection<Municipios> Municipios { get; set; }
        public virtual ICollection<Nfe> NfeCodigoUfNavigation { get; set; }
        public virtual ICollection<Nfe> NfeTransportadoraUfNavigation { get; set; }
        public virtual ICollection<OrdemServico> OrdemServicoCodigoUfNavigation { get; set; }
        public virtual ICollection<OrdemServico> OrdemServicoCodigoUfrefNavigation { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenericaCodigoUfNavigation { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenericaCodigoUfrefNavigation { get; set; }
        public virtual ICollection<Pessoa> Pessoa { get; set; }
        public virtual ICollection<ProdutosIcms> ProdutosIcms { get; set; }
        public virtual ICollection<Veiculos> Veiculos { get; set; }
        public virtual Paises CodigoPaisNavigation { get; set; }
        /// <summary>
        /// Idunidadefed, Cuf and Uniao are separate from CodigoUf and Codigo, and nothing in this
        /// class keeps them in step.
        /// </summary>
        public int Idunidadefed { get; set; }
        public string Cuf { get; set; }
        public string Uniao { get; set; }
    }
}
