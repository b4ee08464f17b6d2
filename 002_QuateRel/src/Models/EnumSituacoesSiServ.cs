namespace QuateRel.Models
{
    /// <summary>
    /// Situation (SITUACOES_ITENS) of the sales that the summaries count: the active ones.
    /// </summary>
    public enum EnumSituacoesSiServ
    {
        SI = 1
    }
}
