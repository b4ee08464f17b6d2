/*
 * Plain record with no logic; dataConcluido and dataEntregue are nullable and stay null until set,
 * while dataAbertura always holds a value. total and desconto are stored apart.
 */
using System;

namespace DorsaTix.MyModels.OS
{
    public class OrdemServicoDado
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
