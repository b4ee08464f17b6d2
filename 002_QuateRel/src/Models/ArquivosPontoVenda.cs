using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A file record of a sales point: name, path, description, hash and type texts, a sync flag,
    /// and optional ids of coupon, ECF, employee, movement and sales point. Only IdPontoVenda has a
    /// navigation; the other ids are plain numbers.
    /// </summary>
    public class ArquivosPontoVenda
    {
        public int Id { get; set; }
        public string Arquivo { get; set; }
        public string Caminho { get; set; }
        public string Descricao { get; set; }
        public string HashArquivo { get; set; }
        public int? IdCupomFiscal { get; set; }
        public int? IdEcf { get; set; }
        public int? IdFuncionarios { get; set; }
        public int? IdMovimento { get; set; }
        public int? IdPontoVenda { get; set; }
        public string Nome { get; set; }
        public bool? StSincronizado { get; set; }
        public string TipoArquivo { get; set; }

        public virtual PontoVenda IdPontoVendaNavigation { get; set; }
    }
}
