namespace DorsaTix.MyModels
{
    public class Consts
    {
        public class Situacao
        {
            /// <summary>An open pre-sale: SITUACOES_ITENS 1, active.</summary>
            public const int ABERTO_PREVENDA = 1;
        }

        public class Vendas
        {
            /// <summary>The kind of a PreOrcaDado that comes from a pre-sale; a quote is 2.</summary>
            public const int PREVENDA = 1;
        }
    }
}
