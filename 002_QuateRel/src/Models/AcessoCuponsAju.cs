/*
 * An entity with an int key, texts for model, series, equipment, note and state, two optional
 * dates, and nullable decimal amounts for values, tax bases, taxes, discount and surcharge.
 * PontoVenda holds the sales points tied to it.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class AcessoCuponsAju
    {
        /// <summary>
        /// Starts PontoVenda as an empty set, so sales points can be added to a new row without a
        /// null check.
        /// </summary>
        public AcessoCuponsAju()
        {
            PontoVenda = new HashSet<PontoVenda>();
        }

        public int IdAcessoCuponsAju { get; set; }
        public string ModeloAju { get; set; }
        public string SerieAju { get; set; }
        public DateTime? DataMovimento { get; set; }
        public string Ecfmodelo { get; set; }
        public string Ecffabricacao { get; set; }
        public DateTime? Emissao { get; set; }
        public string Nota { get; set; }
        public string Serie { get; set; }
        public decimal? ValorCont { get; set; }
        public decimal? ValorReal { get; set; }
        public decimal? BaseIpi { get; set; }
        public decimal? BaseIcms { get; set; }
        public decimal? ValIcms { get; set; }
        public decimal? ValorIpi { get; set; }
        public decimal? Desconto { get; set; }
        public decimal? Acrescimo { get; set; }
        public decimal? Iss { get; set; }
        public decimal? PisCofins { get; set; }
        public decimal? TotalItem { get; set; }
        public string UnidadeFederativa { get; set; }

        public virtual ICollection<PontoVenda> PontoVenda { get; set; }
    }
}
