/*
 * Describes one Cedentes record: bank, agency and account strings with separate check-digit
 * fields, instruction and fine texts, numbering and sequence values, and optional links to a
 * carteira type, a document kind and a Pessoa, with its CedentesInstrucoes rows in a collection.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Cedentes
    {
        /// <summary>
        /// CedentesInstrucoes has no Equals override, so this HashSet compares by reference and
        /// keeps two distinct objects even when every value matches.
        /// </summary>
        public Cedentes()
        {
            CedentesInstrucoes = new HashSet<CedentesInstrucoes>();
        }

        public int IdCedentes { get; set; }
        /// <summary>
        /// IdPessoa is a non-nullable int, so a new instance carries 0 until set; this class does
        /// not keep it in step with IdPessoaNavigation.
        /// </summary>
        public int IdPessoa { get; set; }
        public int IdBancos { get; set; }
        public int Sequencial { get; set; }
        public int EspecieDocumento { get; set; }
        public string NossoNumero { get; set; }
        public string Carteira { get; set; }
        public string Agencia { get; set; }
        public string DigitoAgencia { get; set; }
        public string Conta { get; set; }
        public string DigitoConta { get; set; }
        public string LocalPagamento { get; set; }
        public string Instrucao1 { get; set; }
        public string Instrucao2 { get; set; }
        public string InstrucaoMulta1 { get; set; }
        public string InstrucaoMulta2 { get; set; }
        public bool Aceite { get; set; }
        public int? CedenteCodigo { get; set; }
        public int? CedenteConvenio { get; set; }
        public string OperacaoConta { get; set; }
        public int? IdEspecieDocumentoCedentes { get; set; }
        public int? IdCarteirasCedentes { get; set; }

        public virtual ICollection<CedentesInstrucoes> CedentesInstrucoes { get; set; }
        public virtual CarteirasCedentes IdCarteirasCedentesNavigation { get; set; }
        public virtual EspecieDocumentoCedentes IdEspecieDocumentoCedentesNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
        public string NnumeroSeqBoletoRemessa { get; set; }
    }
}
