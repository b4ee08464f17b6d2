/*
 * Models the header of one sale tied to an Ecf and a SituacoesItens value. It holds subtotal,
 * discount and surcharge amounts with their type strings, optional customer, seller, operator and
 * partner links, cancellation data, bonus and credit figures, invoice-related settings, and ten
 * child collections for items, payments, returns, receivables and reservations. The class does not
 * derive ValorTotalLiquido from Subtotal, Desconto and Acrescimo; it holds whatever value is
 * assigned.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class CupomFiscalVenda
    {
        /// <summary>
        /// Creates all ten child collections as empty HashSets; the single-object navigation
        /// members stay null until set.
        /// </summary>
        public CupomFiscalVenda()
        {
            DevolucoesProdutos = new HashSet<DevolucoesProdutos>();
            DuplicatasRecebimento = new HashSet<DuplicatasRecebimento>();
            ItensCupomFiscal = new HashSet<ItensCupomFiscal>();
            MovimentoContaPessoa = new HashSet<MovimentoContaPessoa>();
            OrdemServico = new HashSet<OrdemServico>();
            OrdemServicoGenerica = new HashSet<OrdemServicoGenerica>();
            PagamentosAdm = new HashSet<PagamentosAdm>();
            PagamentosCupomFiscal = new HashSet<PagamentosCupomFiscal>();
            ProdutosHistMudanca = new HashSet<ProdutosHistMudanca>();
            ProdutosReservados = new HashSet<ProdutosReservados>();
        }

        /// <summary>
        /// Required int fields such as IdEcf, IdSituacoesItens, CcfCvcCbp and Coo default to 0 on a
        /// new instance, so an unset value looks like 0 rather than missing.
        /// </summary>
        public int IdCupomFiscalVenda { get; set; }
        public int IdEcf { get; set; }
        public int CcfCvcCbp { get; set; }
        public int Coo { get; set; }
        public DateTime DataInicioEmissao { get; set; }
        /// <summary>
        /// Amounts use decimal, which keeps base-10 fractions exact: 10.10 minus 0.10 gives exactly
        /// 10.00, where double could leave a tiny remainder.
        /// </summary>
        public decimal Subtotal { get; set; }
        public decimal Desconto { get; set; }
        /// <summary>
        /// TipoDesconto and TipoAcrescimo are free strings stored beside their amounts, and
        /// OrdemAplicacao is likewise only stored; this class checks none of them.
        /// </summary>
        public string TipoDesconto { get; set; }
        public decimal Acrescimo { get; set; }
        public string TipoAcrescimo { get; set; }
        public decimal ValorTotalLiquido { get; set; }
        public decimal CancelamentoAcrescimo { get; set; }
        public string OrdemAplicacao { get; set; }
        public int? IdClientes { get; set; }
        public int IdSituacoesItens { get; set; }
        public int? IdVendedor { get; set; }
        /// <summary>
        /// Documento, SeqSeg, BonusDocumento and IdPreVendas are long? rather than int?, so they
        /// can go past the int limit of 2147483647; as numbers they keep no leading zeros.
        /// </summary>
        public long? Documento { get; set; }
        public string Nome { get; set; }
        public string Endereco { get; set; }
        public string Idu { get; set; }
        public int? IdOperador { get; set; }
        public int? IdMaloteCuponsFiscais { get; set; }
        public decimal? Troco { get; set; }
        /// <summary>
        /// DataCancelamento, MotivoCancelamento and IdPessoaCancelou are separate nullable fields;
        /// nothing here requires them to be set together.
        /// </summary>
        public DateTime? DataCancelamento { get; set; }
        public string MotivoCancelamento { get; set; }
        public int? IdPessoaCancelou { get; set; }
        public string LogAcoes { get; set; }
        /// <summary>
        /// Plain bools such as CupomFechado, Validada and Delivery default to false; nullable ones
        /// such as IndFinal and Totalizada can also be null, a third state distinct from false.
        /// </summary>
        public bool CupomFechado { get; set; }
        public long? SeqSeg { get; set; }
        public decimal? CreditoPessoa { get; set; }
        public string ObsVenda { get; set; }
        public int? IdDevolucoes { get; set; }
        public long? IdPreVendas { get; set; }
        public string NomeReferenciaPreVenda { get; set; }
        public string IduOrdemServico { get; set; }
        public string IduOrdemServicoGenerica { get; set; }
        public string Operador { get; set; }
        public int? IdParceiro { get; set; }
        public DateTime? DataTerminoEmissao { get; set; }
        /// <summary>
        /// BonusPessoa is a non-nullable int and reads 0 when unset, while the nullable bonus
        /// fields beside it read null.
        /// </summary>
        public int BonusPessoa { get; set; }
        public long? BonusDocumento { get; set; }
        public decimal? BonusDesconto { get; set; }
        public decimal? BonusAdquirido { get; set; }
        public bool NaoGerarCfauto { get; set; }
        public bool Validada { get; set; }
        public string Info { get; set; }
        public string EmailMsg { get; set; }
        public decimal? VTotTrib { get; set; }
        public int? IdNaturezaOperacaoNfe { get; set; }
        public string Modelo { get; set; }
        public int? IdDestinoNfe { get; set; }
        public int? IdIdentificaPresencialNfe { get; set; }
        public bool? IndFinal { get; set; }
        public int? IdTipoDanfe { get; set; }
        public string ChaveNfe { get; set; }
        public string Info2 { get; set; }
        public DateTime? DataRef { get; set; }
        public decimal? CustoTotalLiquido { get; set; }
        public string Ean { get; set; }
        public bool VendaFunc { get; set; }
        public int? TempoNf { get; set; }
        public bool? Totalizada { get; set; }
        public int? IdDevices { get; set; }
        public bool Delivery { get; set; }
        public bool Viagem { get; set; }
        public string Audit1 { get; set; }
        public string Audit2 { get; set; }
        public bool CredDevVend { get; set; }
        public decimal? SaldoCred { get; set; }
        public string IduVendaModificada { get; set; }
        public bool UsaPromo { get; set; }

        public virtual ICollection<DevolucoesProdutos> DevolucoesProdutos { get; set; }
        public virtual ICollection<DuplicatasRecebimento> DuplicatasRecebimento { get; set; }
        public virtual ICollection<ItensCupomFiscal> ItensCupomFiscal { get; set; }
        public virtual ICollection<MovimentoContaPessoa> MovimentoContaPessoa { get; set; }
        public virtual ICollection<OrdemServico> OrdemServico { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenerica { get; set; }
        public virtual ICollection<PagamentosAdm> PagamentosAdm { get; set; }
        public virtual ICollection<PagamentosCupomFiscal> PagamentosCupomFiscal { get; set; }
        public virtual ICollection<ProdutosHistMudanca> ProdutosHistMudanca { get; set; }
        public virtual ICollection<ProdutosReservados> ProdutosReservados { get; set; }
        /// <summary>
        /// IdClientesNavigation is typed Pessoa, not Clientes. IdParceiroNavigation and
        /// IdPessoaCancelouNavigation are also Pessoa, and IdOperadorNavigation and
        /// IdVendedorNavigation are both Funcionarios, so each role has its own member.
        /// </summary>
        public virtual Pessoa IdClientesNavigation { get; set; }
        public virtual DestinoNfe IdDestinoNfeNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual Devolucoes IdDevolucoesNavigation { get; set; }
        public virtual Ecf IdEcfNavigation { get; set; }
        public virtual MaloteCuponsFiscais IdMaloteCuponsFiscaisNavigation { get; set; }
        public virtual NaturezaOperacaoNfe IdNaturezaOperacaoNfeNavigation { get; set; }
        public virtual Funcionarios IdOperadorNavigation { get; set; }
        public virtual Pessoa IdParceiroNavigation { get; set; }
        public virtual Pessoa IdPessoaCancelouNavigation { get; set; }
        public virtual PreVendas IdPreVendasNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
        public virtual TipoDanfe IdTipoDanfeNavigation { get; set; }
        public virtual Funcionarios IdVendedorNavigation { get; set; }
        public string Caixa { get; set; }
        public string CrzTrefecf { get; set; }
    }
}
