/*
 * Describes one municipality keyed by a string code, with its name and state code, and the many
 * rows that point to it. NFe items, service orders and generic service orders each refer to it in
 * two roles, so each of them has two separate collections. The constructor starts all ten
 * collections as empty sets, so a new instance can be filled without null checks.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Municipios
    {
        public Municipios()
        {
            Enderecos = new HashSet<Enderecos>();
            ItensNfeCodigoMunicipioNavigation = new HashSet<ItensNfe>();
            ItensNfeCodigoMunicipioIssqnNavigation = new HashSet<ItensNfe>();
            Nfe = new HashSet<Nfe>();
            OrdemServicoCodigoMunicipioNavigation = new HashSet<OrdemServico>();
            OrdemServicoCodigoMunicipioRefNavigation = new HashSet<OrdemServico>();
            OrdemServicoGenericaCodigoMunicipioNavigation = new HashSet<OrdemServicoGenerica>();
            OrdemServicoGenericaCodigoMunicipioRefNavigation = new HashSet<OrdemServicoGenerica>();
            Pessoa = new HashSet<Pessoa>();
            Rps = new HashSet<Rps>();
        }

        /// <summary>
        /// CodigoMunicipio is a string key, so leading zeros are kept and codes compare as text.
        /// </summary>
        public string CodigoMunicipio { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// CodigoUf sits beside CodigoUfNavigation, and changing one does not update the other.
        /// </summary>
        public string CodigoUf { get; set; }

        public virtual ICollection<Enderecos> Enderecos { get; set; }
        public virtual ICollection<ItensNfe> ItensNfeCodigoMunicipioNavigation { get; set; }
        public virtual ICollection<ItensNfe> ItensNfeCodigoMunicipioIssqnNavigation { get; set; }
        public virtual ICollection<Nfe> Nfe { get; set; }
        public virtual ICollection<OrdemServico> OrdemServicoCodigoMunicipioNavigation { get; set; }
        public virtual ICollection<OrdemServico> OrdemServicoCodigoMunicipioRefNavigation { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenericaCodigoMunicipioNavigation { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenericaCodigoMunicipioRefNavigation { get; set; }
        public virtual ICollection<Pessoa> Pessoa { get; set; }
        public virtual ICollection<Rps> Rps { get; set; }
        public virtual Uf CodigoUfNavigation { get; set; }
        /// <summary>
        /// Idmunicipio is a separate int, and nothing here ties it to CodigoMunicipio.
        /// </summary>
        public int Idmunicipio { get; set; }
    }
}
