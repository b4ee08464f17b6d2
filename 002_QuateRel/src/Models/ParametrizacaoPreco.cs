/*
 * Holds a pricing parameter set: a margin, a last-digit value and a rounding flag for each of
 * three price kinds, plus fixed expenses, tax rates and a minimum-price index. The class only
 * stores these values and computes no price from them. Its Produtos and ParametrosGerais
 * collections list rows that use this set.
 */
using System.Collections.Generic;

namespace QuateRel.Models

{
    public class ParametrizacaoPreco
    {
        public ParametrizacaoPreco()
        {
            ParametrosGerais = new HashSet<ParametrosGerais>();
            Produtos = new HashSet<Produtos>();
        }

        public int IdParametrizacaoPreco { get; set; }
        public decimal MargemLucroVenda { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Venda, Atacado and Promocao each have a MargemLucro decimal, an UltimoDigito int and an
        /// Arredondamento bool. The three groups are parallel and share no values.
        /// </summary>
        public int UltimoDigitoVenda { get; set; }
        public bool ArredondamentoVenda { get; set; }
        public decimal MargemLucroAtacado { get; set; }
        public int UltimoDigitoAtacado { get; set; }
        public bool ArredondamentoAtacado { get; set; }
        public decimal MargemLucroPromocao { get; set; }
        public int UltimoDigitoPromocao { get; set; }
        public bool ArredondamentoPromocao { get; set; }
        public decimal DespesasFixas { get; set; }
        public decimal AliquotaPis { get; set; }
        public decimal AliquotaCofins { get; set; }
        public decimal AliquotaIcms { get; set; }
        public decimal IndicePrecoMinimo { get; set; }

        public virtual ICollection<ParametrosGerais> ParametrosGerais { get; set; }
        public virtual ICollection<Produtos> Produtos { get; set; }
        public virtual ICollection<Clientes> Clientes { get; set; }
    }
}
