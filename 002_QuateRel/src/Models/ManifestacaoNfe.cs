/*
 * Stores one event against an access key. It holds request fields such as Uf, Ambiente, Cnpj or
 * Cpf, TipoEvento and Sequencial, together with the response fields CodigoResposta,
 * DescricaoResposta and Protocolo.
 */
using System;

namespace QuateRel.Models
{
    public partial class ManifestacaoNfe
    {
        public int IdManifestacaoNfe { get; set; }
        public string Versao { get; set; }
        public string IdLote { get; set; }
        public string Uf { get; set; }
        public string Ambiente { get; set; }
        public string Cnpj { get; set; }
        public string Cpf { get; set; }
        public string ChaveAcesso { get; set; }
        public DateTime? DataEvento { get; set; }
        public string TipoEvento { get; set; }
        /// <summary>
        /// Sequencial and Nitem are strings, so they compare and sort as text, and "10" orders
        /// before "9".
        /// </summary>
        public string Sequencial { get; set; }
        public string DescricaoEvento { get; set; }
        public string Justificativa { get; set; }
        /// <summary>
        /// CodigoResposta is nullable, so null means no response code has been stored.
        /// </summary>
        public int? CodigoResposta { get; set; }
        public string DescricaoResposta { get; set; }
        public string Email { get; set; }
        public string Protocolo { get; set; }
        public bool Vinculado { get; set; }
        public int? IdorigemManifest { get; set; }
        public string Nitem { get; set; }
    }
}
