/*
 * Holds a permission with description, position, user message and a short module id, linked to
 * per-person grants. The constructor starts that grant set empty, and the module reference starts
 * null.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Permissoes
    {
        public Permissoes()
        {
            PessoaPermissoes = new HashSet<PessoaPermissoes>();
        }

        public int IdPermissoes { get; set; }
        public string Descricao { get; set; }
        public int Posicao { get; set; }
        public string MensagemUsuario { get; set; }
        public short IdModulo { get; set; }

        public virtual ICollection<PessoaPermissoes> PessoaPermissoes { get; set; }
        public virtual Modulo IdModuloNavigation { get; set; }
        public string UserNome { get; set; }
    }
}
