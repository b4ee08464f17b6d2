namespace QuateRel.Lib.Negocios
{
    /// <summary>
    /// Rows of TIPO_DEVOLUCOES: credit to the person, store credit, or money back.
    /// </summary>
    public enum EnumTipoDevolucoes
    {
        DevCredPessoa = 1,
        DevCredStore = 2,
        DevDinheiro = 3
    }
}
