/*
 * Data-only entity for one Rps record. The emitter, recipient, optional intermediary and operator
 * are all Pessoa rows, and the two service codes point at ServicosIssqn. Status,
 * NaturezaOperacaoRps, municipality and an optional Nfe hang off it as navigation properties. A
 * scalar key sits beside each navigation, so a record can be built from ids alone or from loaded
 * objects. TransmiteRps gathers the related TransmiteRps rows.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Rps
    {
        public Rps()
        {
            // The set starts empty so TransmiteRps rows can be added without a null check.
            TransmiteRps = new HashSet<TransmiteRps>();
        }

        public int IdRps { get; set; }
        public string Id { get; set; }
        public int? Serie { get; set; }
        public int? Numero { get; set; }
        /// <summary>
        /// IdPessoaEmitente and IdPessoaDestinatario are plain int, so they read as 0 until
        /// assigned. IdPessoaIntermediaria and IdOperador are int? and may be absent.
        /// </summary>
        public int IdPessoaEmitente { get; set; }
        public int IdPessoaDestinatario { get; set; }
        /// <summary>
        /// This is non-nullable, so an unset DataEmissao holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DataEmissao { get; set; }
        public int IdNaturezaOperacaoRps { get; set; }
        public int IdStatusRps { get; set; }
        public int? CodigoServico { get; set; }
        public int? CodigoServicoTributado { get; set; }
        public string Descriminacao { get; set; }
        /// <summary>
        /// ValorServico is the only required decimal. Every other amount below is decimal? and can
        /// be left null.
        /// </summary>
        public decimal ValorServico { get; set; }
        public decimal? ValorInss { get; set; }
        public decimal? RetidoInss { get; set; }
        public decimal? ValorDeducoes { get; set; }
        public decimal? ValorPis { get; set; }
        public decimal? ValorCofins { get; set; }
        public decimal? ValorIr { get; set; }
        public decimal? ValorCsll { get; set; }
        public decimal? BaseCalculo { get; set; }
        public decimal? Aliquota { get; set; }
        public decimal? ValorIssqn { get; set; }
        public decimal? ValorLiguido { get; set; }
        public decimal? OutrasRetencoes { get; set; }
        public decimal? ValorCredito { get; set; }
        public decimal? ValorIssretido { get; set; }
        public decimal? IssRetido { get; set; }
        public decimal? DescontoIncondicionado { get; set; }
        public decimal? DescontoCondicionado { get; set; }
        public string XmlRps { get; set; }
        /// <summary>
        /// This text key is paired with CodigoMunicipioNavigation below, so the municipality key is
        /// a string, not an int.
        /// </summary>
        public string CodigoMunicipio { get; set; }
        public int? IdTransmiteRps { get; set; }
        public int? IdOperador { get; set; }
        public string Observacao { get; set; }
        public string Idu { get; set; }
        public int? Tipo { get; set; }
        public int? TipoAmbiente { get; set; }
        public string CodigoVerificacao { get; set; }
        public string IdNfse { get; set; }
        public string NumeroNfse { get; set; }
        public string OutrasInformacoes { get; set; }
        public string XmlNfse { get; set; }
        public bool? Rascunho { get; set; }
        public DateTime? Competencia { get; set; }
        public int? NaturezaOperacao { get; set; }
        public bool Cancelada { get; set; }
        public string MotivoCancelamento { get; set; }
        public string Usuario { get; set; }
        public string Cei { get; set; }
        public string Art { get; set; }
        public int? LocalTributacao { get; set; }
        public int? RegimeEspecialTributacao { get; set; }
        public string Cnae { get; set; }
        public int? IdPessoaIntermediaria { get; set; }

        public virtual ICollection<TransmiteRps> TransmiteRps { get; set; }
        public virtual Municipios CodigoMunicipioNavigation { get; set; }
        /// <summary>
        /// These are two separate references to ServicosIssqn, one per code field. ServicosIssqn
        /// holds two Rps collections matching them.
        /// </summary>
        public virtual ServicosIssqn CodigoServicoNavigation { get; set; }
        public virtual ServicosIssqn CodigoServicoTributadoNavigation { get; set; }
        public virtual NaturezaOperacaoRps IdNaturezaOperacaoRpsNavigation { get; set; }
        public virtual Pessoa IdOperadorNavigation { get; set; }
        /// <summary>
        /// The four Pessoa references share one type, so each is told apart only by its own key
        /// field.
        /// </summary>
        public virtual Pessoa IdPessoaDestinatarioNavigation { get; set; }
        public virtual Pessoa IdPessoaEmitenteNavigation { get; set; }
        public virtual Pessoa IdPessoaIntermediariaNavigation { get; set; }
        public virtual StatusRps IdStatusRpsNavigation { get; set; }
        /// <summary>
        /// This StatusRps is a bool? field, distinct from IdStatusRpsNavigation, which holds the
        /// StatusRps entity.
        /// </summary>
        public bool? StatusRps { get; set; }
        public string NaIdentificador { get; set; }
        public int? Idnota { get; set; }
        public virtual Nfe IdnotaNavigation { get; set; }
    }
}
