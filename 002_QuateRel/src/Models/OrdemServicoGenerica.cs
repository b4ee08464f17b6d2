/*
 * Holds one order record as plain properties plus links to related records, and does nothing
 * beyond setting up empty collections. Scalar Id properties carry the keys of related rows, and
 * each is paired by name with a virtual IdXNavigation property that holds the related object. The
 * nine ICollection properties hold rows that point back to this record. Nothing here computes or
 * checks values: Valor, ValorServ, ValorProd, ValorEntrada and Desconto are stored independently,
 * and no code keeps them consistent.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

namespace QuateRel.Models
{
    public class OrdemServicoGenerica
    {
        /// <summary>
        /// Starts every collection as an empty HashSet, so callers can add related rows to a new
        /// instance without a null check. Adding an element the set already holds, by the element
        /// type's equality, is ignored.
        /// </summary>
        public OrdemServicoGenerica()
        {
            DuplicatasRecebimento = new HashSet<DuplicatasRecebimento>();
            ImagensOs = new HashSet<ImagensOs>();
            MovimentoContaPessoa = new HashSet<MovimentoContaPessoa>();
            PagamentoOrdemServicoGenerica = new HashSet<PagamentoOrdemServicoGenerica>();
            PessoasOrdemServicoGenerica = new HashSet<PessoasOrdemServicoGenerica>();
            ProdutosOrdemServicoGenerica = new HashSet<ProdutosOrdemServicoGenerica>();
            ProdutosReservados = new HashSet<ProdutosReservados>();
            ServicosOrdemServicoGenerica = new HashSet<ServicosOrdemServicoGenerica>();
            SolucoesOrdemServicoGenerica = new HashSet<SolucoesOrdemServicoGenerica>();
        }

        /// <summary>
        /// Own key of the record. As a plain int it reads 0 until it is assigned.
        /// </summary>
        public int IdOrdemServicoGenerica { get; set; }
        /// <summary>
        /// These four dates are nullable, so null rather than DateTime.MinValue marks a step that
        /// has no date yet.
        /// </summary>
        public DateTime? DataAbertura { get; set; }
        public DateTime? DataAgendamento { get; set; }
        public DateTime? DataConcluido { get; set; }
        public DateTime? DataEntregue { get; set; }
        /// <summary>
        /// Nullable int keys like this one may be null, meaning no related row. Each has a matching
        /// IdXNavigation property further down.
        /// </summary>
        public int? IdDestinatario { get; set; }
        public int? Prazo { get; set; }
        public int? IdCupomFiscalVenda { get; set; }
        public string Observacao { get; set; }
        public string Telefone { get; set; }
        public string Logradouro { get; set; }
        public string Complemento { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string CodigoUf { get; set; }
        public string CodigoMunicipio { get; set; }
        public string PessoaContato { get; set; }
        public int? IdPessoaRecebeu { get; set; }
        /// <summary>
        /// Unlike the other reference keys, this one is a plain int, so every record carries a
        /// status value, which is 0 if it is never set.
        /// </summary>
        public int IdStatusOrdemServico { get; set; }
        /// <summary>
        /// Valor, ValorServ, ValorProd and Desconto are separate stored decimals. Nothing in this
        /// class derives one from the others, so code that changes one must update the rest itself.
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
        public string LogAcoes { get; set; }
        /// <summary>
        /// This key is a long?, not an int?. An int value widens into it implicitly, but reading it
        /// into an int needs an explicit cast.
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
        public int? IdObjetosProd { get; set; }
        public int? NumeroFotos { get; set; }
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public string NumeroSerie { get; set; }
        public bool Cancelada { get; set; }
        public string MotivoCancelamento { get; set; }
        public string ObsInterna { get; set; }
        public int? IdFormaPagamento { get; set; }
        public int? Parcelas { get; set; }
        /// <summary>
        /// DataRef1 to DataRef5 and PrazoRef1 to PrazoRef5 are independent nullable slots. Nothing
        /// here ties a DataRefN to its PrazoRefN.
        /// </summary>
        public DateTime? DataRef1 { get; set; }
        public DateTime? DataRef2 { get; set; }
        public DateTime? DataRef3 { get; set; }
        public DateTime? DataRef4 { get; set; }
        public DateTime? DataRef5 { get; set; }
        public int? PrazoRef1 { get; set; }
        public int? PrazoRef2 { get; set; }
        public int? PrazoRef3 { get; set; }
        public int? PrazoRef4 { get; set; }
        public int? PrazoRef5 { get; set; }
        /// <summary>
        /// Valor2 is nullable, unlike Valor, so it can be absent, while Valor always has a value
        /// and is 0 if unset.
        /// </summary>
        public decimal? Valor2 { get; set; }
        /// <summary>
        /// These Ref address fields mirror Logradouro through Cep above. CodigoUfref and
        /// CodigoMunicipioRef have their own navigation properties, separate from those of the main
        /// address.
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

        /// <summary>
        /// Collections of rows that refer back to this record. They start empty from the
        /// constructor, but their public setters can replace them, including with null.
        /// </summary>
        public virtual ICollection<DuplicatasRecebimento> DuplicatasRecebimento { get; set; }
        public virtual ICollection<ImagensOs> ImagensOs { get; set; }
        public virtual ICollection<MovimentoContaPessoa> MovimentoContaPessoa { get; set; }
        public virtual ICollection<PagamentoOrdemServicoGenerica> PagamentoOrdemServicoGenerica { get; set; }
        public virtual ICollection<PessoasOrdemServicoGenerica> PessoasOrdemServicoGenerica { get; set; }
        public virtual ICollection<ProdutosOrdemServicoGenerica> ProdutosOrdemServicoGenerica { get; set; }
        public virtual ICollection<ProdutosReservados> ProdutosReservados { get; set; }
        public virtual ICollection<ServicosOrdemServicoGenerica> ServicosOrdemServicoGenerica { get; set; }
        public virtual ICollection<SolucoesOrdemServicoGenerica> SolucoesOrdemServicoGenerica { get; set; }
        /// <summary>
        /// Two Municipios links and two Uf links exist, one for each address set. Three separate
        /// Pessoa links pair with IdAnalistaInicial, IdDestinatario and IdPessoaRecebeu, so each
        /// must be read through its own name.
        /// </summary>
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
        public virtual ObjetosProd IdObjetosProdNavigation { get; set; }
        public virtual Pessoa IdPessoaRecebeuNavigation { get; set; }
        public virtual PreVendas IdPreVendasNavigation { get; set; }
        public virtual SatisfacaoOrdemServico IdSatisfacaoOrdemServicoNavigation { get; set; }
        public virtual StatusOrdemServico IdStatusOrdemServicoNavigation { get; set; }
        public virtual TipoOs IdTipoOsNavigation { get; set; }
        public virtual Veiculos IdVeiculosNavigation { get; set; }
        public virtual Funcionarios IdVendedorNavigation { get; set; }
        public string Cortesia { get; set; }
    }
}
