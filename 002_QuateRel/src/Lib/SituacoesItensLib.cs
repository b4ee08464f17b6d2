namespace QuateRel.Lib
{
    public class SituacoesItensLib
    {
        /// <summary>
        /// Rows of SITUACOES_ITENS. The code compares sales with 1 (active) and 200 (pending,
        /// counted with the active ones until the register closes), and a deleted table gets 500.
        /// </summary>
        public enum SituacoesItens
        {
            Ativo = 1,
            Inativo = 2,
            Pendente = 200,
            PendenteOrcamento = 300,
            Finalizado = 400,
            Excluido = 500
        }
    }
}
