/*
 * One sync history entry between an origin and a destination EmpresaSinc, both required int ids
 * with matching navigations. It also holds counts, a message, the Ok flag and a nullable end date.
 */
using System;

namespace QuateRel.Models
{
    public partial class HistoricoSinc
    {
        public int IdHistoricoSinc { get; set; }
        public DateTime Data { get; set; }
        /// <summary>
        /// The four counts are decimal? rather than int, so any of them may be absent.
        /// </summary>
        public decimal? PessoasOrigem { get; set; }
        public decimal? PessoasDestino { get; set; }
        public decimal? ProdutosOrigem { get; set; }
        public decimal? ProdutosDestino { get; set; }
        public int IdEmpresaSincOrigem { get; set; }
        public int IdEmpresaSincDestino { get; set; }
        public string Mensagem { get; set; }
        public bool Ok { get; set; }
        public DateTime? DataFim { get; set; }
        public int TipoSincPessoa { get; set; }
        public int TipoSincProduto { get; set; }

        public virtual EmpresaSinc IdEmpresaSincDestinoNavigation { get; set; }
        public virtual EmpresaSinc IdEmpresaSincOrigemNavigation { get; set; }
        /// <summary>
        /// DhTransmitido and DtTransmitido are two separate nullable DateTimes, and nothing here
        /// keeps them in step. Txterro is a string apart from Mensagem.
        /// </summary>
        public DateTime? DhTransmitido { get; set; }
        public DateTime? DtTransmitido { get; set; }
        public string Txterro { get; set; }
    }
}
