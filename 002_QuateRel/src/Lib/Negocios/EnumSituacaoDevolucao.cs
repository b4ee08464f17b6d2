namespace QuateRel.Lib.Negocios
{
    /// <summary>
    /// Situation (SITUACOES_ITENS) of a cancelled return.
    /// </summary>
    public enum EnumSituacaoDevolucao
    {
        Cancelada = 500
    }
}
