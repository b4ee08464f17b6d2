/*
 * Counterpart of SolucoesOrdemServico for OrdemServicoGenerica. It has a nullable Retorno flag and
 * a Usuario text, and no Idu, Descricao or Lixo fields.
 */
using System;

namespace QuateRel.Models
{
    public class SolucoesOrdemServicoGenerica
    {
        public int IdSolucoesOrdemServicoGenerica { get; set; }
        public DateTime? Data { get; set; }
        public string Analise { get; set; }
        public int? IdAnalista { get; set; }
        public int IdOrdemServicoGenerica { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// This is a nullable bool, so an unset value is null rather than false.
        /// </summary>
        public bool? Retorno { get; set; }
        public string Usuario { get; set; }
        public int? IdDevices { get; set; }

        public virtual Pessoa IdAnalistaNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual OrdemServicoGenerica IdOrdemServicoGenericaNavigation { get; set; }
    }
}
