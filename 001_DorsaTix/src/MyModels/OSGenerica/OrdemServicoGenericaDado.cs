/*
 * Same field layout as OrdemServicoDado, in its own type and with no logic; the nullable dates
 * stay null until set, and idu and identManual are plain strings.
 */
using System;

namespace DorsaTix.MyModels.OSGenerica
{
    public class OrdemServicoGenericaDado
    {
        public long id { get; set; }
        public DateTime dataAbertura { get; set; }
        public DateTime? dataConcluido { get; set; }
        public DateTime? dataEntregue { get; set; }
        public string corTempo { get; set; }
        public string status { get; set; }
        public string corStatus { get; set; }
        public decimal total { get; set; }
        public decimal desconto { get; set; }
        public string destinatario { get; set; }
        public string analistaInicial { get; set; }
        public string descricaoOcorrencia { get; set; }
        public string identManual { get; set; }
        public string idu { get; set; }
    }
}
