/*
 * Stores one instruction attached to a Cedentes record, with an optional code, value and day count
 * and an optional TipoInstrucoesCedentes link; the required IdCedentes reads 0 on a new object.
 */
namespace QuateRel.Models
{
    public class CedentesInstrucoes
    {
        public int IdCedentesInstrucoes { get; set; }
        public int? Codigo { get; set; }
        public decimal? Valor { get; set; }
        public int? NumeroDias { get; set; }
        public string Descricao { get; set; }
        public int IdCedentes { get; set; }

        public virtual Cedentes IdCedentesNavigation { get; set; }
        public int? IdinstrucaoCedente { get; set; }
        public virtual TipoInstrucoesCedentes IdinstrucaoCedenteNavigation { get; set; }
    }
}
