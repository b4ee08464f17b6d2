/*
 * Holds company details of a Pessoa. Cnpj is a long, so a CNPJ that starts with 0 keeps fewer than
 * 14 digits and must be left-padded.
 */
using System;

namespace QuateRel.Models
{
    public partial class PessoaJuridica
    {
        public int IdPessoaJuridica { get; set; }
        public long Cnpj { get; set; }
        public string NomeFantasia { get; set; }
        public string InscricaoMunicipal { get; set; }
        public string PessoaContato { get; set; }
        public DateTime? DataUltUpdate { get; set; }

        public virtual Pessoa IdPessoaJuridicaNavigation { get; set; }
    }
}
