/*
 * One address row tied to a Pessoa through the required int IdPessoa. It holds street fields as
 * strings, an Ativo flag, and links to Municipios and Uf. Two separate Nfe collections list the
 * records that point to it through different relationships.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Enderecos
    {
        public Enderecos()
        {
            NfeIdLocalEntregaDestinatarioNavigation = new HashSet<Nfe>();
            NfeIdLocalRetiradaEmitenteNavigation = new HashSet<Nfe>();
        }

        public int IdEnderecos { get; set; }
        public string Descricao { get; set; }
        public string Logradouro { get; set; }
        public string Complemento { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string Cep { get; set; }
        public string PontoReferencia { get; set; }
        /// <summary>
        /// State data comes in two forms, the string CodigoUf and the nullable int Idunidadefed,
        /// and each has its own Uf reference. Nothing here keeps them in step, so the two can name
        /// different Uf rows.
        /// </summary>
        public string CodigoUf { get; set; }
        public int? Idunidadefed { get; set; }
        public string CodigoMunicipio { get; set; }
        public bool Ativo { get; set; }
        public int IdPessoa { get; set; }

        public virtual ICollection<Nfe> NfeIdLocalEntregaDestinatarioNavigation { get; set; }
        public virtual ICollection<Nfe> NfeIdLocalRetiradaEmitenteNavigation { get; set; }
        public virtual Municipios CodigoMunicipioNavigation { get; set; }
        public virtual Uf CodigoUfNavigation { get; set; }
        public virtual Uf IdunidadefedNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
        public string Cobranca { get; set; }
        public string Priori { get; set; }
        public decimal? Regiao { get; set; }
        public string Status { get; set; }
    }
}
