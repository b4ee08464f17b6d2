/*
 * Holds client settings for the Pessoa in IdClientesNavigation: an optional catalogue code, an
 * optional ParametrizacaoPreco link, and two Situacao navigation members alongside the nullable
 * SituacaoNfe and SituacaoNfse values.
 */
using System;

namespace QuateRel.Models
{
    public class Clientes
    {
        public int IdClientes { get; set; }
        public DateTime? DataUltUpdate { get; set; }

        public virtual Pessoa IdClientesNavigation { get; set; }
        public int? CodigoCatalogo { get; set; }
        public int? Idpreco { get; set; }
        public int? SituacaoNfe { get; set; }
        public int? SituacaoNfse { get; set; }
        public virtual ParametrizacaoPreco IdprecoNavigation { get; set; }
        public virtual Situacao IdsituacaoNfeNavigation { get; set; }
        public virtual Situacao IdsituacaoNfseNavigation { get; set; }
    }
}
