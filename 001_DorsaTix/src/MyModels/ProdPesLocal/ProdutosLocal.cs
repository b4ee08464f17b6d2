/*
 * A flat product record with identifiers, EAN and unit codes, supplier data, stock quantities,
 * prices, tax settings and flags as separate properties, plus objetoSerializado for a serialized
 * form. It has no behaviour, and no field is derived from another.
 */
namespace DorsaTix.MyModels.ProdPesLocal
{
    public class ProdutosLocal
    {
        /// <summary>
        /// id and idProdutos are separate integers; this class does not relate them.
        /// </summary>
        public int id { get; set; }

        public int idProdutos { get; set; }

        public bool usaIDU { get; set; }

        /// <summary>
        /// Holds text alongside the typed properties; this class does not keep the two in sync.
        /// </summary>
        public string objetoSerializado { get; set; }

        public string codigo { get; set; }
        public string descricao { get; set; }
        public string codigoEAN { get; set; }
        public string codigoEANTributado { get; set; }
        public string codigoUnidade { get; set; }
        public string unidadeEstoque { get; set; }
        public string codigoUnidadeTributada { get; set; }
        public string codigoFornecedor { get; set; }
        public string descricaoFornecedor { get; set; }
        public string codigoNCM { get; set; }
        /// <summary>
        /// Nullable ints and decimals, here and below, let an absent value be told apart from zero.
        /// Non-nullable ones, such as valorCusto or precoB, read 0 when never set.
        /// </summary>
        public int? idFornecedores { get; set; }
        public decimal quantidadeUnidadeEstoque { get; set; }
        public decimal quantidadeUnidadeEntrada { get; set; }
        public string iat { get; set; }
        public string ippt { get; set; }
        /// <summary>
        /// Decimal-place counts for quantity and value, stored as plain ints with no range check.
        /// </summary>
        public int casasDecimaisQuantidade { get; set; }
        public int casasDecimaisValor { get; set; }
        public int idCategoriasPagamento { get; set; }
        public decimal? impostoIBPT { get; set; }
        public decimal valorCusto { get; set; }
        public decimal comissao { get; set; }
        public decimal descontoMaximo { get; set; }
        public int idTipoProduto { get; set; }
        public string codigoSituacaoTributariaECF { get; set; }
        public int? padraoComposicao { get; set; }
        public int? impNaoFiscal { get; set; }
        public bool naoImprimirCupom { get; set; }
        public bool permiteAlterarPreco { get; set; }
        public bool naoMudarPrecoProd { get; set; }
        public bool usaBalanca { get; set; }
        /// <summary>
        /// valorVenda, valorAtacado and valorPromocional are independent decimals; nothing here
        /// chooses among them.
        /// </summary>
        public decimal valorVenda { get; set; }
        public decimal valorAtacado { get; set; }
        public decimal valorPromocional { get; set; }
        public int? idDepartamentos { get; set; }
        public int? idCategorias { get; set; }
        public bool gerarEtiqueta { get; set; }
        public bool gerarICMSST { get; set; }
        public decimal? aliquotaIPI { get; set; }
        public int idSituacaoTributariaIPI { get; set; }
        public string classeEnquadramento { get; set; }
        public string codigoEnquadramentoLegal { get; set; }
        public string codigoSeloControle { get; set; }
        public decimal? aliquotaICMS { get; set; }
        public decimal? aliquotaICMSST { get; set; }
        public decimal? aliquotaAplicadaCalcCred { get; set; }
        public int idOrigemICMS { get; set; }
        public int? codigoModalidadeBaseCalculoICMS { get; set; }
        public int? codigoModalidadeBaseCalculoICMSST { get; set; }
        public int? codigoMotivoDesoneracao { get; set; }
        public decimal? aliuqotaNFEntrada { get; set; }
        public decimal? reducaoBaseCalculo { get; set; }
        public decimal? reducaoBaseCalculoST { get; set; }
        public decimal? margemValorAdicICMSST { get; set; }
        public decimal? baseCalculoOperacaoPropria { get; set; }
        public int? codigoRegimeTributarioProd { get; set; }
        public string codigoSituacaoTributariaICMS { get; set; }
        public decimal? aliquotaISSQN { get; set; }
        public string codigoTributacaoISSQN { get; set; }
        public int? codigoServicosISSQN { get; set; }
        /// <summary>
        /// DateTimeOffset keeps the offset with the last-update moment, unlike the DateTime fields
        /// elsewhere in these models.
        /// </summary>
        public System.DateTimeOffset? dataUltUpdate { get; set; }
        public string descricaoAlternativa { get; set; }
        public bool inativo { get; set; }
        public int? idPlanos { get; set; }
        public bool pedirValidade { get; set; }
        public bool comNota { get; set; }
        public bool pedirComposicao { get; set; }
        /// <summary>
        /// Size-named prices (B, P, M, G, F, GG, Mini), each a non-nullable decimal that defaults
        /// to 0.
        /// </summary>
        public decimal precoB { get; set; }
        public decimal precoP { get; set; }
        public decimal precoM { get; set; }
        public decimal precoG { get; set; }
        public decimal precoF { get; set; }
        public decimal precoGG { get; set; }
        public decimal precoMini { get; set; }
        public int? idPontoVenda { get; set; }
        /// <summary>
        /// Free text; this class defines no format for it.
        /// </summary>
        public string diasUsaProd { get; set; }
        public string codigoRef { get; set; }
        public string cest { get; set; }
        public string infoForn { get; set; }
        public bool materiaPrima { get; set; }
        public int? idTamanhos { get; set; }
        public int? idCores { get; set; }
        public bool naoContabilizarNoAcrescimo { get; set; }
    }
}
