/*
 * Entity for one solution entry on an OrdemServico. It holds a date, analysis text, value,
 * description, an optional analyst Pessoa, optional Devices, an Idu text and a Lixo flag.
 */
using System;

namespace QuateRel.Models
{
    public class SolucoesOrdemServico
    {
        public int IdSolucoesOrdemServico { get; set; }
        public DateTime? Data { get; set; }
        public string Analise { get; set; }
        public int? IdAnalista { get; set; }
        /// <summary>
        /// This is non-nullable, so every entry belongs to exactly one OrdemServico, and an unset
        /// value reads 0.
        /// </summary>
        public int IdOrdemServico { get; set; }
        public decimal Valor { get; set; }
        public int? IdDevices { get; set; }
        public string Idu { get; set; }
        public string Descricao { get; set; }
        public bool Lixo { get; set; }

        public virtual Pessoa IdAnalistaNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual OrdemServico IdOrdemServicoNavigation { get; set; }
    }
}
