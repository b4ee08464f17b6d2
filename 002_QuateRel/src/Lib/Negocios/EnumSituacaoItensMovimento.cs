namespace QuateRel.Lib.Negocios
{
    /// <summary>
    /// Situations (SITUACOES_ITENS) of cash movements and sales: the register closing counts
    /// movements in 1, and a cancelled one is 500, as a deleted table.
    /// </summary>
    public enum EnumSituacaoItensMovimento
    {
        Aberto = 1,
        Cancelado = 500
    }
}
