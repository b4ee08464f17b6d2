/*
 * Plain data holder for an Ecf record. Scalar properties carry its identity, text settings,
 * optional date and counter, and a set of boolean switches. Seventeen virtual collection
 * properties hold the dependent records that refer to it. The class has no logic of its own, and
 * any meaning given to these values is decided by the code that reads or fills them.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Ecf
    {
        /// <summary>
        /// Starts every navigation collection as an empty HashSet, so a new instance can take
        /// related records with Add without a null check. HashSet uses the element type's Equals,
        /// which is reference equality for a class without an override. Adding the same object
        /// twice keeps one entry, while two distinct objects holding the same key both stay. The
        /// setters are public, so a caller can still replace a set with null.
        /// </summary>
        public Ecf()
        {
            CupomFiscalVenda = new HashSet<CupomFiscalVenda>();
            Dav = new HashSet<Dav>();
            DespesasVeiculos = new HashSet<DespesasVeiculos>();
            Devolucoes = new HashSet<Devolucoes>();
            DocumentosEmitidosEcf = new HashSet<DocumentosEmitidosEcf>();
            MaloteCuponsFiscais = new HashSet<MaloteCuponsFiscais>();
            MaloteMovimentos = new HashSet<MaloteMovimentos>();
            MaloteValoresInformados = new HashSet<MaloteValoresInformados>();
            OrdemServico = new HashSet<OrdemServico>();
            OrdemServicoGenerica = new HashSet<OrdemServicoGenerica>();
            PagamentoOrdemServico = new HashSet<PagamentoOrdemServico>();
            PagamentoOrdemServicoGenerica = new HashSet<PagamentoOrdemServicoGenerica>();
            PontoVenda = new HashSet<PontoVenda>();
            PreVendas = new HashSet<PreVendas>();
            RelacaoReducoesZ = new HashSet<RelacaoReducoesZ>();
            Sitef = new HashSet<Sitef>();
            Tefdial = new HashSet<Tefdial>();
        }

        public int IdEcf { get; set; }
        public string NumeroFabricacao { get; set; }
        public string MfAdicional { get; set; }
        public string TipoEcf { get; set; }
        public string MarcaEcf { get; set; }
        public string ModeloEcf { get; set; }
        public string VersaoSb { get; set; }
        /// <summary>
        /// DataInstalacaoSb and NumeroSequencialEcf are nullable, so a record can exist without
        /// them, and readers must handle null rather than assume a default.
        /// </summary>
        public DateTime? DataInstalacaoSb { get; set; }
        public int? NumeroSequencialEcf { get; set; }
        public string GrandeTotalCriptografado { get; set; }
        public string NumeroFabricacaoCriptografado { get; set; }
        /// <summary>
        /// IdMarcaEcf and IdMarcaEcfpadrao are non-nullable ints, so each holds 0 on a new instance
        /// until a value is assigned.
        /// </summary>
        public int IdMarcaEcf { get; set; }
        public bool UsaFundoTroco { get; set; }
        public int IdMarcaEcfpadrao { get; set; }
        public bool ImprimeVendedor { get; set; }
        public bool ImprimeOperador { get; set; }
        public bool NaoImprimeSangriaSuprimento { get; set; }
        public bool VerificaSituacaoZ { get; set; }
        public bool AcionaGavetaConcluirCaixa { get; set; }
        public bool AcionaGavetaSangriaSuprimento { get; set; }
        public string CnpjShSat { get; set; }
        public string AssinaturaEmpShSat { get; set; }
        public string NumeroSerieSat { get; set; }
        public string NumeroCaixaSat { get; set; }

        public virtual ICollection<CupomFiscalVenda> CupomFiscalVenda { get; set; }
        public virtual ICollection<Dav> Dav { get; set; }
        public virtual ICollection<DespesasVeiculos> DespesasVeiculos { get; set; }
        public virtual ICollection<Devolucoes> Devolucoes { get; set; }
        public virtual ICollection<DocumentosEmitidosEcf> DocumentosEmitidosEcf { get; set; }
        public virtual ICollection<MaloteCuponsFiscais> MaloteCuponsFiscais { get; set; }
        public virtual ICollection<MaloteMovimentos> MaloteMovimentos { get; set; }
        public virtual ICollection<MaloteValoresInformados> MaloteValoresInformados { get; set; }
        public virtual ICollection<OrdemServico> OrdemServico { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenerica { get; set; }
        public virtual ICollection<PagamentoOrdemServico> PagamentoOrdemServico { get; set; }
        public virtual ICollection<PagamentoOrdemServicoGenerica> PagamentoOrdemServicoGenerica { get; set; }
        public virtual ICollection<PontoVenda> PontoVenda { get; set; }
        public virtual ICollection<PreVendas> PreVendas { get; set; }
        public virtual ICollection<RelacaoReducoesZ> RelacaoReducoesZ { get; set; }
        public virtual ICollection<Sitef> Sitef { get; set; }
        public virtual ICollection<Tefdial> Tefdial { get; set; }
    }
}
