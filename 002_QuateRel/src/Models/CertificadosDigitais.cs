/*
 * Keeps a certificate for an optional Pessoa both as raw bytes and as a string, with two password
 * strings and a nullable expiry date; the getter returns the array itself, so changing its
 * contents changes the stored certificate.
 */
using System;

namespace QuateRel.Models
{
    public class CertificadosDigitais
    {
        public int IdCertificadosDigitais { get; set; }
        public int? IdPessoa { get; set; }
        public string SenhaCertificado { get; set; }
        public DateTime? ValidadeCertificadoDigital { get; set; }
        public byte[] CertificadoDigital { get; set; }
        public string Certificado { get; set; }

        public virtual Pessoa IdPessoaNavigation { get; set; }
        public string Senha { get; set; }
    }
}
