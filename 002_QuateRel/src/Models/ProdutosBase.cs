/*
 * Holds one base product record: its codes, supplier references, stock-unit settings and hash
 * fields, plus navigation properties to the related product, image and video sets and to the Ncm,
 * UnidadeMedida, Fornecedores and PontoVenda records. The constructor starts the three collections
 * empty, so a new instance can take child records at once.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class ProdutosBase
    {
        /// <summary>
        /// Creating the three HashSets here means Produtos, ProdutosImagens and ProdutosVideos are
        /// non-null on every newly built instance, and adding the same child object twice leaves
        /// one entry.
        /// </summary>
        public ProdutosBase()
        {
            this.Produtos = new HashSet<Produtos>();
            this.ProdutosImagens = new HashSet<ProdutosImagens>();
            this.ProdutosVideos = new HashSet<ProdutosVideos>();
        }

        public int IdProdutosBase { get; set; }
        public string Descricao { get; set; }
        public string Codigo { get; set; }
        public string Iat { get; set; }
        public string CodigoNcm { get; set; }
        public string CodigoUnidade { get; set; }
        public string CodigoEan { get; set; }
        public string Ippt { get; set; }
        public int CasasDecimaisValor { get; set; }
        public int CasasDecimaisQuantidade { get; set; }
        /// <summary>
        /// Nullable, so a base product can exist with no supplier id, in which case
        /// IdFornecedoresNavigation has no record to point to.
        /// </summary>
        public int? IdFornecedores { get; set; }
        public string DescricaoFornecedor { get; set; }
        public string CodigoFornecedor { get; set; }
        public string CodigoEantributado { get; set; }
        public string CodigoUnidadeTributada { get; set; }
        public string HashMd5 { get; set; }
        public bool HashValido { get; set; }
        public string UnidadeEstoque { get; set; }
        public decimal QuantidadeUnidadeEstoque { get; set; }
        public DateTime? DataUltUpdate { get; set; }
        public decimal QuantidadeUnidadeEntrada { get; set; }
        public int TipoQuantidadeUnidade { get; set; }
        public decimal? QtdFracaoComposicao { get; set; }
        public decimal? QtdMultiComposicao { get; set; }
        public decimal? ValorCustoComposicao { get; set; }
        public int? IdPontoVenda { get; set; }
        public string CodigoRef { get; set; }
        public string ListaCodigoEan { get; set; }
        public string CodigosBarras { get; set; }

        public virtual ICollection<Produtos> Produtos { get; set; }
        public virtual ICollection<ProdutosImagens> ProdutosImagens { get; set; }
        public virtual ProdutosInfo ProdutosInfo { get; set; }
        public virtual ICollection<ProdutosVideos> ProdutosVideos { get; set; }
        public virtual Ncm CodigoNcmNavigation { get; set; }
        /// <summary>
        /// CodigoUnidadeNavigation and UnidadeEstoqueNavigation share the UnidadeMedida type, so
        /// one instance can hold two separate unit records at once.
        /// </summary>
        public virtual UnidadeMedida CodigoUnidadeNavigation { get; set; }
        public virtual Fornecedores IdFornecedoresNavigation { get; set; }
        public virtual PontoVenda IdPontoVendaNavigation { get; set; }
        public virtual UnidadeMedida UnidadeEstoqueNavigation { get; set; }
    }
}
