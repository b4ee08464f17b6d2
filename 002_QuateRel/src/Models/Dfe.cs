/*
 * Dfe entry with ChaveAcesso, Cnpj and Cpf, dates, Valor, Protocolo, event fields and Nsu values.
 * It has optional links to an Empresas, an Nfe and a TransmiteNfe, and no collections.
 */
using System;

namespace QuateRel.Models
{
    public partial class Dfe
    {
        public Dfe()
        {
        }

        public int IdDfe { get; set; }
        public string Versao { get; set; }
        public string ChaveAcesso { get; set; }
        public long? Cnpj { get; set; }
        public long? Cpf { get; set; }
        public string Nome { get; set; }
        public string Ie { get; set; }
        public DateTime? DataEmissao { get; set; }
        public string TipoNfe { get; set; }
        public decimal? Valor { get; set; }
        public string DigVal { get; set; }
        public DateTime? DataAutorizacao { get; set; }
        public string Protocolo { get; set; }
        public string Situacao { get; set; }
        public string OrgaoEvento { get; set; }
        public string TipoEvento { get; set; }
        public int? SequencialEvento { get; set; }
        public string DescricaoEvento { get; set; }
        public string Origem { get; set; }
        public long? UltNsu { get; set; }
        public long? MaxNsu { get; set; }
        public long? Nsu { get; set; }
        public int? IdNfe { get; set; }
        public int? IdTransmiteNfe { get; set; }
        public int? IdEmpresa { get; set; }
        public string Email { get; set; }
        public int? OrigemInt { get; set; }

        /// <summary>
        /// IdEmpresa is not Id{Empresas}, but this is the only Empresas reference, so the naming
        /// rules can still take an Empresas property named Dfe as its inverse. Nfe.Dfe and
        /// TransmiteNfe.Dfe serve the same way for the two references below. All three keys are
        /// int?, so these links are optional.
        /// </summary>
        public virtual Empresas IdEmpresaNavigation { get; set; }
        public virtual Nfe IdNfeNavigation { get; set; }
        public virtual TransmiteNfe IdTransmiteNfeNavigation { get; set; }
        public string ProtocoloCancelamentoNfe { get; set; }
    }
}
