/*
 * Lookup entity with a description, colours and a Bloqueado flag. It is referenced by Pessoa and,
 * through two separate collections, by Clientes.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Situacao
    {
        public Situacao()
        {
            Pessoa = new HashSet<Pessoa>();
        }

        public int IdSituacao { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public bool Bloqueado { get; set; }

        public virtual ICollection<Pessoa> Pessoa { get; set; }
        /// <summary>
        /// Unlike Pessoa, these two Clientes collections are not created in the constructor, so
        /// they stay null until assigned.
        /// </summary>
        public virtual ICollection<Clientes> ClientesIdsituacaoNfeNavigation { get; set; }
        public virtual ICollection<Clientes> ClientesIdsituacaoNfseNavigation { get; set; }
    }
}
