/*
 * Employee record keyed by IdFuncionarios, with a navigation to Pessoa and optional links to
 * Setores, Empresas and an AspnetUsers through the nullable UserId Guid. The constructor fills ten
 * collections of referencing records with empty HashSets. PessoaIdfuncionarioNavigation is not
 * among them, so it stays null on a new instance until it is assigned.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Funcionarios
    {
        public Funcionarios()
        {
            ClienteExcursao = new HashSet<ClienteExcursao>();
            Contas = new HashSet<Contas>();
            ContasPagar = new HashSet<ContasPagar>();
            // CupomFiscalVenda appears in two collections, one per role (IdOperador and
            // IdVendedor). One employee's records therefore split into two separate sets, and a
            // record where the same employee fills both roles shows up in both.
            CupomFiscalVendaIdOperadorNavigation = new HashSet<CupomFiscalVenda>();
            CupomFiscalVendaIdVendedorNavigation = new HashSet<CupomFiscalVenda>();
            Dav = new HashSet<Dav>();
            MaloteCuponsFiscais = new HashSet<MaloteCuponsFiscais>();
            OrdemServico = new HashSet<OrdemServico>();
            OrdemServicoGenerica = new HashSet<OrdemServicoGenerica>();
            PreVendas = new HashSet<PreVendas>();
        }

        public int IdFuncionarios { get; set; }
        /// <summary>
        /// UserId is a Guid? matched by the User navigation, and null leaves the employee with no
        /// AspnetUsers link.
        /// </summary>
        public Guid? UserId { get; set; }
        public int? IdSetores { get; set; }
        public int? IdEmpresas { get; set; }
        public bool Vendedor { get; set; }
        /// <summary>
        /// Comissao is a nullable decimal kept independent of the Vendedor flag.
        /// </summary>
        public decimal? Comissao { get; set; }
        /// <summary>
        /// The admission, dismissal and exam dates are all nullable, so any of them may be unset.
        /// </summary>
        public DateTime? DataAdm { get; set; }
        public DateTime? DataDem { get; set; }
        public DateTime? DataExameAdm { get; set; }
        public DateTime? DataExameDem { get; set; }
        public string ObsExameAdm { get; set; }
        public string ObsExameDem { get; set; }
        public DateTime? DataUltUpdate { get; set; }
        public bool ContabilizarComoFuncionario { get; set; }

        public virtual ICollection<ClienteExcursao> ClienteExcursao { get; set; }
        public virtual ICollection<Contas> Contas { get; set; }
        public virtual ICollection<ContasPagar> ContasPagar { get; set; }
        public virtual ICollection<CupomFiscalVenda> CupomFiscalVendaIdOperadorNavigation { get; set; }
        public virtual ICollection<CupomFiscalVenda> CupomFiscalVendaIdVendedorNavigation { get; set; }
        public virtual ICollection<Dav> Dav { get; set; }
        public virtual ICollection<MaloteCuponsFiscais> MaloteCuponsFiscais { get; set; }
        public virtual ICollection<OrdemServico> OrdemServico { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenerica { get; set; }
        public virtual ICollection<PreVendas> PreVendas { get; set; }
        public virtual Empresas IdEmpresasNavigation { get; set; }
        public virtual Pessoa IdFuncionariosNavigation { get; set; }
        public virtual Setores IdSetoresNavigation { get; set; }
        public virtual AspnetUsers User { get; set; }
        public string RazaoSocial { get; set; }
        /// <summary>
        /// Not created in the constructor, so code that adds to it on a new instance must create
        /// the collection first.
        /// </summary>
        public virtual ICollection<Pessoa> PessoaIdfuncionarioNavigation { get; set; }
    }
}
