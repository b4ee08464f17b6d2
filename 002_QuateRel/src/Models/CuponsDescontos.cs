/*
 * Describes one CuponsDescontos entry with a creation date, a HashUnico string, an optional owner
 * Pessoa, a Quantidade, optional last-use and expiry dates and an Ativo flag; this class neither
 * decrements Quantidade nor compares DataValidade with any date.
 */
using System;

namespace QuateRel.Models
{
    public class CuponsDescontos
    {
        public int IdCuponsDescontos { get; set; }
        public DateTime DataCriacao { get; set; }
        public string Descricao { get; set; }
        public string HashUnico { get; set; }
        public string Obs { get; set; }
        public int? IdPessoa { get; set; }
        public int Quantidade { get; set; }
        public DateTime? DataUltUso { get; set; }
        public DateTime? DataValidade { get; set; }
        public bool Ativo { get; set; }

        public virtual Pessoa IdPessoaNavigation { get; set; }
        public string Cupom { get; set; }
    }
}
