/*
 * Completes the EF Core context: it chooses the database provider when the context was built
 * without options, exposes one DbSet per table, and sets up keys and relationships that are not
 * already configured by reading the property names of the entity classes. OnConfiguring runs when
 * a context is first used and picks SQL Server or SQLite from the static UsarSqlite flag.
 * OnModelCreatingPartial walks the entity types once. It gives each unkeyed type the key
 * Id{Entity}, turns each reference ending in Navigation into a relationship on its matching
 * foreign-key property, and only after all of that applies the SQLite adaptation.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using QuateRel.Lib;

namespace QuateRel.Models
{
    public partial class DadosContext : DbContext
    {
        /// <summary>
        /// True when the SQLite stand-in takes the place of SQL Server (setting Database:Provider).
        /// </summary>
        public static bool UsarSqlite { get; set; }

        /// <summary>
        /// With no options passed in, the provider and connection come entirely from OnConfiguring
        /// below.
        /// </summary>
        public DadosContext()
        {
        }

        /// <summary>
        /// Options given here, for example by DI, already name a provider, so OnConfiguring sees
        /// IsConfigured and adds nothing.
        /// </summary>
        public DadosContext(DbContextOptions<DadosContext> options) : base(options)
        {
        }

        /// <summary>
        /// A context made outside DI (ContextUtil.GetContext) reads the same connection string as
        /// the one that DI hands to the controllers.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Returning here keeps a context that was built with options on the provider those
            // options carry. Configuring a second provider on the same builder would make EF Core
            // fail when it builds its internal services.
            if (optionsBuilder.IsConfigured)
                return;
            // UsarSqlite is static and read at configuration time, so it has to be set before
            // contexts are created. Every context in the process that was made without options
            // follows its current value.
            if (UsarSqlite)
                SqliteStandIn.Configure(optionsBuilder, ObjMem.DefaultConnection);
            else
                optionsBuilder.UseSqlServer(ObjMem.DefaultConnection);
        }

        /// <summary>
        /// The map above names few relationships; the rest follow the names of the entity classes:
        /// a navigation XNavigation uses the foreign key X of its own class, and its inverse is the
        /// collection {Entity}XNavigation of the other class, Inverse{XNavigation} on a reference to
        /// its own class, or the one named after this entity.
        /// An entity that the map gives no key keys on Id{Entity}.
        /// </summary>
        private void OnModelCreatingPartial(ModelBuilder modelBuilder)
        {
            // The entity types are copied into a list first, because the loop changes the model
            // while it iterates and the list is also the set that navigation types are checked
            // against with Contains. Only types already in the model at this point are handled.
            var tipos = modelBuilder.Model.GetEntityTypes().Select(t => t.ClrType).ToList();
            // Each type is visited once, in model order, and both its own key and its outgoing
            // references are set in that one pass.
            foreach (var tipo in tipos)
            {
                // Entity(Type) returns the builder for the existing entity type. The non-generic
                // form is needed because the type is known only at run time.
                var entity = modelBuilder.Entity(tipo);
                // EF Core conventions look for keys only under the names Id and {Entity}Id, so a
                // class such as Dav, whose key column is IdDav, has no key unless one is
                // configured. In that case IdDav becomes its key here. A type that already has a
                // key, or has no public property named Id{Entity}, is left unchanged.
                if (entity.Metadata.FindPrimaryKey() == null && tipo.GetProperty("Id" + tipo.Name) != null)
                    entity.HasKey("Id" + tipo.Name);
                // Only public properties whose type is itself one of the entity types pass this
                // filter. ICollection<T> properties such as Dav.ItensDav are therefore never
                // handled here; they come into play only when a reference on the other side finds
                // them as its inverse.
                foreach (var nav in tipo.GetProperties().Where(p => p.Name.EndsWith("Navigation") && tipos.Contains(p.PropertyType)))
                {
                    // Drops the suffix to get the foreign-key name: IdClientesNavigation gives fk
                    // = IdClientes.
                    string fk = nav.Name.Substring(0, nav.Name.Length - "Navigation".Length);
                    var fkProp = tipo.GetProperty(fk);
                    // This is the navigation as the model holds it now, whether it came from
                    // explicit configuration or from EF Core conventions. It is null when neither
                    // created it.
                    var atual = entity.Metadata.FindNavigation(nav.Name);
                    // The loop skips a navigation that has no property named fk, and one that is
                    // already bound to real foreign-key columns. A navigation that conventions
                    // left on a shadow foreign key is not skipped, so it is rebound to fk below;
                    // Dav.IdClientesNavigation, for example, is rebound unless something already
                    // tied it to IdClientes.
                    if (fkProp == null || (atual != null && !atual.ForeignKey.Properties.Any(p => p.IsShadowProperty())))
                        continue;
                    // alvo is the referenced type; for Dav.IdDevicesNavigation it is Devices.
                    var alvo = nav.PropertyType;
                    // The inverse is found by three checks, and the first match wins. First, a
                    // property of alvo named {tipo}{fk}Navigation. Second, for a self-reference,
                    // Inverse{nav}. Third, a property of alvo named after tipo, allowed only if
                    // tipo has exactly one property of type alvo or fk is exactly Id{alvo}. For
                    // DevolucoesProdutos.IdDevolucoesNavigation, Devolucoes has no
                    // DevolucoesProdutosIdDevolucoesNavigation, but fk is IdDevolucoes, so
                    // Devolucoes.DevolucoesProdutos is used. For Devolucoes.IdClienteNavigation
                    // there are three Pessoa properties and fk is not IdPessoa, so only
                    // Pessoa.DevolucoesIdClienteNavigation can serve.
                    var inversa = alvo.GetProperty(tipo.Name + fk + "Navigation") ?? (alvo == tipo ? alvo.GetProperty("Inverse" + nav.Name) : null) ??
                        (tipo.GetProperties().Count(p => p.PropertyType == alvo) == 1 || fk == "Id" + alvo.Name ? alvo.GetProperty(tipo.Name) : null);
                    // An inverse whose type is tipo itself is a single reference back rather than
                    // a collection, so the pair is mapped as one-to-one.
                    if (inversa != null && inversa.PropertyType == tipo)
                    {
                        // HasForeignKey(tipo, fk) names the dependent explicitly, which a
                        // one-to-one relationship needs because either side could hold the key.
                        // Here the class that owns fk is the dependent.
                        entity.HasOne(alvo, nav.Name).WithOne(inversa.Name).HasForeignKey(tipo, fk);
                        // One-to-one pairs skip the principal-key matching below.
                        continue;
                    }
                    // Otherwise tipo is the many side. When no inverse was found, WithMany(null)
                    // maps the relationship with no collection on alvo. A non-nullable fk such as
                    // Dav.IdSituacoesItens makes the relationship required, and a nullable one
                    // such as Dav.IdEcf makes it optional.
                    var relacao = entity.HasOne(alvo, nav.Name).WithMany(inversa?.Name).HasForeignKey(fk);
                    // This is alvo's key as the model has it at this moment. If alvo comes later
                    // in the list and gets its key only from the Id{Entity} step above, chave is
                    // still null here and the matching below does not run.
                    var chave = modelBuilder.Entity(alvo).Metadata.FindPrimaryKey();
                    // Searches alvo for another property the foreign key can point at. A
                    // candidate's name must be a prefix of fk or exactly Codigo{alvo}, and its
                    // type must equal fk's type once nullability is ignored. The longest prefix
                    // wins, and a Codigo{alvo} match that is not also a prefix scores 0. For an
                    // alvo named X and a string fk IdX, a string property Id (score 2) beats a
                    // string property CodigoX (score 0).
                    var mesmoNome = alvo.GetProperties().Where(p => (fk.StartsWith(p.Name) || p.Name == "Codigo" + alvo.Name) && Nucleo(p.PropertyType) == Nucleo(fkProp.PropertyType))
                        .OrderByDescending(p => fk.StartsWith(p.Name) ? p.Name.Length : 0).FirstOrDefault();
                    // The foreign key is redirected only when alvo's key is composite or its
                    // single column differs in type from fk, and a candidate was found. An int? fk
                    // against an int key compares as int to int, so the primary key stays the
                    // principal. A string fk against an int key, with a string candidate, makes
                    // that candidate an alternate key and the principal. Count > 1 is tested
                    // first, so Properties[0] is read only for a single-column key.
                    if (chave != null && (chave.Properties.Count > 1 || Nucleo(chave.Properties[0].ClrType) != Nucleo(fkProp.PropertyType)) && mesmoNome != null)
                        relacao.HasPrincipalKey(mesmoNome.Name);
                }
            }
            // This runs after the naming rules so that the adaptation sees the finished
            // relationships. EF Core builds the model once per context type and caches it by
            // default, so UsarSqlite must already hold its final value when the first context is
            // used.
            if (UsarSqlite)
                SqliteStandIn.Adapt(modelBuilder);
        }

        /// <summary>
        /// Strips Nullable&lt;T&gt; so that int? and int compare equal. A type that is not a
        /// Nullable&lt;T&gt;, such as string or int, comes back unchanged.
        /// </summary>
        private static Type Nucleo(Type t) => Nullable.GetUnderlyingType(t) ?? t;

        /// <summary>
        /// Each DbSet property makes its class an entity type, which puts it in the list that the
        /// naming rules walk. DbContext assigns these properties when it is constructed, so they
        /// are not null in use.
        /// </summary>
        public virtual DbSet<Acao> Acao { get; set; }
        public virtual DbSet<AcessoCuponsAju> AcessoCuponsAju { get; set; }
        public virtual DbSet<Animais> Animais { get; set; }
        public virtual DbSet<ArquivoContasPagar> ArquivoContasPagar { get; set; }
        public virtual DbSet<ArquivosApp> ArquivosApp { get; set; }
        public virtual DbSet<ArquivosAppFiles> ArquivosAppFiles { get; set; }
        public virtual DbSet<ArquivosNfe> ArquivosNfe { get; set; }
        public virtual DbSet<ArquivosPontoVenda> ArquivosPontoVenda { get; set; }
        public virtual DbSet<ArquivosXml> ArquivosXml { get; set; }
        public virtual DbSet<AspnetApplications> AspnetApplications { get; set; }
        public virtual DbSet<AspnetMembership> AspnetMembership { get; set; }
        public virtual DbSet<AspnetPaths> AspnetPaths { get; set; }
        public virtual DbSet<AspnetPersonalizationAllUsers> AspnetPersonalizationAllUsers { get; set; }
        public virtual DbSet<AspnetPersonalizationPerUser> AspnetPersonalizationPerUser { get; set; }
        public virtual DbSet<AspnetProfile> AspnetProfile { get; set; }
        public virtual DbSet<AspnetRoles> AspnetRoles { get; set; }
        public virtual DbSet<AspnetSchemaVersions> AspnetSchemaVersions { get; set; }
        public virtual DbSet<AspnetUsers> AspnetUsers { get; set; }
        public virtual DbSet<AspnetUsersInRoles> AspnetUsersInRoles { get; set; }
        public virtual DbSet<AspnetWebEventEvents> AspnetWebEventEvents { get; set; }
        public virtual DbSet<AuditoriaExterna> AuditoriaExterna { get; set; }
        public virtual DbSet<AvaliacoesFisicas> AvaliacoesFisicas { get; set; }
        public virtual DbSet<Bairros> Bairros { get; set; }
        public virtual DbSet<Balancos> Balancos { get; set; }
        public virtual DbSet<Bancos> Bancos { get; set; }
        public virtual DbSet<BandeiraNfce> BandeiraNfce { get; set; }
        public virtual DbSet<BonusPessoa> BonusPessoa { get; set; }
        public virtual DbSet<CarteirasCedentes> CarteirasCedentes { get; set; }
        public virtual DbSet<CategoriaPagamento> CategoriaPagamento { get; set; }
        public virtual DbSet<Categorias> Categorias { get; set; }
        public virtual DbSet<Cedentes> Cedentes { get; set; }
        public virtual DbSet<CedentesInstrucoes> CedentesInstrucoes { get; set; }
        public virtual DbSet<CertificadosDigitais> CertificadosDigitais { get; set; }
        public virtual DbSet<Cest> Cest { get; set; }
        public virtual DbSet<Cfop> Cfop { get; set; }
        public virtual DbSet<ClienteExcursao> ClienteExcursao { get; set; }
        public virtual DbSet<Clientes> Clientes { get; set; }
        public virtual DbSet<Cnae> Cnae { get; set; }
        public virtual DbSet<Composicao> Composicao { get; set; }
        public virtual DbSet<ComposicaoProdutos> ComposicaoProdutos { get; set; }
        public virtual DbSet<ConfigSiteApp> ConfigSiteApp { get; set; }
        public virtual DbSet<ConfigTef> ConfigTef { get; set; }
        public virtual DbSet<Contador> Contador { get; set; }
        public virtual DbSet<Contas> Contas { get; set; }
        public virtual DbSet<ContasPagar> ContasPagar { get; set; }
        public virtual DbSet<ControleAcesso> ControleAcesso { get; set; }
        public virtual DbSet<Cores> Cores { get; set; }
        public virtual DbSet<CreditosPessoa> CreditosPessoa { get; set; }
        public virtual DbSet<CupomFiscalVenda> CupomFiscalVenda { get; set; }
        public virtual DbSet<CuponsDescontos> CuponsDescontos { get; set; }
        public virtual DbSet<Dav> Dav { get; set; }
        public virtual DbSet<Departamentos> Departamentos { get; set; }
        public virtual DbSet<DespesasFuncionarios> DespesasFuncionarios { get; set; }
        public virtual DbSet<DespesasVeiculos> DespesasVeiculos { get; set; }
        public virtual DbSet<DestinoNfe> DestinoNfe { get; set; }
        public virtual DbSet<DetalhesReducaoZ> DetalhesReducaoZ { get; set; }
        public virtual DbSet<Devices> Devices { get; set; }
        public virtual DbSet<Devolucoes> Devolucoes { get; set; }
        public virtual DbSet<DevolucoesProdutos> DevolucoesProdutos { get; set; }
        public virtual DbSet<DevolucoesProdutosSeriais> DevolucoesProdutosSeriais { get; set; }
        public virtual DbSet<Dfe> Dfe { get; set; }
        public virtual DbSet<DicasHome> DicasHome { get; set; }
        public virtual DbSet<DinheiroCupomControle> DinheiroCupomControle { get; set; }
        public virtual DbSet<DocumentosEmitidosEcf> DocumentosEmitidosEcf { get; set; }
        public virtual DbSet<DuplicatasNfe> DuplicatasNfe { get; set; }
        public virtual DbSet<DuplicatasRecebimento> DuplicatasRecebimento { get; set; }
        public virtual DbSet<Ecf> Ecf { get; set; }
        public virtual DbSet<EmailContas> EmailContas { get; set; }
        public virtual DbSet<EmaisEnviados> EmaisEnviados { get; set; }
        public virtual DbSet<EmpresaSinc> EmpresaSinc { get; set; }
        public virtual DbSet<Empresas> Empresas { get; set; }
        public virtual DbSet<Enderecos> Enderecos { get; set; }
        public virtual DbSet<EntradaSaida> EntradaSaida { get; set; }
        public virtual DbSet<EspecieDocumentoCedentes> EspecieDocumentoCedentes { get; set; }
        public virtual DbSet<EspecificaGruposProd> EspecificaGruposProd { get; set; }
        public virtual DbSet<EspecificaProdutos> EspecificaProdutos { get; set; }
        public virtual DbSet<EspecificacaoContas> EspecificacaoContas { get; set; }
        public virtual DbSet<EstadoCivil> EstadoCivil { get; set; }
        public virtual DbSet<EventosAnimais> EventosAnimais { get; set; }
        public virtual DbSet<Excursao> Excursao { get; set; }
        public virtual DbSet<ExerciciosMusculares> ExerciciosMusculares { get; set; }
        public virtual DbSet<ExerciciosMuscularesImagens> ExerciciosMuscularesImagens { get; set; }
        public virtual DbSet<ExigibilidadeIssqn> ExigibilidadeIssqn { get; set; }
        public virtual DbSet<Fabricantes> Fabricantes { get; set; }
        public virtual DbSet<FeedBack> FeedBack { get; set; }
        public virtual DbSet<Feriados> Feriados { get; set; }
        public virtual DbSet<FichasTreino> FichasTreino { get; set; }
        public virtual DbSet<FinalidadeNotaNfe> FinalidadeNotaNfe { get; set; }
        public virtual DbSet<FinalidadeProdutos> FinalidadeProdutos { get; set; }
        public virtual DbSet<FormaEmissaoNfe> FormaEmissaoNfe { get; set; }
        public virtual DbSet<FormaPagamento> FormaPagamento { get; set; }
        public virtual DbSet<FormaPagamentoNfce> FormaPagamentoNfce { get; set; }
        public virtual DbSet<FormasPagamentoOrdemServico> FormasPagamentoOrdemServico { get; set; }
        public virtual DbSet<Fornecedores> Fornecedores { get; set; }
        public virtual DbSet<FrequenciaFichaTreino> FrequenciaFichaTreino { get; set; }
        public virtual DbSet<FrequenciaPessoa> FrequenciaPessoa { get; set; }
        public virtual DbSet<Funcionarios> Funcionarios { get; set; }
        public virtual DbSet<GarantiasProd> GarantiasProd { get; set; }
        public virtual DbSet<GradeProdutos> GradeProdutos { get; set; }
        public virtual DbSet<GrupoContas> GrupoContas { get; set; }
        public virtual DbSet<GrupoFormaPagamento> GrupoFormaPagamento { get; set; }
        public virtual DbSet<GruposMusculares> GruposMusculares { get; set; }
        public virtual DbSet<GruposPessoa> GruposPessoa { get; set; }
        public virtual DbSet<HistoricoSinc> HistoricoSinc { get; set; }
        public virtual DbSet<IdentificaPresencialNfe> IdentificaPresencialNfe { get; set; }
        public virtual DbSet<ImagensAnimais> ImagensAnimais { get; set; }
        public virtual DbSet<ImagensOs> ImagensOs { get; set; }
        public virtual DbSet<ImpNaoFiscais> ImpNaoFiscais { get; set; }
        public virtual DbSet<InfoSoftware> InfoSoftware { get; set; }
        public virtual DbSet<Instituicao> Instituicao { get; set; }
        public virtual DbSet<InsumosPessoa> InsumosPessoa { get; set; }
        public virtual DbSet<ItensBalancos> ItensBalancos { get; set; }
        public virtual DbSet<ItensCupomFiscal> ItensCupomFiscal { get; set; }
        public virtual DbSet<ItensCupomFiscalSeriais> ItensCupomFiscalSeriais { get; set; }
        public virtual DbSet<ItensDav> ItensDav { get; set; }
        public virtual DbSet<ItensDavseriais> ItensDavseriais { get; set; }
        public virtual DbSet<ItensDespesasFuncionarios> ItensDespesasFuncionarios { get; set; }
        public virtual DbSet<ItensDinheiroCupomControle> ItensDinheiroCupomControle { get; set; }
        public virtual DbSet<ItensEntradaSaida> ItensEntradaSaida { get; set; }
        public virtual DbSet<ItensEntradaSaidaSeriais> ItensEntradaSaidaSeriais { get; set; }
        public virtual DbSet<ItensFichasTreino> ItensFichasTreino { get; set; }
        public virtual DbSet<ItensGradeProdutos> ItensGradeProdutos { get; set; }
        public virtual DbSet<ItensMultiTransf> ItensMultiTransf { get; set; }
        public virtual DbSet<ItensMultiTransfSeriais> ItensMultiTransfSeriais { get; set; }
        public virtual DbSet<ItensNfe> ItensNfe { get; set; }
        public virtual DbSet<ItensNfeseriais> ItensNfeseriais { get; set; }
        public virtual DbSet<ItensNotaMultiTransf> ItensNotaMultiTransf { get; set; }
        public virtual DbSet<ItensPreVenda> ItensPreVenda { get; set; }
        public virtual DbSet<ItensPreVendaSeriais> ItensPreVendaSeriais { get; set; }
        public virtual DbSet<ItensTransferencia> ItensTransferencia { get; set; }
        public virtual DbSet<ItensTransferenciaSeriais> ItensTransferenciaSeriais { get; set; }
        public virtual DbSet<LivroVisitas> LivroVisitas { get; set; }
        public virtual DbSet<LogAtividades> LogAtividades { get; set; }
        public virtual DbSet<LogErrosAlertas> LogErrosAlertas { get; set; }
        public virtual DbSet<MaloteCuponsFiscais> MaloteCuponsFiscais { get; set; }
        public virtual DbSet<MaloteMovimentos> MaloteMovimentos { get; set; }
        public virtual DbSet<MaloteValoresInformados> MaloteValoresInformados { get; set; }
        public virtual DbSet<ManifestacaoNfe> ManifestacaoNfe { get; set; }
        public virtual DbSet<Marcas> Marcas { get; set; }
        public virtual DbSet<MensagemHome> MensagemHome { get; set; }
        public virtual DbSet<MensagensPessoaConta> MensagensPessoaConta { get; set; }
        public virtual DbSet<MenuSistema> MenuSistema { get; set; }
        public virtual DbSet<MenuSistemaPerfil> MenuSistemaPerfil { get; set; }
        public virtual DbSet<ModalidadeBaseCalculoIcms> ModalidadeBaseCalculoIcms { get; set; }
        public virtual DbSet<ModalidadeFrete> ModalidadeFrete { get; set; }
        public virtual DbSet<ModalidadePagamento> ModalidadePagamento { get; set; }
        public virtual DbSet<Modelos> Modelos { get; set; }
        public virtual DbSet<Modulo> Modulo { get; set; }
        public virtual DbSet<MotivoDesoneracaoIcms> MotivoDesoneracaoIcms { get; set; }
        public virtual DbSet<MovimentoBonusPessoa> MovimentoBonusPessoa { get; set; }
        public virtual DbSet<MovimentoContaPessoa> MovimentoContaPessoa { get; set; }
        public virtual DbSet<MovimentoInsumosPessoa> MovimentoInsumosPessoa { get; set; }
        public virtual DbSet<MultiTransf> MultiTransf { get; set; }
        public virtual DbSet<Municipios> Municipios { get; set; }
        public virtual DbSet<NaturezaOperacaoNfe> NaturezaOperacaoNfe { get; set; }
        public virtual DbSet<NaturezaOperacaoRps> NaturezaOperacaoRps { get; set; }
        public virtual DbSet<Ncm> Ncm { get; set; }
        public virtual DbSet<Nfe> Nfe { get; set; }
        public virtual DbSet<Nfeimportadas> Nfeimportadas { get; set; }
        public virtual DbSet<Nfeinutilizadas> Nfeinutilizadas { get; set; }
        public virtual DbSet<NomeContas> NomeContas { get; set; }
        public virtual DbSet<ObjetosProd> ObjetosProd { get; set; }
        public virtual DbSet<ObjetosRemovidos> ObjetosRemovidos { get; set; }
        public virtual DbSet<OrdemServico> OrdemServico { get; set; }
        public virtual DbSet<OrdemServicoGenerica> OrdemServicoGenerica { get; set; }
        public virtual DbSet<OrigemIcms> OrigemIcms { get; set; }
        public virtual DbSet<PagamentoComissoes> PagamentoComissoes { get; set; }
        public virtual DbSet<PagamentoExcursao> PagamentoExcursao { get; set; }
        public virtual DbSet<PagamentoOrdemServico> PagamentoOrdemServico { get; set; }
        public virtual DbSet<PagamentoOrdemServicoGenerica> PagamentoOrdemServicoGenerica { get; set; }
        public virtual DbSet<PagamentosAdm> PagamentosAdm { get; set; }
        public virtual DbSet<PagamentosCupomFiscal> PagamentosCupomFiscal { get; set; }
        public virtual DbSet<PagamentosNfce> PagamentosNfce { get; set; }
        public virtual DbSet<Paises> Paises { get; set; }
        public virtual DbSet<ParametrizacaoPreco> ParametrizacaoPreco { get; set; }
        public virtual DbSet<ParametrosGerais> ParametrosGerais { get; set; }
        public virtual DbSet<PedidosAuditoriaExterna> PedidosAuditoriaExterna { get; set; }
        public virtual DbSet<Perfil> Perfil { get; set; }
        public virtual DbSet<Permissoes> Permissoes { get; set; }
        public virtual DbSet<Pessoa> Pessoa { get; set; }
        public virtual DbSet<PessoaConta> PessoaConta { get; set; }
        public virtual DbSet<PessoaFisica> PessoaFisica { get; set; }
        public virtual DbSet<PessoaHistMudanca> PessoaHistMudanca { get; set; }
        public virtual DbSet<PessoaImagens> PessoaImagens { get; set; }
        public virtual DbSet<PessoaJuridica> PessoaJuridica { get; set; }
        public virtual DbSet<PessoaPerfil> PessoaPerfil { get; set; }
        public virtual DbSet<PessoaPermissoes> PessoaPermissoes { get; set; }
        public virtual DbSet<PessoaProdutos> PessoaProdutos { get; set; }
        public virtual DbSet<PessoasOrdemServico> PessoasOrdemServico { get; set; }
        public virtual DbSet<PessoasOrdemServicoGenerica> PessoasOrdemServicoGenerica { get; set; }
        public virtual DbSet<PessoasTurmas> PessoasTurmas { get; set; }
        public virtual DbSet<Planos> Planos { get; set; }
        public virtual DbSet<PlanosPessoa> PlanosPessoa { get; set; }
        public virtual DbSet<PontoVenda> PontoVenda { get; set; }
        public virtual DbSet<PreVendas> PreVendas { get; set; }
        public virtual DbSet<Produtos> Produtos { get; set; }
        public virtual DbSet<ProdutosBase> ProdutosBase { get; set; }
        public virtual DbSet<ProdutosEstoque> ProdutosEstoque { get; set; }
        public virtual DbSet<ProdutosFornecedorIpi> ProdutosFornecedorIpi { get; set; }
        public virtual DbSet<ProdutosFornecedores> ProdutosFornecedores { get; set; }
        public virtual DbSet<ProdutosHistMudanca> ProdutosHistMudanca { get; set; }
        public virtual DbSet<ProdutosIcms> ProdutosIcms { get; set; }
        public virtual DbSet<ProdutosImagens> ProdutosImagens { get; set; }
        public virtual DbSet<ProdutosInfo> ProdutosInfo { get; set; }
        public virtual DbSet<ProdutosIpi> ProdutosIpi { get; set; }
        public virtual DbSet<ProdutosIssqn> ProdutosIssqn { get; set; }
        public virtual DbSet<ProdutosOrdemServico> ProdutosOrdemServico { get; set; }
        public virtual DbSet<ProdutosOrdemServicoGenerica> ProdutosOrdemServicoGenerica { get; set; }
        public virtual DbSet<ProdutosOrdemServicoGenericaSeriais> ProdutosOrdemServicoGenericaSeriais { get; set; }
        public virtual DbSet<ProdutosOrdemServicoSeriais> ProdutosOrdemServicoSeriais { get; set; }
        public virtual DbSet<ProdutosReservados> ProdutosReservados { get; set; }
        public virtual DbSet<ProdutosSeriais> ProdutosSeriais { get; set; }
        public virtual DbSet<ProdutosVideos> ProdutosVideos { get; set; }
        public virtual DbSet<ProdutosViews> ProdutosViews { get; set; }
        public virtual DbSet<Publicidade> Publicidade { get; set; }
        public virtual DbSet<Racas> Racas { get; set; }
        public virtual DbSet<Recorrencia> Recorrencia { get; set; }
        public virtual DbSet<RegimeEspecialTributacao> RegimeEspecialTributacao { get; set; }
        public virtual DbSet<RegimeTributario> RegimeTributario { get; set; }
        public virtual DbSet<RegimeTributarioProd> RegimeTributarioProd { get; set; }
        public virtual DbSet<RegistroImportacao> RegistroImportacao { get; set; }
        public virtual DbSet<RelacaoReducoesZ> RelacaoReducoesZ { get; set; }
        public virtual DbSet<RelatoriosEcf> RelatoriosEcf { get; set; }
        public virtual DbSet<Rps> Rps { get; set; }
        public virtual DbSet<SatisfacaoOrdemServico> SatisfacaoOrdemServico { get; set; }
        public virtual DbSet<ServicosIssqn> ServicosIssqn { get; set; }
        public virtual DbSet<ServicosOrdemServico> ServicosOrdemServico { get; set; }
        public virtual DbSet<ServicosOrdemServicoGenerica> ServicosOrdemServicoGenerica { get; set; }
        public virtual DbSet<ServicosOs> ServicosOs { get; set; }
        public virtual DbSet<Setores> Setores { get; set; }
        public virtual DbSet<Sexo> Sexo { get; set; }
        public virtual DbSet<Sitef> Sitef { get; set; }
        public virtual DbSet<SitefErro> SitefErro { get; set; }
        public virtual DbSet<Situacao> Situacao { get; set; }
        public virtual DbSet<SituacaoTributariaCofins> SituacaoTributariaCofins { get; set; }
        public virtual DbSet<SituacaoTributariaEcf> SituacaoTributariaEcf { get; set; }
        public virtual DbSet<SituacaoTributariaIcms> SituacaoTributariaIcms { get; set; }
        public virtual DbSet<SituacaoTributariaIpi> SituacaoTributariaIpi { get; set; }
        public virtual DbSet<SituacaoTributariaPis> SituacaoTributariaPis { get; set; }
        public virtual DbSet<SituacoesItens> SituacoesItens { get; set; }
        public virtual DbSet<SituacoesProdutos> SituacoesProdutos { get; set; }
        public virtual DbSet<SolucoesOrdemServico> SolucoesOrdemServico { get; set; }
        public virtual DbSet<SolucoesOrdemServicoGenerica> SolucoesOrdemServicoGenerica { get; set; }
        public virtual DbSet<StatusContasPagar> StatusContasPagar { get; set; }
        public virtual DbSet<StatusDuplicata> StatusDuplicata { get; set; }
        public virtual DbSet<StatusMaloteCuponsFiscais> StatusMaloteCuponsFiscais { get; set; }
        public virtual DbSet<StatusNfe> StatusNfe { get; set; }
        public virtual DbSet<StatusOrdemServico> StatusOrdemServico { get; set; }
        public virtual DbSet<StatusRps> StatusRps { get; set; }
        public virtual DbSet<StatusTransmiteRps> StatusTransmiteRps { get; set; }
        public virtual DbSet<Suporte> Suporte { get; set; }
        public virtual DbSet<Tamanhos> Tamanhos { get; set; }
        public virtual DbSet<Tefdial> Tefdial { get; set; }
        public virtual DbSet<TipoAtividade> TipoAtividade { get; set; }
        public virtual DbSet<TipoCartao> TipoCartao { get; set; }
        public virtual DbSet<TipoContaCliente> TipoContaCliente { get; set; }
        public virtual DbSet<TipoDanfe> TipoDanfe { get; set; }
        public virtual DbSet<TipoDav> TipoDav { get; set; }
        public virtual DbSet<TipoDespesaVeiculo> TipoDespesaVeiculo { get; set; }
        public virtual DbSet<TipoDespesasFuncionarios> TipoDespesasFuncionarios { get; set; }
        public virtual DbSet<TipoDevolucoes> TipoDevolucoes { get; set; }
        public virtual DbSet<TipoDocumentoNfe> TipoDocumentoNfe { get; set; }
        public virtual DbSet<TipoDuplicata> TipoDuplicata { get; set; }
        public virtual DbSet<TipoEntrada> TipoEntrada { get; set; }
        public virtual DbSet<TipoErroAlerta> TipoErroAlerta { get; set; }
        public virtual DbSet<TipoEventosAnimais> TipoEventosAnimais { get; set; }
        public virtual DbSet<TipoExcursao> TipoExcursao { get; set; }
        public virtual DbSet<TipoIe> TipoIe { get; set; }
        public virtual DbSet<TipoImportacao> TipoImportacao { get; set; }
        public virtual DbSet<TipoInstrucoesCedentes> TipoInstrucoesCedentes { get; set; }
        public virtual DbSet<TipoMovimento> TipoMovimento { get; set; }
        public virtual DbSet<TipoNfe> TipoNfe { get; set; }
        public virtual DbSet<TipoOs> TipoOs { get; set; }
        public virtual DbSet<TipoPagamentoNfe> TipoPagamentoNfe { get; set; }
        public virtual DbSet<TipoProduto> TipoProduto { get; set; }
        public virtual DbSet<TipoRegistroImportacao> TipoRegistroImportacao { get; set; }
        public virtual DbSet<Transacao> Transacao { get; set; }
        public virtual DbSet<Transferencias> Transferencias { get; set; }
        public virtual DbSet<TransmiteAuditoriaExterna> TransmiteAuditoriaExterna { get; set; }
        public virtual DbSet<TransmiteNfe> TransmiteNfe { get; set; }
        public virtual DbSet<TransmiteRps> TransmiteRps { get; set; }
        public virtual DbSet<Transportadoras> Transportadoras { get; set; }
        public virtual DbSet<TransporteInternacional> TransporteInternacional { get; set; }
        public virtual DbSet<TributacaoIssqn> TributacaoIssqn { get; set; }
        public virtual DbSet<Turmas> Turmas { get; set; }
        public virtual DbSet<Uf> Uf { get; set; }
        public virtual DbSet<UnidadeMedida> UnidadeMedida { get; set; }
        public virtual DbSet<VeiculoExcursao> VeiculoExcursao { get; set; }
        public virtual DbSet<Veiculos> Veiculos { get; set; }
        public virtual DbSet<VolumesNfe> VolumesNfe { get; set; }
        public virtual DbSet<WhatsAppUser> WhatsAppUser { get; set; }
    }
}
