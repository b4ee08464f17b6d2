/*
 * Devices row with machine, OS, hardware and access details, plus 28 collections of rows that
 * carry an IdDevices key, from CupomFiscalVenda to Transferencias. Devices has no foreign keys of
 * its own. The naming rules never handle these collections directly; each one can only become the
 * inverse of an IdDevices reference in the other class.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Devices
    {
        public Devices()
        {
            // All 28 collections start empty, so a Devices object built here can collect related
            // rows before it is saved and never exposes a null set.
            CupomFiscalVenda = new HashSet<CupomFiscalVenda>();
            Dav = new HashSet<Dav>();
            Devolucoes = new HashSet<Devolucoes>();
            DevolucoesProdutos = new HashSet<DevolucoesProdutos>();
            DuplicatasNfe = new HashSet<DuplicatasNfe>();
            DuplicatasRecebimento = new HashSet<DuplicatasRecebimento>();
            EntradaSaida = new HashSet<EntradaSaida>();
            ItensCupomFiscal = new HashSet<ItensCupomFiscal>();
            ItensDav = new HashSet<ItensDav>();
            ItensEntradaSaida = new HashSet<ItensEntradaSaida>();
            ItensNfe = new HashSet<ItensNfe>();
            ItensPreVenda = new HashSet<ItensPreVenda>();
            ItensTransferencia = new HashSet<ItensTransferencia>();
            MaloteMovimentos = new HashSet<MaloteMovimentos>();
            Nfe = new HashSet<Nfe>();
            Nfeimportadas = new HashSet<Nfeimportadas>();
            OrdemServico = new HashSet<OrdemServico>();
            OrdemServicoGenerica = new HashSet<OrdemServicoGenerica>();
            Pessoa = new HashSet<Pessoa>();
            PreVendas = new HashSet<PreVendas>();
            Produtos = new HashSet<Produtos>();
            ProdutosOrdemServico = new HashSet<ProdutosOrdemServico>();
            ProdutosOrdemServicoGenerica = new HashSet<ProdutosOrdemServicoGenerica>();
            ServicosOrdemServico = new HashSet<ServicosOrdemServico>();
            ServicosOrdemServicoGenerica = new HashSet<ServicosOrdemServicoGenerica>();
            SolucoesOrdemServico = new HashSet<SolucoesOrdemServico>();
            SolucoesOrdemServicoGenerica = new HashSet<SolucoesOrdemServicoGenerica>();
            Transferencias = new HashSet<Transferencias>();
        }

        /// <summary>
        /// IdDevices matches Id{Entity}, so it becomes the key when none is set, and foreign keys
        /// named IdDevices in other classes point at it.
        /// </summary>
        public int IdDevices { get; set; }
        public string NomeMaquina { get; set; }
        public string Os { get; set; }
        public DateTime? DataCriacao { get; set; }
        public DateTime? DataUltimoAcesso { get; set; }
        public string HdInfo { get; set; }
        public string CpuInfo { get; set; }
        public string UsuarioLogadoSo { get; set; }
        public string VersaoTesteDll { get; set; }

        /// <summary>
        /// When left to the naming rules, Dav's foreign key IdDevices is exactly Id{Devices}, so
        /// the inverse of Dav.IdDevicesNavigation is this property, named after Dav. The same
        /// applies to Devolucoes, DevolucoesProdutos, DuplicatasNfe and DuplicatasRecebimento
        /// below, whose key is also IdDevices.
        /// </summary>
        public virtual ICollection<CupomFiscalVenda> CupomFiscalVenda { get; set; }
        public virtual ICollection<Dav> Dav { get; set; }
        public virtual ICollection<Devolucoes> Devolucoes { get; set; }
        public virtual ICollection<DevolucoesProdutos> DevolucoesProdutos { get; set; }
        public virtual ICollection<DuplicatasNfe> DuplicatasNfe { get; set; }
        public virtual ICollection<DuplicatasRecebimento> DuplicatasRecebimento { get; set; }
        public virtual ICollection<EntradaSaida> EntradaSaida { get; set; }
        public virtual ICollection<ItensCupomFiscal> ItensCupomFiscal { get; set; }
        public virtual ICollection<ItensDav> ItensDav { get; set; }
        public virtual ICollection<ItensEntradaSaida> ItensEntradaSaida { get; set; }
        public virtual ICollection<ItensNfe> ItensNfe { get; set; }
        public virtual ICollection<ItensPreVenda> ItensPreVenda { get; set; }
        public virtual ICollection<ItensTransferencia> ItensTransferencia { get; set; }
        public virtual ICollection<MaloteMovimentos> MaloteMovimentos { get; set; }
        public virtual ICollection<Nfe> Nfe { get; set; }
        public virtual ICollection<Nfeimportadas> Nfeimportadas { get; set; }
        public virtual ICollection<OrdemServico> OrdemServico { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenerica { get; set; }
        /// <summary>
        /// A Pessoa reference keyed IdDevices would pair with this collection in the same way,
        /// because the rule looks up a property of Devices named after the referring class.
        /// </summary>
        public virtual ICollection<Pessoa> Pessoa { get; set; }
        public virtual ICollection<PreVendas> PreVendas { get; set; }
        public virtual ICollection<Produtos> Produtos { get; set; }
        public virtual ICollection<ProdutosOrdemServico> ProdutosOrdemServico { get; set; }
        public virtual ICollection<ProdutosOrdemServicoGenerica> ProdutosOrdemServicoGenerica { get; set; }
        public virtual ICollection<ServicosOrdemServico> ServicosOrdemServico { get; set; }
        public virtual ICollection<ServicosOrdemServicoGenerica> ServicosOrdemServicoGenerica { get; set; }
        public virtual ICollection<SolucoesOrdemServico> SolucoesOrdemServico { get; set; }
        public virtual ICollection<SolucoesOrdemServicoGenerica> SolucoesOrdemServicoGenerica { get; set; }
        public virtual ICollection<Transferencias> Transferencias { get; set; }
        public string Model { get; set; }
        public string Platform { get; set; }
        public string Version { get; set; }
    }
}
