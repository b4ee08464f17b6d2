/*
 * Image attached to an OrdemServico or an OrdemServicoGenerica. IdOs and IdOsgenerica are both
 * nullable with their own navigations, and the string twins IduOs and IduOsgenerica sit beside
 * them. The class itself requires neither link, nor exactly one of them.
 */
using System;

namespace QuateRel.Models
{
    public partial class ImagensOs
    {
        public int IdImagensOs { get; set; }
        public int? IdOs { get; set; }
        public int? IdOsgenerica { get; set; }
        public string IduOs { get; set; }
        public string IduOsgenerica { get; set; }
        /// <summary>
        /// Foto holds bytes directly, while PathFisico and Arquivo are separate strings.
        /// </summary>
        public byte[] Foto { get; set; }
        public string Descricao { get; set; }
        public string Observacao { get; set; }
        public DateTime? DataFoto { get; set; }
        public string PathFisico { get; set; }
        /// <summary>
        /// Invisivel, Padrao and Lixo are plain bools that start as false.
        /// </summary>
        public bool Invisivel { get; set; }
        public string IduSolucao { get; set; }
        public string Titulo { get; set; }
        public bool Padrao { get; set; }
        public string Idu { get; set; }
        public bool Lixo { get; set; }
        /// <summary>
        /// IdAnalista is a nullable Pessoa id paired with IdAnalistaNavigation.
        /// </summary>
        public int? IdAnalista { get; set; }

        public virtual Pessoa IdAnalistaNavigation { get; set; }
        public virtual OrdemServico IdOsNavigation { get; set; }
        public virtual OrdemServicoGenerica IdOsgenericaNavigation { get; set; }
        public string Arquivo { get; set; }
        public DateTime? DataHora { get; set; }
    }
}
