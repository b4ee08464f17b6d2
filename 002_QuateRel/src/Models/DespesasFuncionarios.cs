/*
 * DespesasFuncionarios record linked to one Pessoa and one SituacoesItens; its
 * ItensDespesasFuncionarios lines start as an empty set.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class DespesasFuncionarios
    {
        public DespesasFuncionarios()
        {
            ItensDespesasFuncionarios = new HashSet<ItensDespesasFuncionarios>();
        }

        public int IdDespesasFuncionarios { get; set; }
        public DateTime Data { get; set; }
        public decimal Total { get; set; }
        public string Observacao { get; set; }
        public int IdCliente { get; set; }
        public string Operador { get; set; }
        public int IdSituacoesItens { get; set; }

        public virtual ICollection<ItensDespesasFuncionarios> ItensDespesasFuncionarios { get; set; }
        /// <summary>
        /// This is the class's only Pessoa reference, so its inverse is a Pessoa property named
        /// DespesasFuncionariosIdClienteNavigation or, failing that, DespesasFuncionarios. The int
        /// IdCliente makes the link required.
        /// </summary>
        public virtual Pessoa IdClienteNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
    }
}
