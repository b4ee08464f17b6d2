/*
 * Record with Nome, Descricao, Ativo and a colour string, whose Pessoa collection the constructor
 * creates empty.
 */
using QuateRel.Models;
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class GruposPessoa
    {
        public GruposPessoa()
        {
            Pessoa = new HashSet<Pessoa>();
        }

        public int IdGruposPessoa { get; set; }
        /// <summary>
        /// DataCadastro is nullable, and the class sets no value for it.
        /// </summary>
        public DateTime? DataCadastro { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public bool Ativo { get; set; }
        public string CorFonte { get; set; }

        public virtual ICollection<Pessoa> Pessoa { get; set; }
    }
}
