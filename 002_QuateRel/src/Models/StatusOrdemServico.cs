/*
 * Status lookup shared by OrdemServico and OrdemServicoGenerica. It carries FechaOs, CancelaOs and
 * EtapaContrato flags, per-channel send switches with their message texts, and an optional
 * PosicaoData.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class StatusOrdemServico
    {
        public StatusOrdemServico()
        {
            OrdemServico = new HashSet<OrdemServico>();
            OrdemServicoGenerica = new HashSet<OrdemServicoGenerica>();
        }

        public int IdStatusOrdemServico { get; set; }
        public string Descricao { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public bool FechaOs { get; set; }
        public bool SendEmail { get; set; }
        public bool SendSms { get; set; }
        /// <summary>
        /// SendEmail and SendSms are plain bool, but SendWhats is bool?, so code reading it must
        /// handle null as a third state. Each switch sits beside its own Texto field.
        /// </summary>
        public bool? SendWhats { get; set; }
        public string TextoEmail { get; set; }
        public string TextoSms { get; set; }
        public string TextoWhats { get; set; }
        public bool CancelaOs { get; set; }
        public int? PosicaoData { get; set; }
        public bool EtapaContrato { get; set; }

        public virtual ICollection<OrdemServico> OrdemServico { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenerica { get; set; }
        public string Status { get; set; }
    }
}
