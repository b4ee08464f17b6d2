/*
 * Identity data for a software and company: Cnpj, optional state and municipal numbers, names,
 * version strings, a CodigoMd5 string and ChavePublica and ChavePrivada strings.
 */
namespace QuateRel.Models
{
    public partial class InfoSoftware
    {
        public int IdInfoSoftware { get; set; }
        /// <summary>
        /// Cnpj is stored as a long, which drops leading zeros. A value of 01234567000189 reads
        /// back as 1234567000189 and must be padded to 14 digits for display.
        /// </summary>
        public long Cnpj { get; set; }
        public long? InscricaoEstadual { get; set; }
        public long? InscricaoMunicipal { get; set; }
        public string DenominacaoEmpresa { get; set; }
        public string NomePafecf { get; set; }
        public string VersaoPafecf { get; set; }
        public string CodigoMd5 { get; set; }
        public string VersaoErpafecf { get; set; }
        public string NumeroLaudoPafecf { get; set; }
        public string ChavePublica { get; set; }
        public string ChavePrivada { get; set; }
        public string Endereco { get; set; }
        public string Telefone { get; set; }
        public string PessoaContato { get; set; }
        public string NomeComercial { get; set; }
    }
}
