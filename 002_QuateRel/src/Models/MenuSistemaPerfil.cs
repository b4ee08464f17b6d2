/*
 * A join row linking one MenuSistema to one Perfil, and nothing here prevents two rows with the
 * same pair.
 */
namespace QuateRel.Models
{
    public partial class MenuSistemaPerfil
    {
        public int IdMenuSistemaPerfil { get; set; }
        public int IdMenuSistema { get; set; }
        public int IdPerfil { get; set; }

        public virtual MenuSistema IdMenuSistemaNavigation { get; set; }
        public virtual Perfil IdPerfilNavigation { get; set; }
    }
}
