using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// An item line pointing optionally to a device, a product and its EntradaSaida, each by a
    /// nullable id with a navigation, and carrying its serial rows in ItensEntradaSaidaSeriais,
    /// which starts empty.
    /// </summary>
    public class ItensEntradaSaida
    {
        public ItensEntradaSaida()
        {
            ItensEntradaSaidaSeriais = new HashSet<ItensEntradaSaidaSeriais>();
        }

        public int IditenNota { get; set; }
        public int? IdDevices { get; set; }
        public int? IdProdutos { get; set; }
        public int? IdEntradaSaida { get; set; }

        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual Produtos IdProdutosNavigation { get; set; }
        public virtual EntradaSaida IdEntradaSaidaNavigation { get; set; }
        public virtual ICollection<ItensEntradaSaidaSeriais> ItensEntradaSaidaSeriais { get; set; }
    }
}
