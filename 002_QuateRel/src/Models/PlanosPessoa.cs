/*
 * A record of one plan taken by a person, with its dates, value and its own copies of plan terms.
 * It links to Planos and holds three collections.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public  class PlanosPessoa
    {
        /// <summary>
        /// The three collections start empty so adding to them needs no null check; no other field
        /// is set here.
        /// </summary>
        public PlanosPessoa()
        {
            ItensCupomFiscal = new HashSet<ItensCupomFiscal>();
            ItensPreVenda = new HashSet<ItensPreVenda>();
            Pessoa = new HashSet<Pessoa>();
        }

        public int IdPlanosPessoa { get; set; }
        public int IdPlanos { get; set; }
        public int IdPessoa { get; set; }
        public DateTime DataCadastro { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public DateTime? DataRenovacao { get; set; }
        public string ValorPago { get; set; }
        public bool Ativo { get; set; }
        /// <summary>
        /// These fields share names with fields on Planos, but no code here copies them across, so
        /// each record keeps whatever values were written to it.
        /// </summary>
        public int DiasSemana { get; set; }
        public int QtdMeses { get; set; }
        public int QtdDias { get; set; }
        public int CarenciaMeses { get; set; }
        public decimal Valor { get; set; }
        public string Idu { get; set; }

        public virtual ICollection<ItensCupomFiscal> ItensCupomFiscal { get; set; }
        public virtual ICollection<ItensPreVenda> ItensPreVenda { get; set; }
        public virtual ICollection<Pessoa> Pessoa { get; set; }
        public virtual Planos IdPlanosNavigation { get; set; }
    }
}
