using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// Holds CategoriaConta, an int MaxParcelamento, a bool UsaParcelaMinima and a decimal
    /// ValorParcelaMinima; the last three are non-nullable and no logic ties them together here.
    /// Five collections refer to it, general parameters, pre-sale, coupon and DAV items, and
    /// products, and all start empty.
    /// </summary>
    public class CategoriaPagamento
    {
        public CategoriaPagamento()
        {
            ParametrosGerais = new HashSet<ParametrosGerais>();
            ItensPreVenda = new HashSet<ItensPreVenda>();
            ItensCupomFiscal = new HashSet<ItensCupomFiscal>();
            ItensDav = new HashSet<ItensDav>();
            Produtos = new HashSet<Produtos>();
        }

        public int Idcategoria { get; set; }
        public string CategoriaConta { get; set; }
        public int MaxParcelamento { get; set; }
        public bool UsaParcelaMinima { get; set; }
        public decimal ValorParcelaMinima { get; set; }

        public virtual ICollection<ParametrosGerais> ParametrosGerais { get; set; }
        public virtual ICollection<ItensPreVenda> ItensPreVenda { get; set; }
        public virtual ICollection<ItensCupomFiscal> ItensCupomFiscal { get; set; }
        public virtual ICollection<ItensDav> ItensDav { get; set; }
        public virtual ICollection<Produtos> Produtos { get; set; }
    }
}
