/*
 * A settings record for one point of sale: paths, confirmation flags, tolerance values, default
 * fiscal series and optional links to ECF, payment form, operation nature and coupon access
 * records. It carries no behavior, so the code that reads it gives each flag its meaning.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public  class PontoVenda
    {
        /// <summary>
        /// Both collections start as empty HashSets, while the single-object links below stay null
        /// until something assigns them.
        /// </summary>
        public PontoVenda()
        {
            ArquivosPontoVenda = new HashSet<ArquivosPontoVenda>();
            ProdutosBase = new HashSet<ProdutosBase>();
        }

        public int IdPontoVenda { get; set; }
        /// <summary>
        /// IdEcf is a non-nullable int, so it always holds a value, while the other link keys below
        /// are nullable and may be absent.
        /// </summary>
        public int IdEcf { get; set; }
        public string PathApp { get; set; }
        public bool ConfirmaDocNoCupom { get; set; }
        public bool ConfirmaFecharVenda { get; set; }
        public bool ConfirmaSemVendedor { get; set; }
        public bool Maximizar { get; set; }
        public bool TelaCheia { get; set; }
        public bool PersisteVendaCurrent { get; set; }
        public string Md5 { get; set; }
        public string Descricao { get; set; }
        public bool ForcarEscolhaVendedorPrimeiro { get; set; }
        public bool AbrirPdvinicio { get; set; }
        public decimal ToleranciaFechamento { get; set; }
        public decimal TrocoFica { get; set; }
        public int TipoPrecoProduto { get; set; }
        public bool LancarDireto { get; set; }
        public string PathArquivosGerados { get; set; }
        public int? IdFormaPagamento { get; set; }
        public int? IdNaturezaOperacaoNfe { get; set; }
        public bool UsarEcfdefault { get; set; }
        public int? IdImpNaoFiscaisPadrao { get; set; }
        public string UsuarioOperador { get; set; }
        public int? SerieNfe { get; set; }
        public int? SerieNfce { get; set; }
        public bool UsarSqlite { get; set; }
        /// <summary>
        /// UltimaSenha and DataUltSenha are separate nullable fields, and nothing here keeps them
        /// updated together, so either one may be null on its own.
        /// </summary>
        public int? UltimaSenha { get; set; }
        public DateTime? DataUltSenha { get; set; }
        public bool NaoImprimirCozinha { get; set; }
        public int? IdAcessoCuponsAju { get; set; }
        public bool PedirMotivoCancelamento { get; set; }

        public virtual ICollection<ArquivosPontoVenda> ArquivosPontoVenda { get; set; }
        public virtual ICollection<ProdutosBase> ProdutosBase { get; set; }
        public virtual AcessoCuponsAju IdAcessoCuponsAjuNavigation { get; set; }
        public virtual Ecf IdEcfNavigation { get; set; }
        public virtual FormaPagamento IdFormaPagamentoNavigation { get; set; }
        public virtual NaturezaOperacaoNfe IdNaturezaOperacaoNfeNavigation { get; set; }
    }
}
