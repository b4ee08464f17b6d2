/*
 * Models a person record that many other entities point to in different roles. It holds scalar
 * columns, single references to one related object, and collections of related objects. The
 * constructor fills most of the collections with empty HashSet instances, so a new Pessoa can take
 * related items without null checks. Single references stay null until they are assigned. Several
 * collections share an element type and differ only by the role in their names. Other Pessoa rows
 * are reached through the self keys IdVendedor and IdResponsavel.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Pessoa
    {
        /// <summary>
        /// Each collection assigned below starts empty. A HashSet keeps a single entry when the
        /// same instance is added twice. InverseIdResponsavelNavigation and
        /// InverseIdVendedorNavigation are not assigned here, so on a new instance they are null
        /// and must be set before anything is added to them.
        /// </summary>
        public Pessoa()
        {
            Animais = new HashSet<Animais>();
            // The three AvaliacoesFisicas sets hold the same element type and are told apart only
            // by the role named in the property. To gather every evaluation linked to a person,
            // code must read all three sets.
            AvaliacoesFisicasIdCordenadorNavigation = new HashSet<AvaliacoesFisicas>();
            AvaliacoesFisicasIdPessoaNavigation = new HashSet<AvaliacoesFisicas>();
            AvaliacoesFisicasIdProfessorNavigation = new HashSet<AvaliacoesFisicas>();
            Cedentes = new HashSet<Cedentes>();
            CertificadosDigitais = new HashSet<CertificadosDigitais>();
            ClienteExcursao = new HashSet<ClienteExcursao>();
            Contas = new HashSet<Contas>();
            CreditosPessoa = new HashSet<CreditosPessoa>();
            // The three CupomFiscalVenda sets follow the same pattern, one set per role key on the
            // related row. A single sale can appear in more than one of them for the same person.
            CupomFiscalVendaIdClientesNavigation = new HashSet<CupomFiscalVenda>();
            CupomFiscalVendaIdParceiroNavigation = new HashSet<CupomFiscalVenda>();
            CupomFiscalVendaIdPessoaCancelouNavigation = new HashSet<CupomFiscalVenda>();
            CuponsDescontos = new HashSet<CuponsDescontos>();
            DavIdClientesNavigation = new HashSet<Dav>();
            DavIdParceiroNavigation = new HashSet<Dav>();
            DespesasFuncionarios = new HashSet<DespesasFuncionarios>();
            DespesasVeiculos = new HashSet<DespesasVeiculos>();
            DevolucoesIdClienteNavigation = new HashSet<Devolucoes>();
            DevolucoesIdFuncionarioNavigation = new HashSet<Devolucoes>();
            DevolucoesIdOperadorNavigation = new HashSet<Devolucoes>();
            DuplicatasRecebimento = new HashSet<DuplicatasRecebimento>();
            Enderecos = new HashSet<Enderecos>();
            // Four EntradaSaida sets, one for each role that the related row can point at this
            // person in.
            EntradaSaidaIdEntidadeNavigation = new HashSet<EntradaSaida>();
            EntradaSaidaIdFuncionarioNavigation = new HashSet<EntradaSaida>();
            EntradaSaidaIdOperadorNavigation = new HashSet<EntradaSaida>();
            EntradaSaidaIdTransportadoraNavigation = new HashSet<EntradaSaida>();
            FichasTreinoIdCordenadorNavigation = new HashSet<FichasTreino>();
            FichasTreinoIdPessoaNavigation = new HashSet<FichasTreino>();
            FichasTreinoIdProfessorNavigation = new HashSet<FichasTreino>();
            FrequenciaPessoa = new HashSet<FrequenciaPessoa>();
            ImagensOs = new HashSet<ImagensOs>();
            InsumosPessoa = new HashSet<InsumosPessoa>();
            ItensDespesasFuncionarios = new HashSet<ItensDespesasFuncionarios>();
            LivroVisitas = new HashSet<LivroVisitas>();
            // LogAtividadesId1Navigation, LogAtividadesId2Navigation and
            // LogAtividadesIdPessoaNavigation are three separate sets of the same type, each
            // filled through a different key.
            LogAtividadesId1Navigation = new HashSet<LogAtividades>();
            LogAtividadesId2Navigation = new HashSet<LogAtividades>();
            LogAtividadesIdPessoaNavigation = new HashSet<LogAtividades>();
            LogErrosAlertas = new HashSet<LogErrosAlertas>();
            MaloteMovimentos = new HashSet<MaloteMovimentos>();
            MovimentoContaPessoa = new HashSet<MovimentoContaPessoa>();
            // There are four Nfe sets, one per role on the related row. A person who appears in
            // two roles of the same Nfe is listed in both sets.
            NfeIdOperadorNavigation = new HashSet<Nfe>();
            NfeIdPessoaDestinatarioNavigation = new HashSet<Nfe>();
            NfeIdPessoaEmitenteNavigation = new HashSet<Nfe>();
            NfeIdPessoaTransportadoraNavigation = new HashSet<Nfe>();
            // OrdemServico and OrdemServicoGenerica each get three role sets with matching names.
            // The two families are kept apart, so code that handles both kinds of order must read
            // both.
            OrdemServicoIdAnalistaInicialNavigation = new HashSet<OrdemServico>();
            OrdemServicoIdDestinatarioNavigation = new HashSet<OrdemServico>();
            OrdemServicoIdPessoaRecebeuNavigation = new HashSet<OrdemServico>();
            OrdemServicoGenericaIdAnalistaInicialNavigation = new HashSet<OrdemServicoGenerica>();
            OrdemServicoGenericaIdDestinatarioNavigation = new HashSet<OrdemServicoGenerica>();
            OrdemServicoGenericaIdPessoaRecebeuNavigation = new HashSet<OrdemServicoGenerica>();
            PagamentoComissoes = new HashSet<PagamentoComissoes>();
            PagamentoExcursao = new HashSet<PagamentoExcursao>();
            PessoaConta = new HashSet<PessoaConta>();
            PessoaHistMudanca = new HashSet<PessoaHistMudanca>();
            PessoaImagens = new HashSet<PessoaImagens>();
            PessoaPerfil = new HashSet<PessoaPerfil>();
            PessoaPermissoes = new HashSet<PessoaPermissoes>();
            PessoaProdutos = new HashSet<PessoaProdutos>();
            PessoasOrdemServico = new HashSet<PessoasOrdemServico>();
            PessoasOrdemServicoGenerica = new HashSet<PessoasOrdemServicoGenerica>();
            PessoasTurmas = new HashSet<PessoasTurmas>();
            PreVendasIdClientesNavigation = new HashSet<PreVendas>();
            PreVendasIdParceiroNavigation = new HashSet<PreVendas>();
            Produtos = new HashSet<Produtos>();
            ProdutosReservados = new HashSet<ProdutosReservados>();
            // Four Rps sets, one per role key, in the same way as the Nfe sets above.
            RpsIdOperadorNavigation = new HashSet<Rps>();
            RpsIdPessoaDestinatarioNavigation = new HashSet<Rps>();
            RpsIdPessoaEmitenteNavigation = new HashSet<Rps>();
            RpsIdPessoaIntermediariaNavigation = new HashSet<Rps>();
            SolucoesOrdemServico = new HashSet<SolucoesOrdemServico>();
            SolucoesOrdemServicoGenerica = new HashSet<SolucoesOrdemServicoGenerica>();
            Turmas = new HashSet<Turmas>();
        }

        /// <summary>
        /// IdPessoa is the key of this record. The IdPessoa properties of the related entities hold
        /// this value.
        /// </summary>
        public int IdPessoa { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// DataCadastro is a non-nullable DateTime. A Pessoa created with new and never assigned
        /// therefore carries DateTime.MinValue, not null.
        /// </summary>
        public DateTime DataCadastro { get; set; }
        /// <summary>
        /// IdSituacao is a non-nullable int that pairs with IdSituacaoNavigation. It is 0 on a new
        /// instance until it is set.
        /// </summary>
        public int IdSituacao { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// InscricaoEstadual is held as long?, so null means no number is recorded, and leading
        /// zeros of the number are not kept.
        /// </summary>
        public long? InscricaoEstadual { get; set; }
        public string Logradouro { get; set; }
        public string Complemento { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        /// <summary>
        /// CodigoUf, CodigoMunicipio and CodigoPais are string keys, read through
        /// CodigoUfNavigation, CodigoMunicipioNavigation and CodigoPaisNavigation further down.
        /// </summary>
        public string CodigoUf { get; set; }
        public string CodigoMunicipio { get; set; }
        public string Telefone { get; set; }
        public string Telefone2 { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// As a bool?, IsentaContribuicao has three states, and null is not the same as false.
        /// </summary>
        public bool? IsentaContribuicao { get; set; }
        public string Cep { get; set; }
        public string PontoReferencia { get; set; }
        public string Celular { get; set; }
        public string Messenger { get; set; }
        public string Facebook { get; set; }
        public string CodigoPais { get; set; }
        /// <summary>
        /// CodigoRegimeTributario is nullable and pairs with CodigoRegimeTributarioNavigation, so a
        /// person can have no tax regime set.
        /// </summary>
        public int? CodigoRegimeTributario { get; set; }
        public string CnaeFiscal { get; set; }
        public bool RecebeMerchan { get; set; }
        /// <summary>
        /// LimiteCredito is a non-nullable decimal that starts at 0. This class does no check
        /// against it.
        /// </summary>
        public decimal LimiteCredito { get; set; }
        /// <summary>
        /// DiaVencimento takes any int value. This class does not limit it to the days of a month,
        /// so values such as 0 or 40 are kept as given.
        /// </summary>
        public int? DiaVencimento { get; set; }
        public DateTime? DataUltUpdate { get; set; }
        public string CodigoProdutoPadrao { get; set; }
        public string ObsMotivo { get; set; }
        public string Filiacao { get; set; }
        public decimal AcreDescAutomatico { get; set; }
        public bool TipoAcreDesc { get; set; }
        /// <summary>
        /// CodProd1 to CodProd6 and ValorProd1 to ValorProd6 form six fixed code and value slots. A
        /// code can be set while its value stays null. A seventh pair needs new properties, because
        /// this is not a collection.
        /// </summary>
        public string CodProd1 { get; set; }
        public decimal? ValorProd1 { get; set; }
        public string CodProd2 { get; set; }
        public decimal? ValorProd2 { get; set; }
        public string CodProd3 { get; set; }
        public decimal? ValorProd3 { get; set; }
        public string CodProd4 { get; set; }
        public decimal? ValorProd4 { get; set; }
        public string CodProd5 { get; set; }
        public decimal? ValorProd5 { get; set; }
        public string CodProd6 { get; set; }
        public decimal? ValorProd6 { get; set; }
        public string Operador { get; set; }
        public string Apelido { get; set; }
        public bool CreditarPessoa { get; set; }
        public string IdEstrangeiro { get; set; }
        public string Iest { get; set; }
        public bool Importada { get; set; }
        /// <summary>
        /// Func, Forn, Transp and Cont are plain flags. Setting one of them neither creates nor
        /// clears the Funcionarios, Fornecedores, Transportadoras or Contador reference.
        /// </summary>
        public bool Func { get; set; }
        public bool Forn { get; set; }
        public bool Transp { get; set; }
        public bool Cont { get; set; }
        public string WhatsMessenger { get; set; }
        public bool EmpEmit { get; set; }
        /// <summary>
        /// IdVendedor and IdResponsavel hold keys of other Pessoa rows, read through
        /// IdVendedorNavigation and IdResponsavelNavigation. Both are nullable, so a person can
        /// have neither.
        /// </summary>
        public int? IdVendedor { get; set; }
        public int? IdResponsavel { get; set; }
        public int? IdGruposPessoa { get; set; }
        public int? IdPlanosPessoa { get; set; }
        /// <summary>
        /// IdFichasTreino selects a single FichasTreino through IdFichasTreinoNavigation. This link
        /// is separate from the three FichasTreino collections filled in the constructor.
        /// </summary>
        public int? IdFichasTreino { get; set; }
        public bool BloquearAcesso { get; set; }
        public string Enfermidade { get; set; }
        public string Medicacao { get; set; }
        public string Alergia { get; set; }
        public string EmergenciaLevarPara { get; set; }
        public string PlanoSaude { get; set; }
        public string PaiFoneRes { get; set; }
        public string MaeFoneRes { get; set; }
        public string ResponsavelFoneRes { get; set; }
        public string PaiFoneCom { get; set; }
        public string MaeFoneCom { get; set; }
        public string ResponsavelFoneCom { get; set; }
        public string PaiEmail { get; set; }
        public string MaeEmail { get; set; }
        public string ResponsavelEmail { get; set; }
        /// <summary>
        /// Digital1 to Digital5 are five fixed string slots. Storing a sixth value needs a new
        /// property.
        /// </summary>
        public string Digital1 { get; set; }
        public string Digital2 { get; set; }
        public string Digital3 { get; set; }
        public string Digital4 { get; set; }
        public string Digital5 { get; set; }
        public string SenhaAcesso { get; set; }
        public string CartaoAcesso { get; set; }
        public string UsuarioAcesso { get; set; }
        /// <summary>
        /// IdTipoIe and IdDevices are nullable keys that pair with IdTipoIeNavigation and
        /// IdDevicesNavigation, so either link can be absent.
        /// </summary>
        public int? IdTipoIe { get; set; }
        public DateTime? DataTolerancia { get; set; }
        public int? IdDevices { get; set; }
        public DateTime? DataUltCompra { get; set; }
        public bool PessoaRma { get; set; }
        public bool Sinaliza { get; set; }
        /// <summary>
        /// ValorUltSinaliza is a non-nullable decimal, so it holds 0 by default whatever Sinaliza
        /// is set to.
        /// </summary>
        public decimal ValorUltSinaliza { get; set; }
        public bool ExFunc { get; set; }
        public bool Adm { get; set; }
        public bool QuerReceberSms { get; set; }
        public bool EnviarSms { get; set; }
        public bool App { get; set; }
        public bool NaoExibirNasBuscas { get; set; }

        /// <summary>
        /// The navigation properties are virtual, so a derived type can override them. They are
        /// declared as ICollection, so any collection type can replace the HashSet set by the
        /// constructor.
        /// </summary>
        public virtual ICollection<Animais> Animais { get; set; }
        public virtual ICollection<AvaliacoesFisicas> AvaliacoesFisicasIdCordenadorNavigation { get; set; }
        public virtual ICollection<AvaliacoesFisicas> AvaliacoesFisicasIdPessoaNavigation { get; set; }
        public virtual ICollection<AvaliacoesFisicas> AvaliacoesFisicasIdProfessorNavigation { get; set; }
        public virtual ICollection<Cedentes> Cedentes { get; set; }
        public virtual ICollection<CertificadosDigitais> CertificadosDigitais { get; set; }
        public virtual ICollection<ClienteExcursao> ClienteExcursao { get; set; }
        /// <summary>
        /// Clientes, Contador, Empresas, Fornecedores, Funcionarios, PessoaFisica, PessoaJuridica
        /// and Transportadoras are single references. The constructor does not create them, so each
        /// one is null on a new instance.
        /// </summary>
        public virtual Clientes Clientes { get; set; }
        public virtual Contador Contador { get; set; }
        public virtual ICollection<Contas> Contas { get; set; }
        public virtual ICollection<CreditosPessoa> CreditosPessoa { get; set; }
        public virtual ICollection<CupomFiscalVenda> CupomFiscalVendaIdClientesNavigation { get; set; }
        public virtual ICollection<CupomFiscalVenda> CupomFiscalVendaIdParceiroNavigation { get; set; }
        public virtual ICollection<CupomFiscalVenda> CupomFiscalVendaIdPessoaCancelouNavigation { get; set; }
        public virtual ICollection<CuponsDescontos> CuponsDescontos { get; set; }
        public virtual ICollection<Dav> DavIdClientesNavigation { get; set; }
        public virtual ICollection<Dav> DavIdParceiroNavigation { get; set; }
        public virtual ICollection<DespesasFuncionarios> DespesasFuncionarios { get; set; }
        public virtual ICollection<DespesasVeiculos> DespesasVeiculos { get; set; }
        public virtual ICollection<Devolucoes> DevolucoesIdClienteNavigation { get; set; }
        public virtual ICollection<Devolucoes> DevolucoesIdFuncionarioNavigation { get; set; }
        public virtual ICollection<Devolucoes> DevolucoesIdOperadorNavigation { get; set; }
        public virtual ICollection<DuplicatasRecebimento> DuplicatasRecebimento { get; set; }
        public virtual Empresas Empresas { get; set; }
        public virtual ICollection<Enderecos> Enderecos { get; set; }
        public virtual ICollection<EntradaSaida> EntradaSaidaIdEntidadeNavigation { get; set; }
        public virtual ICollection<EntradaSaida> EntradaSaidaIdFuncionarioNavigation { get; set; }
        public virtual ICollection<EntradaSaida> EntradaSaidaIdOperadorNavigation { get; set; }
        public virtual ICollection<EntradaSaida> EntradaSaidaIdTransportadoraNavigation { get; set; }
        public virtual ICollection<FichasTreino> FichasTreinoIdCordenadorNavigation { get; set; }
        public virtual ICollection<FichasTreino> FichasTreinoIdPessoaNavigation { get; set; }
        public virtual ICollection<FichasTreino> FichasTreinoIdProfessorNavigation { get; set; }
        public virtual Fornecedores Fornecedores { get; set; }
        public virtual ICollection<FrequenciaPessoa> FrequenciaPessoa { get; set; }
        public virtual Funcionarios Funcionarios { get; set; }
        public virtual ICollection<ImagensOs> ImagensOs { get; set; }
        public virtual ICollection<InsumosPessoa> InsumosPessoa { get; set; }
        public virtual ICollection<ItensDespesasFuncionarios> ItensDespesasFuncionarios { get; set; }
        public virtual ICollection<LivroVisitas> LivroVisitas { get; set; }
        public virtual ICollection<LogAtividades> LogAtividadesId1Navigation { get; set; }
        public virtual ICollection<LogAtividades> LogAtividadesId2Navigation { get; set; }
        public virtual ICollection<LogAtividades> LogAtividadesIdPessoaNavigation { get; set; }
        public virtual ICollection<LogErrosAlertas> LogErrosAlertas { get; set; }
        public virtual ICollection<MaloteMovimentos> MaloteMovimentos { get; set; }
        public virtual ICollection<MovimentoContaPessoa> MovimentoContaPessoa { get; set; }
        public virtual ICollection<Nfe> NfeIdOperadorNavigation { get; set; }
        public virtual ICollection<Nfe> NfeIdPessoaDestinatarioNavigation { get; set; }
        public virtual ICollection<Nfe> NfeIdPessoaEmitenteNavigation { get; set; }
        public virtual ICollection<Nfe> NfeIdPessoaTransportadoraNavigation { get; set; }
        public virtual ICollection<OrdemServico> OrdemServicoIdAnalistaInicialNavigation { get; set; }
        public virtual ICollection<OrdemServico> OrdemServicoIdDestinatarioNavigation { get; set; }
        public virtual ICollection<OrdemServico> OrdemServicoIdPessoaRecebeuNavigation { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenericaIdAnalistaInicialNavigation { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenericaIdDestinatarioNavigation { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenericaIdPessoaRecebeuNavigation { get; set; }
        public virtual ICollection<PagamentoComissoes> PagamentoComissoes { get; set; }
        public virtual ICollection<PagamentoExcursao> PagamentoExcursao { get; set; }
        public virtual ICollection<PessoaConta> PessoaConta { get; set; }
        /// <summary>
        /// The key IdPessoaFisica of PessoaFisica, together with IdPessoaFisicaNavigation, leads
        /// back here, so that key also serves as the Pessoa reference. PessoaJuridica follows the
        /// same pattern. Nothing in this class stops both from being set on one person.
        /// </summary>
        public virtual PessoaFisica PessoaFisica { get; set; }
        public virtual ICollection<PessoaHistMudanca> PessoaHistMudanca { get; set; }
        public virtual ICollection<PessoaImagens> PessoaImagens { get; set; }
        public virtual PessoaJuridica PessoaJuridica { get; set; }
        public virtual ICollection<PessoaPerfil> PessoaPerfil { get; set; }
        public virtual ICollection<PessoaPermissoes> PessoaPermissoes { get; set; }
        public virtual ICollection<PessoaProdutos> PessoaProdutos { get; set; }
        public virtual ICollection<PessoasOrdemServico> PessoasOrdemServico { get; set; }
        public virtual ICollection<PessoasOrdemServicoGenerica> PessoasOrdemServicoGenerica { get; set; }
        public virtual ICollection<PessoasTurmas> PessoasTurmas { get; set; }
        public virtual ICollection<PreVendas> PreVendasIdClientesNavigation { get; set; }
        public virtual ICollection<PreVendas> PreVendasIdParceiroNavigation { get; set; }
        public virtual ICollection<Produtos> Produtos { get; set; }
        public virtual ICollection<ProdutosReservados> ProdutosReservados { get; set; }
        public virtual ICollection<Rps> RpsIdOperadorNavigation { get; set; }
        public virtual ICollection<Rps> RpsIdPessoaDestinatarioNavigation { get; set; }
        public virtual ICollection<Rps> RpsIdPessoaEmitenteNavigation { get; set; }
        public virtual ICollection<Rps> RpsIdPessoaIntermediariaNavigation { get; set; }
        public virtual ICollection<SolucoesOrdemServico> SolucoesOrdemServico { get; set; }
        public virtual ICollection<SolucoesOrdemServicoGenerica> SolucoesOrdemServicoGenerica { get; set; }
        public virtual Transportadoras Transportadoras { get; set; }
        public virtual ICollection<Turmas> Turmas { get; set; }
        /// <summary>
        /// These four navigations resolve the string and int codes CodigoMunicipio, CodigoPais,
        /// CodigoRegimeTributario and CodigoUf that are declared above.
        /// </summary>
        public virtual Municipios CodigoMunicipioNavigation { get; set; }
        public virtual Paises CodigoPaisNavigation { get; set; }
        public virtual RegimeTributario CodigoRegimeTributarioNavigation { get; set; }
        public virtual Uf CodigoUfNavigation { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual FichasTreino IdFichasTreinoNavigation { get; set; }
        public virtual GruposPessoa IdGruposPessoaNavigation { get; set; }
        /// <summary>
        /// IdPessoaNavigation and InverseIdPessoaNavigation are both single Pessoa references, so
        /// this self link on the key is one-to-one in each direction.
        /// </summary>
        public virtual Pessoa IdPessoaNavigation { get; set; }
        public virtual Pessoa InverseIdPessoaNavigation { get; set; }
        public virtual PlanosPessoa IdPlanosPessoaNavigation { get; set; }
        public virtual Pessoa IdResponsavelNavigation { get; set; }
        /// <summary>
        /// InverseIdResponsavelNavigation is the collection side of IdResponsavelNavigation.
        /// InverseIdVendedorNavigation plays the same part for IdVendedorNavigation, so one Pessoa
        /// can be the responsible person or seller of many others.
        /// </summary>
        public virtual ICollection<Pessoa> InverseIdResponsavelNavigation { get; set; }
        public virtual Situacao IdSituacaoNavigation { get; set; }
        public virtual TipoIe IdTipoIeNavigation { get; set; }
        public virtual Pessoa IdVendedorNavigation { get; set; }
        public virtual ICollection<Pessoa> InverseIdVendedorNavigation { get; set; }
        public string CartaoBonus { get; set; }
        public string ChaveMaquina { get; set; }
        /// <summary>
        /// Idfuncionario reaches a Funcionarios row through IdfuncionarioNavigation, separately
        /// from the Funcionarios reference above. Idperfil reaches a single Perfil, separately from
        /// the PessoaPerfil link rows.
        /// </summary>
        public int? Idfuncionario { get; set; }
        public int? Idperfil { get; set; }
        public virtual Funcionarios IdfuncionarioNavigation { get; set; }
        public virtual Perfil IdperfilNavigation { get; set; }
    }
}
