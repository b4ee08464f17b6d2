/*
 * Defines one menu entry: titles, icon and colors, object types for each platform, grouping and
 * order, and the module it belongs to through IdModulo. The profiles linked to the entry come
 * through MenuSistemaPerfil rows, which the constructor starts as an empty set.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class MenuSistema
    {
        public MenuSistema()
        {
            MenuSistemaPerfil = new HashSet<MenuSistemaPerfil>();
        }

        public int IdMenuSistema { get; set; }
        public string Titulo { get; set; }
        public string Icone { get; set; }
        public string CorFonte { get; set; }
        public string CorIcone { get; set; }
        public string TituloReduzido { get; set; }
        public string TipoObjeto { get; set; }
        public string TipoObjetoAndroid { get; set; }
        public string TipoObjetoIos { get; set; }
        public string TipoObjetoGenerico { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Grupo and Ordem are plain ints with no range check, and nothing here sorts by them or
        /// breaks ties when two entries share an Ordem.
        /// </summary>
        public int Grupo { get; set; }
        public bool GrupoAberto { get; set; }
        public bool TituloMenu { get; set; }
        public bool SempreAberto { get; set; }
        public int Ordem { get; set; }
        /// <summary>
        /// IdModulo is a short, to match the key type of Modulo.
        /// </summary>
        public short IdModulo { get; set; }

        public virtual ICollection<MenuSistemaPerfil> MenuSistemaPerfil { get; set; }
        public virtual Modulo IdModuloNavigation { get; set; }
    }
}
