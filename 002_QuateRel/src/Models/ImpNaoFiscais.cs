/*
 * Settings for one ImpNaoFiscais entry: port and path strings, column count, font sizes, a wait in
 * milliseconds, copy counts per document type, and flags for remote printing and what to print. It
 * holds only scalar values and no navigations.
 */
namespace QuateRel.Models
{
    public partial class ImpNaoFiscais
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
        /// MilisegundosAguarda counts milliseconds, so 1500 means 1.5 seconds.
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
        public bool? ViasDevolucao { get; set; }
        /// <summary>
        /// ViasPreVenda, ViasDav and ViasEntradaSaida are int?, so they can be unset, while ViasPdv
        /// and the other int Vias fields start at 0.
        /// </summary>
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
        /// <summary>
        /// ViasNota is a bool and ViasDevolucao a bool?, unlike the int Vias fields, so each holds
        /// a yes or no rather than a count.
        /// </summary>
        public bool ViasNota { get; set; }
        public string CaminhoImpressora { get; set; }
        public string CaminhoRemoto { get; set; }
        public bool ImprimirCozinhaRemota { get; set; }
        public bool ImprimirSegundaViaResumida { get; set; }
        public bool ImprimirQrcodePreVenda { get; set; }
        public bool ImprimirQrcodeVenda { get; set; }
        public bool ImprimirCbpreVenda { get; set; }
        public bool ImprimirCbvenda { get; set; }
        /// <summary>
        /// Flobrigatorio is bool?, with three states.
        /// </summary>
        public bool? Flobrigatorio { get; set; }
    }
}
