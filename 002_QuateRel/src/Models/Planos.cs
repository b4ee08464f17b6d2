/*
 * A plain data record for a plan: its pricing, duration, renewal terms and permission flags, plus
 * four collections of records that refer back to it. The class holds no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public  class Planos
    {
        /// <summary>
        /// Every collection starts as an empty HashSet so callers can add to it at once, but the
        /// public setters still allow a null to be put back later.
        /// </summary>
        public Planos()
        {
            ItensCupomFiscal = new HashSet<ItensCupomFiscal>();
            ItensPreVenda = new HashSet<ItensPreVenda>();
            PlanosPessoa = new HashSet<PlanosPessoa>();
            Produtos = new HashSet<Produtos>();
        }

        public int IdPlanos { get; set; }
        public DateTime DataCadastro { get; set; }
        public string Usuario { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public decimal ValorPlano { get; set; }
        public int NumeroParcelas { get; set; }
        public int QtdDiasTravaCatraca { get; set; }
        public int DiasSemana { get; set; }
        public int QtdMeses { get; set; }
        /// <summary>
        /// QtdMeses and QtdDias are independent fields, and nothing in this class chooses between
        /// them or converts one into the other, whatever UsarDias holds.
        /// </summary>
        public int QtdDias { get; set; }
        public bool Recorrente { get; set; }
        public int CarenciaMeses { get; set; }
        public bool Ativo { get; set; }
        public bool UsarDias { get; set; }
        /// <summary>
        /// Null is distinct from zero here: null means no value was set, while 0 is a recorded
        /// value of zero.
        /// </summary>
        public decimal? DescontoRenovacao { get; set; }
        public int? BonusDiasRenovacao { get; set; }
        public bool PodeTrancar { get; set; }
        public bool PodeRetornar { get; set; }
        public bool PodeRenovar { get; set; }

        public virtual ICollection<ItensCupomFiscal> ItensCupomFiscal { get; set; }
        public virtual ICollection<ItensPreVenda> ItensPreVenda { get; set; }
        public virtual ICollection<PlanosPessoa> PlanosPessoa { get; set; }
        public virtual ICollection<Produtos> Produtos { get; set; }
    }
}
