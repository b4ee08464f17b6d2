/*
 * Entity with a description and an optional Porcentagem, holding the Funcionarios linked to it in
 * a set that starts empty.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Setores
    {
        public Setores()
        {
            Funcionarios = new HashSet<Funcionarios>();
        }

        public int IdSetores { get; set; }
        public string Descricao { get; set; }
        public decimal? Porcentagem { get; set; }

        public virtual ICollection<Funcionarios> Funcionarios { get; set; }
    }
}
