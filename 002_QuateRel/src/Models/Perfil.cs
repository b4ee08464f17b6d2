/*
 * Holds a profile with description, name and font colour, linked to menu entries and people. The
 * constructor creates the two join sets empty, while the direct Pessoa collection starts null.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Perfil
    {
        public Perfil()
        {
            MenuSistemaPerfil = new HashSet<MenuSistemaPerfil>();
            PessoaPerfil = new HashSet<PessoaPerfil>();
        }

        public int IdPerfil { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }

        public virtual ICollection<MenuSistemaPerfil> MenuSistemaPerfil { get; set; }
        public virtual ICollection<PessoaPerfil> PessoaPerfil { get; set; }
        public string Nome { get; set; }
        public virtual ICollection<Pessoa> Pessoa { get; set; }
    }
}
