namespace DorsaTix.MyModels
{
    /// <summary>
    /// Carries an SQL text, three double timings and an error message, with no logic.
    /// </summary>
    public class QueryDado
    {
        public string textoSql { get; set; }
        public double tempoParaComecarRequisicao { get; set; }
        public double tempoTotalRequisicao { get; set; }
        public double tempoTotalChegarClient { get; set; }
        public string msgErro { get; set; }
    }
}
