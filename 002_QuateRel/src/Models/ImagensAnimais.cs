/*
 * Image entry for Animais, with Foto and FotoPeq byte arrays and a PathFisico string. IdAnimais is
 * nullable, and IduAnimais is a separate string key.
 */
using System;

namespace QuateRel.Models
{
    public partial class ImagensAnimais
    {
        public int IdImagensAnimais { get; set; }
        public int? IdAnimais { get; set; }
        public string IduAnimais { get; set; }
        public byte[] Foto { get; set; }
        public string Descricao { get; set; }
        public DateTime? DataFoto { get; set; }
        public string PathFisico { get; set; }
        public byte[] FotoPeq { get; set; }

        public virtual Animais IdAnimaisNavigation { get; set; }
    }
}
