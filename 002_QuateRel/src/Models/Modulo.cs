/*
 * Describes a system module with a blocking state and message, a message color, due-date settings,
 * an icon and name, and the menus and permissions under it. The constructor starts both
 * collections as empty sets.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Modulo
    {
        public Modulo()
        {
            MenuSistema = new HashSet<MenuSistema>();
            Permissoes = new HashSet<Permissoes>();
        }

        /// <summary>
        /// IdModulo is a short, so its range is -32768 to 32767.
        /// </summary>
        public short IdModulo { get; set; }
        public string Descricao { get; set; }
        public DateTime? AtualizacaoCritica { get; set; }
        public bool Bloqueado { get; set; }
        public string MensagemBloqueio { get; set; }
        public string CorMensagemBloqueio { get; set; }
        /// <summary>
        /// These due-date settings are plain ints with no range check here, so a DiaVencimento of
        /// 31 is stored as it is.
        /// </summary>
        public int DiaVencimento { get; set; }
        public int AvisaVencimento { get; set; }
        public int ToleranciaVencimento { get; set; }

        public virtual ICollection<MenuSistema> MenuSistema { get; set; }
        public virtual ICollection<Permissoes> Permissoes { get; set; }
        public string Icone { get; set; }
        public string Nome { get; set; }
    }
}
