/*
 * Plain record of settings with PascalCase names and no logic or validation; its flags and counts,
 * some nullable, are set independently of one another.
 */
namespace DorsaTix.MyModels.Impressao
{
    public class ImpNaoFiscaisDado
    {
        public int IdImpNaoFiscais { get; set; }
        public string Descricao { get; set; }
        public int IdModelo { get; set; }
        public string PortaCom { get; set; }
        public bool Ativa { get; set; }
        public bool Gaveta { get; set; }
        public bool Autentica { get; set; }
        public int ViasPdv { get; set; }
        /// <summary>
        /// MilisegundosAguarda, TotColunas and the Vias counts are plain ints with no range check,
        /// so zero or negative values are stored as given.
        /// </summary>
        public int MilisegundosAguarda { get; set; }
        public int TotColunas { get; set; }
        public int ViasSangriaSuprimento { get; set; }
        public int ViasCozinha { get; set; }
        public int ViasContaCliente { get; set; }
        public bool ImpressaoRemota { get; set; }
        public string EnderecoRemoto { get; set; }	
        public bool ImprimirNota55Remota { get; set; }
        public bool ImprimirNota65Remota { get; set; }
        public int ViasOs { get; set; }
        public int ViasOsgenerica { get; set; }
        public bool ImprimirFechamento { get; set; }
        public bool NaoImprimirReciboCredDeb { get; set; }
        /// <summary>
        /// ViasDevolucao is a nullable bool, unlike the integer Vias counts; ViasPreVenda, ViasDav
        /// and ViasEntradaSaida are nullable ints, so each may be null rather than 0 and readers
        /// must handle that case.
        /// </summary>
        public bool? ViasDevolucao { get; set; }
        public int? ViasPreVenda { get; set; }
        public int? ViasDav { get; set; }
        public int? ViasEntradaSaida { get; set; }
        public int TamFonte { get; set; }
        public int TamFonteCozinha { get; set; }
        public bool ImprimirContaClienteNota { get; set; }
        public bool ImprimirReciboNota { get; set; }
        public int ViasViagem { get; set; }		
        public int ViasDelivery { get; set; }
        public bool CozinhaCompozicaoLinha { get; set; }
        public bool AgruparItensIguais { get; set; }
		public string CaminhoImpressora { get; set; }
        public string CaminhoRemoto { get; set; }
        public bool ImprimirCozinhaRemota { get; set; }
    }
}
