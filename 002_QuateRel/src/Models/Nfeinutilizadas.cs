/*
 * Plain record of a range of note numbers, NfInicial to NfFinal, within a model and series. It
 * also holds the request fields and the response code, description, protocol and receive date. It
 * has no navigation properties and no constructor, and every numeric and date field is nullable,
 * so an unfilled record holds nulls rather than zeros.
 */
using System;

namespace QuateRel.Models
{
    public class Nfeinutilizadas
    {
        public int IdNfeinutilizadas { get; set; }
        public string Id { get; set; }
        public string Versao { get; set; }
        public int? Ambiente { get; set; }
        public string Uf { get; set; }
        public string Ano { get; set; }
        public string Cnpj { get; set; }
        public string Modelo { get; set; }
        public int? Serie { get; set; }
        public int? NfInicial { get; set; }
        public int? NfFinal { get; set; }
        public string Justificativa { get; set; }
        public string VersaoApp { get; set; }
        public int? CodigoResposta { get; set; }
        public string DescricaoResposta { get; set; }
        public DateTime? DataRecebimento { get; set; }
        public string Protocolo { get; set; }
        public string Idu { get; set; }
        public DateTime? Data { get; set; }
        public DateTime? Emissao { get; set; }
        public string Nfeid { get; set; }
    }
}
