/*
 * Holds a service order with several dates (opening, scheduling, completion, delivery), a main
 * address, a second Ref address, amounts, and many optional links to people, payment, vehicle,
 * device and fiscal records. The numbered groups DataRef, PrazoRef, DataExec and Status give ten
 * fixed slots each rather than a collection. The constructor starts nine child collections empty
 * and leaves SatisfacaoOrdemServico null. Like Nfe, the class only carries data and computes
 * nothing.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class OrdemServico
    {
        /// <summary>
        /// Empty HashSets let callers add items straight away and keep one copy of any object added
        /// twice.
        /// </summary>
        public OrdemServico()
        {
            DuplicatasRecebimento = new HashSet<DuplicatasRecebimento>();
            ImagensOs = new HashSet<ImagensOs>();
            MovimentoContaPessoa = new HashSet<MovimentoContaPessoa>();
            PagamentoOrdemServico = new HashSet<PagamentoOrdemServico>();
            PessoasOrdemServico = new HashSet<PessoasOrdemServico>();
            ProdutosOrdemServico = new HashSet<ProdutosOrdemServico>();
            ProdutosReservados = new HashSet<ProdutosReservados>();
            ServicosOrdemServico = new HashSet<ServicosOrdemServico>();
            SolucoesOrdemServico = new HashSet<SolucoesOrdemServico>();
        }

        public int IdOrdemServico { get; set; }
        public DateTime? DataAbertura { get; set; }
        public DateTime? DataAgendamento { get; set; }
        public DateTime? DataConcluido { get; set; }
        public DateTime? DataEntregue { get; set; }
        /// <summary>
        /// Destinatario is one of several Pessoa links, with IdPessoaRecebeu and IdAnalistaInicial,
        /// each resolved through its own navigation property below. The seller instead points at
        /// Funcionarios via IdVendedorNavigation.
        /// </summary>
        public int? IdDestinatario { get; set; }
        public int? Prazo { get; set; }
        public int? IdCupomFiscalVenda { get; set; }
        public string Observacao { get; set; }
        public string Telefone { get; set; }
        /// <summary>
        /// Main service address as text; CodigoUf and CodigoMunicipio also key CodigoUfNavigation
        /// and CodigoMunicipioNavigation.
        /// </summary>
        public string Logradouro { get; set; }
        public string Complemento { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string CodigoUf { get; set; }
        public string CodigoMunicipio { get; set; }
        public string PessoaContato { get; set; }
        public int? IdPessoaRecebeu { get; set; }
        /// <summary>
        /// Required status id: a plain int, so every order has one, reading 0 if never assigned.
        /// </summary>
        public int IdStatusOrdemServico { get; set; }
        /// <summary>
        /// Valor, ValorServ, ValorProd, ValorEntrada and Desconto are separate non-null decimals
        /// defaulting to 0, and the class does not derive Valor from the others. So 100 in
        /// ValorServ and 50 in ValorProd leave Valor at 0 unless it is set too.
        /// </summary>
        public decimal Valor { get; set; }
        public string Idu { get; set; }
        public string Cep { get; set; }
        public int? IdAnalistaInicial { get; set; }
        public string DescricaoOcorrencia { get; set; }
        public bool Externa { get; set; }
        public bool PagamentoParcial { get; set; }
        public int? IdEcf { get; set; }
        public decimal ValorServ { get; set; }
        public decimal ValorProd { get; set; }
        public string IdentManual { get; set; }
        public string PontoReferencia { get; set; }
        public int? IdRequisicao { get; set; }
        public int? IdSatisfacaoOrdemServico { get; set; }
        public string ObsSatisfacao { get; set; }
        /// <summary>
        /// Free text; nothing here appends to it or limits its length.
        /// </summary>
        public string LogAcoes { get; set; }
        /// <summary>
        /// Key behind IdPreVendasNavigation, held as long? while the other ids here are int?.
        /// </summary>
        public long? IdPreVendas { get; set; }
        public decimal ValorEntrada { get; set; }
        public int? IdDevolucoes { get; set; }
        public int? IdVendedor { get; set; }
        public string Operador { get; set; }
        public int? IdVeiculos { get; set; }
        public decimal Desconto { get; set; }
        public bool Manutencao { get; set; }
        public int? IdTipoOs { get; set; }
        public bool Garantia { get; set; }
        public bool Faturada { get; set; }
        public string ObsInterna { get; set; }
        public int? IdFormaPagamento { get; set; }
        public int? Parcelas { get; set; }
        public string MotivoCancelamento { get; set; }
        /// <summary>
        /// DataRef1 to 5 and PrazoRef1 to 5 continue as 6 to 10 further down. Each slot is its own
        /// nullable property, so unused slots stay null.
        /// </summary>
        public DateTime? DataRef1 { get; set; }
        public DateTime? DataRef2 { get; set; }
        public DateTime? DataRef3 { get; set; }
        public DateTime? DataRef4 { get; set; }
        public DateTime? DataRef5 { get; set; }
        public int? NumeroFotos { get; set; }
        public int? PrazoRef1 { get; set; }
        public int? PrazoRef2 { get; set; }
        public int? PrazoRef3 { get; set; }
        public int? PrazoRef4 { get; set; }
        public int? PrazoRef5 { get; set; }
        public decimal? Valor2 { get; set; }
        /// <summary>
        /// Second address set with a Ref suffix. Its CodigoUfref and CodigoMunicipioRef key
        /// CodigoUfrefNavigation and CodigoMunicipioRefNavigation, separate from the main address
        /// links.
        /// </summary>
        public string LogradouroRef { get; set; }
        public string ComplementoRef { get; set; }
        public string NumeroRef { get; set; }
        public string BairroRef { get; set; }
        public string CodigoUfref { get; set; }
        public string CodigoMunicipioRef { get; set; }
        public string PontoReferenciaRef { get; set; }
        public string DescricaoRef { get; set; }
        public string Descricao { get; set; }
        public string CepRef { get; set; }
        public int? Visitas { get; set; }
        public string DescricaoMais { get; set; }
        public string DescricaoMais2 { get; set; }
        public int? IdAnimais { get; set; }
        public int? IdDevices { get; set; }
        public DateTime? DataNovaOs { get; set; }
        public DateTime? DataRef6 { get; set; }
        public DateTime? DataRef7 { get; set; }
        public DateTime? DataRef8 { get; set; }
        public DateTime? DataRef9 { get; set; }
        public DateTime? DataRef10 { get; set; }
        public int? PrazoRef6 { get; set; }
        public int? PrazoRef7 { get; set; }
        public int? PrazoRef8 { get; set; }
        public int? PrazoRef9 { get; set; }
        public int? PrazoRef10 { get; set; }
        /// <summary>
        /// Ten nullable DataExec dates, one per numbered slot.
        /// </summary>
        public DateTime? DataExec1 { get; set; }
        public DateTime? DataExec2 { get; set; }
        public DateTime? DataExec3 { get; set; }
        public DateTime? DataExec4 { get; set; }
        public DateTime? DataExec5 { get; set; }
        public DateTime? DataExec6 { get; set; }
        public DateTime? DataExec7 { get; set; }
        public DateTime? DataExec8 { get; set; }
        public DateTime? DataExec9 { get; set; }
        public DateTime? DataExec10 { get; set; }
        public int? Reunioes { get; set; }
        public DateTime? DataValidadeContrato { get; set; }
        /// <summary>
        /// Ten non-nullable flags, so each slot starts false rather than unknown.
        /// </summary>
        public bool Status1 { get; set; }
        public bool Status2 { get; set; }
        public bool Status3 { get; set; }
        public bool Status4 { get; set; }
        public bool Status5 { get; set; }
        public bool Status6 { get; set; }
        public bool Status7 { get; set; }
        public bool Status8 { get; set; }
        public bool Status9 { get; set; }
        public bool Status10 { get; set; }
        /// <summary>
        /// Lixo is a plain flag on the row; the class does not remove or hide anything by it.
        /// </summary>
        public bool Lixo { get; set; }
        public int? VisitasExtras { get; set; }
        public int? Pontuacao { get; set; }
        public string DescricaoPontuacao { get; set; }

        public virtual ICollection<DuplicatasRecebimento> DuplicatasRecebimento { get; set; }
        public virtual ICollection<ImagensOs> ImagensOs { get; set; }
        public virtual ICollection<MovimentoContaPessoa> MovimentoContaPessoa { get; set; }
        public virtual ICollection<PagamentoOrdemServico> PagamentoOrdemServico { get; set; }
        public virtual ICollection<PessoasOrdemServico> PessoasOrdemServico { get; set; }
        public virtual ICollection<ProdutosOrdemServico> ProdutosOrdemServico { get; set; }
        public virtual ICollection<ProdutosReservados> ProdutosReservados { get; set; }
        public virtual ICollection<ServicosOrdemServico> ServicosOrdemServico { get; set; }
        public virtual ICollection<SolucoesOrdemServico> SolucoesOrdemServico { get; set; }
        public virtual Municipios CodigoMunicipioNavigation { get; set; }
        public virtual Municipios CodigoMunicipioRefNavigation { get; set; }
        public virtual Uf CodigoUfNavigation { get; set; }
        public virtual Uf CodigoUfrefNavigation { get; set; }
        public virtual Pessoa IdAnalistaInicialNavigation { get; set; }
        public virtual Animais IdAnimaisNavigation { get; set; }
        public virtual CupomFiscalVenda IdCupomFiscalVendaNavigation { get; set; }
        public virtual Pessoa IdDestinatarioNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual Devolucoes IdDevolucoesNavigation { get; set; }
        public virtual Ecf IdEcfNavigation { get; set; }
        public virtual FormaPagamento IdFormaPagamentoNavigation { get; set; }
        public virtual Pessoa IdPessoaRecebeuNavigation { get; set; }
        public virtual PreVendas IdPreVendasNavigation { get; set; }
        public virtual SatisfacaoOrdemServico IdSatisfacaoOrdemServicoNavigation { get; set; }
        public virtual StatusOrdemServico IdStatusOrdemServicoNavigation { get; set; }
        public virtual TipoOs IdTipoOsNavigation { get; set; }
        public virtual Veiculos IdVeiculosNavigation { get; set; }
        public virtual Funcionarios IdVendedorNavigation { get; set; }
        /// <summary>
        /// These members follow the navigations but are ordinary scalar properties, apart from
        /// IdnotaNavigation and the final collection.
        /// </summary>
        public string ChecklistOs { get; set; }
        public string LeuTermos { get; set; }
        public bool? StatusContasPagar { get; set; }
        /// <summary>
        /// Idnota is the key to IdnotaNavigation; Nfe's OrdemServico property is the other side,
        /// with no key stored on Nfe.
        /// </summary>
        public int? Idnota { get; set; }
        public virtual Nfe IdnotaNavigation { get; set; }
        /// <summary>
        /// The constructor does not set this collection, so it is null on a new instance. It is
        /// separate from the single IdSatisfacaoOrdemServico link above.
        /// </summary>
        public virtual ICollection<SatisfacaoOrdemServico> SatisfacaoOrdemServico { get; set; }
    }
}
