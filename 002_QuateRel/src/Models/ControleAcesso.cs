/*
 * One row of access settings: a MaxDigitais count, manual and visitor access switches, and
 * whole-number limits for payment delay, maximum stay, entry and exit tolerance and the minimum
 * gap between accesses; every field is non-nullable and defaults to 0 or false.
 */
namespace QuateRel.Models
{
    public class ControleAcesso
    {
        public int IdControleAcesso { get; set; }
        public int MaxDigitais { get; set; }
        public bool AcessoManualPessoa { get; set; }
        public bool AcessoManualFunc { get; set; }
        public bool AcessoVisitante { get; set; }
        public int AtrasoPagamentoBloqCatraca { get; set; }
        public int PermanenciaMaxima { get; set; }
        public int MinToleranciaEntrada { get; set; }
        public int MinToleranciaSaida { get; set; }
        public int MinIntervaloAcessos { get; set; }
    }
}
