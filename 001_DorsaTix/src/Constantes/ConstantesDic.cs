namespace DorsaTix.Constantes
{
    public class ConstantesDic
    {
        public const string formaPagDic = "formaPagDic"; //armazena em cache as compras de formas de pagamento no cliente
        public const string vendDic = "vendDic"; //armazena em cache as compras de vendedores no cliente
        public const string fornDic = "fornDic"; //armazena em cache as compras de fornecedores no cliente
        public const string ncmDic = "ncmDic"; //armazena em cache as compras de ncms no cliente
        public const string deptDic = "deptDic"; //armazena em cache as compras de departamentos no cliente
        public const string fabDic = "fabDic"; //armazena em cache as compras de fabricantes no cliente
        /// <summary>
        /// The key value is "mdeloDic". Code that reads or writes this cache must use this
        /// constant, not the field name.
        /// </summary>
        public const string modeloDic = "mdeloDic"; //armazena em cache as compras de modelos no cliente
        public const string marcaDic = "marcaDic"; //armazena em cache as compras de marcas no cliente
        public const string corDic = "corDic"; //armazena em cache as compras de cores no cliente
        public const string tamDic = "tamDic"; //armazena em cache as compras de tamanhos no cliente
        public const string prodDic = "prodDic"; //armazena em cache as compras de produtos no cliente
        public const string pessoaDic = "pessoaDic"; //armazena em cache as compras de clientes no cliente
        /// <summary>
        /// Each key names a separate cache entry. Changing a value orphans any data already stored
        /// under the old key.
        /// </summary>
        public const string compPesqDic = "compPesqDic"; //armazena em cache as pesquisas de produtos sem conexão com o servidor

        public const string prodPesqDic = "prodPesqDic"; //armazena em cache o dicionario de busca de produtos para consulta off-line quando a internet estiver indisponível de acesso

        public const string prodCompletoDic = "prodCompletoDic"; //armazena em cache a resposta da função de dados visual completo do produdo por id

    }

}
