/*
 * Maps the context's entity classes onto SQL Server tables through EF Core's fluent model builder.
 * It sets keys, table and column names, column types and widths, database defaults, indexes and
 * the foreign keys between entities. Each entity gets its own configuration block inside one
 * override, and the blocks only touch one another where a relationship on one class names a
 * navigation property on another. EF Core runs this method when it first builds the model for the
 * context type and then reuses the cached model, so none of it runs per query. The last step
 * passes the same builder to a partial method, so extra configuration can be layered on top of
 * these blocks.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace QuateRel.Models
{
    public partial class DadosContext : DbContext
    {
        /// <summary>
        /// Every call below adds to the same ModelBuilder, and a later setting for the same
        /// property replaces an earlier one. The names, types and widths given here must match the
        /// existing database, because EF Core builds its SQL from this model and does not check it
        /// against the real schema at runtime.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Acao has no ToTable call, so its table name comes from EF Core conventions (the
            // DbSet property name if one exists, otherwise the class name) or from attributes on
            // the class. Renaming that DbSet property therefore changes which table this entity
            // reads and writes.
            modelBuilder.Entity<Acao>(entity =>
            {
                // If this single key property is an integer, EF Core's convention treats it as
                // generated by the database on insert. In that case inserts leave it unset and the
                // new value is read back into the entity during SaveChanges.
                entity.HasKey(e => e.Idacao);

                // HasMaxLength with IsUnicode(false) gives varchar(15). EF Core does not check the
                // length before saving, so a 16-character command reaches SQL Server and
                // SaveChanges fails with a truncation error. Characters outside the database code
                // page cannot be stored as written.
                entity.Property(e => e.Comando)
                    .HasMaxLength(15)
                    .IsUnicode(false);

                // With HasDefaultValueSql, EF Core leaves the column out of the INSERT while the
                // property still holds its CLR default (null for a string), so SQL Server writes
                // the literal 'Minutos'. Any other value is sent as given. The property also
                // becomes generated on add, so the stored value is read back after the insert.
                entity.Property(e => e.Unidade).HasDefaultValueSql("('Minutos')");
            });

            // This table is keyed on five columns together and also has a wide unique index. Both
            // must agree with the existing table, because EF Core relies on the key to track rows
            // and to build its UPDATE and DELETE statements.
            modelBuilder.Entity<AcessoCuponsAju>(entity =>
            {
                // The order of properties in the anonymous object sets the key column order, and
                // DbSet.Find needs its arguments in this same order. A row is identified only by
                // all five values, so two rows that differ only in Ecffabricacao are distinct
                // rows.
                entity.HasKey(e => new { e.ModeloAju, e.SerieAju, e.DataMovimento, e.Ecfmodelo, e.Ecffabricacao });

                entity.ToTable("ACESSO_CUPONS_AJU");

                // SQL Server rejects a row here only when all twenty listed columns equal those of
                // an existing row. A row that repeats everything except Desconto is accepted.
                // Column order matters for lookups: the index helps queries that filter on its
                // leading columns (Emissao, then Nota, then Serie), not queries on a trailing
                // column alone.
                entity.HasIndex(e => new { e.Emissao, e.Nota, e.Serie, e.ModeloAju, e.SerieAju, e.DataMovimento, e.Ecfmodelo, e.Ecffabricacao, e.ValorCont, e.ValorReal, e.BaseIpi, e.BaseIcms, e.ValIcms, e.ValorIpi, e.Desconto, e.Acrescimo, e.Iss, e.PisCofins, e.TotalItem, e.UnidadeFederativa })
                    .HasName("Acesso_Cupons_Ajus_acesso")
                    .IsUnique();

                // IsFixedLength with a length of 5 and Unicode left on gives nchar(5). Shorter
                // values are padded with spaces, so "AB" reads back as "AB   " and a C# equality
                // test against "AB" fails unless the value is trimmed.
                entity.Property(e => e.ModeloAju)
                    .HasColumnName("Modelo_AJU")
                    .HasMaxLength(5)
                    .IsFixedLength();

                entity.Property(e => e.SerieAju)
                    .HasColumnName("Serie_AJU")
                    .HasMaxLength(4)
                    .IsFixedLength();

                // The date column type drops the time of day: a value of 15:45 on some day is read
                // back as midnight of that day.
                entity.Property(e => e.DataMovimento).HasColumnType("date");

                // The column name differs from the property only in letter case. It is set
                // explicitly so raw SQL and EF Core agree on ECFModelo, a non-Unicode column
                // capped at 10 characters.
                entity.Property(e => e.Ecfmodelo)
                    .HasColumnName("ECFModelo")
                    .HasMaxLength(10)
                    .IsUnicode(false);

                // Fixed width of 9 with padding, the same rule as Modelo_AJU: values shorter than
                // nine characters come back with trailing spaces.
                entity.Property(e => e.Ecffabricacao)
                    .HasColumnName("ECFFabricacao")
                    .HasMaxLength(9)
                    .IsFixedLength();

                // numeric(12, 2) holds twelve digits, two of them after the decimal point, so the
                // largest value is 9999999999.99. An eleven-digit whole amount overflows and the
                // save fails, and a third decimal place cannot be kept.
                entity.Property(e => e.ValorCont).HasColumnType("numeric(12, 2)");
            });

            // This block maps several date-only columns and a set of fixed-length text columns,
            // and it ties the table to itself through Idmae.
            modelBuilder.Entity<Animais>(entity =>
            {
                entity.HasKey(e => e.Idanimal);

                entity.ToTable("ANIMAIS");

                // Both dates are stored without a time part, so comparisons against DateTime
                // values that carry a time should compare the Date part only.
                entity.Property(e => e.DataFalecimento).HasColumnType("date");

                entity.Property(e => e.DataNasc).HasColumnType("date");

                // Ddf and DdfParaCobertura map to upper-case column names that differ from the
                // property spelling, and both are date-only.
                entity.Property(e => e.Ddf)
                    .HasColumnName("DDF")
                    .HasColumnType("date");

                entity.Property(e => e.DdfParaCobertura)
                    .HasColumnName("DDF_PARA_COBERTURA")
                    .HasColumnType("date");

                // IsFixedLength sets fixed-width storage for these text columns. If the property
                // is a string, shorter values read back padded with trailing spaces, which matters
                // for every comparison made in C# code.
                entity.Property(e => e.DescarteEmergencia).IsFixedLength();

                entity.Property(e => e.Geral).IsFixedLength();

                // Self-referencing relationship: a row points to another ANIMAIS row through
                // Idmae, and the inverse collection AnimaisIdmaeNavigation lists every row whose
                // Idmae holds this row's key. If Idmae is nullable the link is optional, and
                // deleting the referenced row leaves tracked dependents with a null Idmae instead
                // of cascading.
                entity.HasOne(d => d.IdmaeNavigation)
                    .WithMany(p => p.AnimaisIdmaeNavigation)
                    .HasForeignKey(d => d.Idmae)
                    .HasConstraintName("FK_ANIMAIS_ANIMAIS");

                // Origem, Pelos, Proximidade, Situacao, Tipomacho and Tipostatus follow the same
                // fixed-width rule, so trim them before comparing them with literals.
                entity.Property(e => e.Origem).IsFixedLength();

                entity.Property(e => e.Pelos).IsFixedLength();

                entity.Property(e => e.Proximidade).IsFixedLength();

                entity.Property(e => e.Situacao).IsFixedLength();

                entity.Property(e => e.Tipomacho).IsFixedLength();

                entity.Property(e => e.Tipostatus).IsFixedLength();
            });

            modelBuilder.Entity<ArquivoContasPagar>(entity =>
            {
                // Single-column key; the table name is given explicitly rather than left to
                // convention.
                entity.HasKey(e => e.IdarquivoContasPagar);

                entity.ToTable("ARQUIVO_CONTAS_PAGAR");

                // IsUnicode(false) with no length in this call maps to non-Unicode text of maximum
                // size. This suits long content, but characters outside the code page are not
                // preserved.
                entity.Property(e => e.ArquivoEcontasPagar).IsUnicode(false);
            });

            modelBuilder.Entity<ArquivosApp>(entity =>
            {
                // ArquivosApp and ArquivosAppFiles below use the same column rules for Flag,
                // Sincronizado and Stsincronizado.
                entity.HasKey(e => e.Idarquivo);

                entity.ToTable("ARQUIVOS_APP");

                entity.Property(e => e.Flag).IsFixedLength();

                entity.Property(e => e.Sincronizado).IsFixedLength();

                // The default of 0 equals the CLR default of a numeric or boolean property.
                // Whether EF Core sends the value or omits the column and lets SQL Server fill it,
                // a new row therefore starts with 0.
                entity.Property(e => e.Stsincronizado)
                    .HasColumnName("STSINCRONIZADO")
                    .HasDefaultValueSql("((0))");
            });

            // Same pattern as ArquivosApp, with one more fixed-width column, Recebido. The two
            // blocks keep the same STSINCRONIZADO default of 0.
            modelBuilder.Entity<ArquivosAppFiles>(entity =>
            {
                entity.HasKey(e => e.IdarquivosAppFiles);

                entity.ToTable("ARQUIVOS_APP_FILES");

                entity.Property(e => e.Flag).IsFixedLength();

                entity.Property(e => e.Recebido).IsFixedLength();

                entity.Property(e => e.Sincronizado).IsFixedLength();

                entity.Property(e => e.Stsincronizado)
                    .HasColumnName("STSINCRONIZADO")
                    .HasDefaultValueSql("((0))");
            });

            modelBuilder.Entity<ArquivosNfe>(entity =>
            {
                // Key on Idarquivo, mapped to ARQUIVOS_NFE. This table stores text and binary
                // payloads along with a fixed key string.
                entity.HasKey(e => e.Idarquivo);

                entity.ToTable("ARQUIVOS_NFE");

                entity.Property(e => e.Arquivo).IsUnicode(false);

                entity.Property(e => e.Arquivocancelamento).IsUnicode(false);

                // Chave is varchar(44). A value of 44 characters fits, and a 45-character value
                // makes SaveChanges fail at the database.
                entity.Property(e => e.Chave)
                    .HasMaxLength(44)
                    .IsUnicode(false);

                // varbinary(max) stores up to about 2 GB per value. Files and FilesCanc are loaded
                // with the entity, so queries that do not need the bytes should project them out.
                entity.Property(e => e.Files)
                    .HasColumnType("varbinary(max)");

                entity.Property(e => e.FilesCanc)
                    .HasColumnType("varbinary(max)");

                // Many rows here can point to one principal through Idnota. If Idnota is nullable
                // the relationship is optional and EF Core's default delete behaviour nulls
                // tracked dependents; if it is non-nullable the relationship is required and
                // deletes cascade.
                entity.HasOne(d => d.IdnotaNavigation)
                    .WithMany(p => p.ArquivosNfe)
                    .HasForeignKey(d => d.Idnota)
                    .HasConstraintName("FK_ARQUIVOS_NFE_NFE");
            });

            modelBuilder.Entity<ArquivosPontoVenda>(entity =>
            {
                // Key on Id, mapped to the lower-case column "id" further down.
                entity.HasKey(e => e.Id);

                entity.ToTable("ARQUIVOS_PONTO_VENDA");

                // Every column of this table is mapped to an explicitly named column, because the
                // database names start with a lower-case letter or use a different spelling from
                // the properties. Raw SQL must use the column names, not the property names.
                entity.Property(e => e.Arquivo)
                    .HasColumnName("arquivo")
                    .IsUnicode(false);

                entity.Property(e => e.Caminho)
                    .HasColumnName("caminho")
                    .HasMaxLength(255)
                    .IsUnicode(false);

                entity.Property(e => e.Descricao)
                    .HasColumnName("descricao")
                    .HasMaxLength(255)
                    .IsUnicode(false);

                entity.Property(e => e.HashArquivo)
                    .HasColumnName("hashArquivo")
                    .HasMaxLength(255)
                    .IsUnicode(false);

                // Mapping the key to "id" does not change how it is generated: left to convention,
                // a single integer key is database-generated on insert.
                entity.Property(e => e.Id).HasColumnName("id");

                entity.Property(e => e.IdCupomFiscal).HasColumnName("idCupomFiscal");

                entity.Property(e => e.IdEcf).HasColumnName("idEcf");

                entity.Property(e => e.IdFuncionarios).HasColumnName("idFuncionarios");

                entity.Property(e => e.IdMovimento).HasColumnName("idMovimento");

                entity.Property(e => e.IdPontoVenda).HasColumnName("idPontoVenda");

                entity.Property(e => e.Nome)
                    .HasColumnName("nome")
                    .HasMaxLength(255)
                    .IsUnicode(false);

                // New rows start with stSincronizado 0 when the property is left at its CLR
                // default, as with the ARQUIVOS_APP tables.
                entity.Property(e => e.StSincronizado)
                    .HasColumnName("stSincronizado")
                    .HasDefaultValueSql("((0))");

                // TIPO_ARQUIVO is nchar(5) with trailing-space padding on shorter values.
                entity.Property(e => e.TipoArquivo)
                    .HasColumnName("TIPO_ARQUIVO")
                    .HasMaxLength(5)
                    .IsFixedLength();
            });

            modelBuilder.Entity<ArquivosXml>(entity =>
            {
                // Key on Idxml, mapped to ARQUIVOS_XML.
                entity.HasKey(e => e.Idxml);

                entity.ToTable("ARQUIVOS_XML");

                // The property name carries an "Id" prefix that the column does not. LINQ queries
                // use IdxmlmonitorLayout, while hand-written SQL must use XMLMonitorLayout.
                entity.Property(e => e.IdxmlmonitorLayout).HasColumnName("XMLMonitorLayout");

                // MDFes is a varbinary(max) column, so the whole binary value travels with each
                // loaded entity.
                entity.Property(e => e.Mdfes)
                    .HasColumnName("MDFes")
                    .HasColumnType("varbinary(max)");

                // Both XML text columns are non-Unicode with maximum size.
                entity.Property(e => e.XmlPermissao).IsUnicode(false);

                entity.Property(e => e.XmlWpLicencas).IsUnicode(false);
            });

            // The blocks whose table names start with aspnet_ map existing tables with fixed
            // constraint and index names. Those strings must stay exactly as they are so the model
            // matches the schema.
            modelBuilder.Entity<AspnetApplications>(entity =>
            {
                entity.HasKey(e => e.ApplicationId);

                entity.ToTable("aspnet_Applications");

                // Uniqueness is enforced on ApplicationName as stored. The lowered copy has only a
                // non-unique index, so it serves lookups but does not by itself stop two rows that
                // differ only in case.
                entity.HasIndex(e => e.ApplicationName)
                    .HasName("UQ__aspnet_A__11411871C2F882B3")
                    .IsUnique();

                entity.HasIndex(e => e.LoweredApplicationName)
                    .HasName("aspnet_Applications_Index");
            });

            modelBuilder.Entity<AspnetMembership>(entity =>
            {
                // Keyed by UserId alone, so there can be at most one row per UserId. Only the link
                // to the application is configured in this block.
                entity.HasKey(e => e.UserId);

                entity.ToTable("aspnet_Membership");

                // Non-unique index on PasswordSalt; equal salts on different rows are allowed.
                entity.HasIndex(e => e.PasswordSalt)
                    .HasName("aspnet_Membership_PasswordSalt");

                // Each membership row belongs to one application through ApplicationId; the
                // application exposes these rows as its AspnetMembership collection.
                entity.HasOne(d => d.Application)
                    .WithMany(p => p.AspnetMembership)
                    .HasForeignKey(d => d.ApplicationId)
                    .HasConstraintName("FK__aspnet_Me__Appli__17C286CF");
            });

            modelBuilder.Entity<AspnetPaths>(entity =>
            {
                entity.HasKey(e => e.PathId);

                entity.ToTable("aspnet_Paths");
            });

            modelBuilder.Entity<AspnetPersonalizationAllUsers>(entity =>
            {
                // PathId is both the primary key and the foreign key to Path, so the table holds
                // at most one row per path, even though the path exposes the relationship as a
                // collection.
                entity.HasKey(e => e.PathId);

                entity.ToTable("aspnet_PersonalizationAllUsers");

                entity.HasOne(d => d.Path)
                    .WithMany(p => p.AspnetPersonalizationAllUsers)
                    .HasForeignKey(d => d.PathId)
                    .HasConstraintName("FK__aspnet_Pe__PathI__29E1370A");
            });

            modelBuilder.Entity<AspnetPersonalizationPerUser>(entity =>
            {
                entity.HasKey(e => e.Id);

                entity.ToTable("aspnet_PersonalizationPerUser");

                // PathId is indexed separately because the primary key of this table is Id, not
                // PathId.
                entity.HasIndex(e => e.PathId)
                    .HasName("aspnet_PersonalizationPerUser_Index1");

                // newid() makes the database create the key. EF Core treats Id as generated on
                // add, omits it from the INSERT while it holds its CLR default, and reads the new
                // value back after saving.
                entity.Property(e => e.Id).HasDefaultValueSql("(newid())");

                // A per-user row refers to both a path and a user. Each relationship names its own
                // inverse collection on the principal, so the two foreign keys are never confused.
                entity.HasOne(d => d.Path)
                    .WithMany(p => p.AspnetPersonalizationPerUser)
                    .HasForeignKey(d => d.PathId)
                    .HasConstraintName("FK__aspnet_Pe__PathI__2D27B809");

                entity.HasOne(d => d.User)
                    .WithMany(p => p.AspnetPersonalizationPerUser)
                    .HasForeignKey(d => d.UserId)
                    .HasConstraintName("FK__aspnet_Pe__UserI__2E1BDC42");
            });

            modelBuilder.Entity<AspnetProfile>(entity =>
            {
                // Keyed by UserId, one profile row per user id; no relationship is configured in
                // this block.
                entity.HasKey(e => e.UserId);

                entity.ToTable("aspnet_Profile");
            });

            modelBuilder.Entity<AspnetRoles>(entity =>
            {
                entity.HasKey(e => e.RoleId);

                entity.ToTable("aspnet_Roles");

                // Role names are unique only within an application: the same RoleName can appear
                // once under each ApplicationId.
                entity.HasIndex(e => new { e.ApplicationId, e.RoleName })
                    .HasName("UQ__aspnet_R__BC5FD9BDD1EBF293")
                    .IsUnique();

                // Lookups by the lowered role name within an application use this non-unique
                // index; it leads with ApplicationId, so it does not help a search on the lowered
                // name alone.
                entity.HasIndex(e => new { e.ApplicationId, e.LoweredRoleName })
                    .HasName("aspnet_Roles_index1");

                entity.HasOne(d => d.Application)
                    .WithMany(p => p.AspnetRoles)
                    .HasForeignKey(d => d.ApplicationId)
                    .HasConstraintName("FK__aspnet_Ro__Appli__1CF15040");
            });

            modelBuilder.Entity<AspnetSchemaVersions>(entity =>
            {
                // Composite key: a Feature may appear several times, once per
                // CompatibleSchemaVersion, and Find takes the two values in this order.
                entity.HasKey(e => new { e.Feature, e.CompatibleSchemaVersion });

                entity.ToTable("aspnet_SchemaVersions");
            });

            modelBuilder.Entity<AspnetUsers>(entity =>
            {
                entity.HasKey(e => e.UserId);

                entity.ToTable("aspnet_Users");

                // The same UserName is allowed under different applications. A second user named
                // "a" is rejected only when the ApplicationId is the same.
                entity.HasIndex(e => new { e.ApplicationId, e.UserName })
                    .HasName("UQ__aspnet_U__F81C9551A8BED250")
                    .IsUnique();

                // Leading with ApplicationId lets a query for one application filter or sort by
                // LastActivityDate without scanning the other applications' rows.
                entity.HasIndex(e => new { e.ApplicationId, e.LastActivityDate })
                    .HasName("aspnet_Users_Index2");

                entity.HasIndex(e => new { e.ApplicationId, e.LoweredUserName })
                    .HasName("aspnet_Users_Index");

                entity.HasOne(d => d.Application)
                    .WithMany(p => p.AspnetUsers)
                    .HasForeignKey(d => d.ApplicationId)
                    .HasConstraintName("FK__aspnet_Us__Appli__1440F9EB");
            });

            modelBuilder.Entity<AspnetUsersInRoles>(entity =>
            {
                // The composite key makes each user-role pair unique, so adding the same pair
                // twice fails on insert.
                entity.HasKey(e => new { e.UserId, e.RoleId });

                entity.ToTable("aspnet_UsersInRoles");

                // The key leads with UserId, so finding all users of a role by RoleId alone relies
                // on this separate index.
                entity.HasIndex(e => e.RoleId)
                    .HasName("idx_aspnet_UsersInRoles_RoleId");

                // Both sides of the pair are real foreign keys. A user-role row can only reference
                // an existing role and an existing user.
                entity.HasOne(d => d.Role)
                    .WithMany(p => p.AspnetUsersInRoles)
                    .HasForeignKey(d => d.RoleId)
                    .HasConstraintName("FK__aspnet_Us__RoleI__1DE57479");

                entity.HasOne(d => d.User)
                    .WithMany(p => p.AspnetUsersInRoles)
                    .HasForeignKey(d => d.UserId)
                    .HasConstraintName("FK__aspnet_Us__UserI__1EDD98B2");
            });

            modelBuilder.Entity<AspnetWebEventEvents>(entity =>
            {
                // Key on EventId, mapped to aspnet_WebEvent_Events.
                entity.HasKey(e => e.EventId);

                entity.ToTable("aspnet_WebEvent_Events");
            });

            modelBuilder.Entity<AuditoriaExterna>(entity =>
            {
                // The table uses upper-case snake-case column names, so most properties get an
                // explicit HasColumnName.
                entity.HasKey(e => e.Idauditoria);

                entity.ToTable("AUDITORIA_EXTERNA");

                // ValueGeneratedNever means the caller must set IDAUDITORIA before inserting. Two
                // new rows with the same value collide on the primary key.
                entity.Property(e => e.Idauditoria)
                    .HasColumnName("IDAUDITORIA")
                    .ValueGeneratedNever();

                // HasMaxLength without IsUnicode(false) gives Unicode nvarchar columns here (255
                // characters for the address and name, 4 for EXERCICIO_FISCAL), unlike the varchar
                // columns elsewhere in this file.
                entity.Property(e => e.EnderecoLocal)
                    .HasColumnName("ENDERECO_LOCAL")
                    .HasMaxLength(255);

                entity.Property(e => e.ExercicioFiscal)
                    .HasColumnName("EXERCICIO_FISCAL")
                    .HasMaxLength(4);

                // EXTERNA_B is non-Unicode text of maximum size.
                entity.Property(e => e.ExternaB)
                    .HasColumnName("EXTERNA_B")
                    .IsUnicode(false);

                entity.Property(e => e.NomeLocal)
                    .HasColumnName("NOME_LOCAL")
                    .HasMaxLength(255);

                entity.Property(e => e.Numero).HasColumnName("NUMERO");

                // Prioridade and Status keep their property names as column names but are
                // non-Unicode and capped at 255 characters.
                entity.Property(e => e.Prioridade)
                    .HasMaxLength(255)
                    .IsUnicode(false);

                entity.Property(e => e.Status)
                    .HasMaxLength(255)
                    .IsUnicode(false);

                // TIPO_ACAO allows at most four characters, and longer values fail at the database
                // rather than being cut.
                entity.Property(e => e.TipoAcao)
                    .HasColumnName("TIPO_ACAO")
                    .HasMaxLength(4);

                entity.Property(e => e.TipoOperacao)
                    .HasColumnName("TIPO_OPERACAO")
                    .HasMaxLength(255);

                entity.Property(e => e.TipoRecurso)
                    .HasColumnName("TIPO_RECURSO")
                    .HasMaxLength(255);
            });

            modelBuilder.Entity<AvaliacoesFisicas>(entity =>
            {
                // Key on Idavaliacao, mapped to AVALIACOES_FISICAS.
                entity.HasKey(e => e.Idavaliacao);

                entity.ToTable("AVALIACOES_FISICAS");

                // getdate() supplies the server's current date and time, and the date column keeps
                // only the date. If the property is left at its CLR default on insert, the row
                // gets the server's current day, and EF Core reads that value back.
                entity.Property(e => e.Data)
                    .HasColumnType("date")
                    .HasDefaultValueSql("(getdate())");

                // Each row may point to one person. The inverse collection has its own name, so
                // other relationships to the same principal type do not take it over.
                entity.HasOne(d => d.IdpessoaNavigation)
                    .WithMany(p => p.AvaliacoesFisicasIdPessoaNavigation)
                    .HasForeignKey(d => d.Idpessoa)
                    .HasConstraintName("AVALIACOES_FISICAS_PESSOA_FK");
            });

            // Blocks that only set a key and a table name rely on conventions for every column:
            // property names become column names, and string properties become nvarchar(max)
            // unless an attribute on the class says otherwise.
            modelBuilder.Entity<Bairros>(entity =>
            {
                entity.HasKey(e => e.Idbairro);

                entity.ToTable("BAIRROS");
            });

            modelBuilder.Entity<Balancos>(entity =>
            {
                entity.HasKey(e => e.Idbalanco);

                entity.ToTable("BALANCOS");
            });

            modelBuilder.Entity<Bancos>(entity =>
            {
                // Key on Idbanco, mapped to BANCOS.
                entity.HasKey(e => e.Idbanco);

                entity.ToTable("BANCOS");

                // Codigo is varchar(3) and Nome is varchar(255); a four-character code fails on
                // save.
                entity.Property(e => e.Codigo)
                    .HasMaxLength(3)
                    .IsUnicode(false);

                entity.Property(e => e.Nome)
                    .HasMaxLength(255)
                    .IsUnicode(false);
            });

            // Descricao is capped at 60 non-Unicode characters.
            modelBuilder.Entity<BandeiraNfce>(entity =>
            {
                entity.HasKey(e => e.Idbandeira);

                entity.ToTable("BANDEIRA_NFCE");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(60)
                    .IsUnicode(false);
            });

            // No ToTable call: this entity's table name comes from convention or attributes, like
            // Acao above.
            modelBuilder.Entity<BonusPessoa>(entity =>
            {
                entity.HasKey(e => e.Idmovimento);
            });

            modelBuilder.Entity<CarteirasCedentes>(entity =>
            {
                // Key on IdcarteiraCedente, mapped to CARTEIRAS_CEDENTES.
                entity.HasKey(e => e.IdcarteiraCedente);

                entity.ToTable("CARTEIRAS_CEDENTES");

                // The combination of bank, cedente and carteira must be unique. Two rows may share
                // Idbanco and Cedente as long as Carteira differs, such as "001" and "002".
                entity.HasIndex(e => new { e.Idbanco, e.Cedente, e.Carteira })
                    .HasName("IdvendedorBancoCedente")
                    .IsUnique();

                // Carteira is varchar(3) and Cedente is varchar(20), the same widths used on the
                // CEDENTES table.
                entity.Property(e => e.Carteira)
                    .HasMaxLength(3)
                    .IsUnicode(false);

                entity.Property(e => e.Cedente)
                    .HasMaxLength(20)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<CategoriaPagamento>(entity =>
            {
                entity.HasKey(e => e.Idcategoria);

                entity.ToTable("CATEGORIA_PAGAMENTO");

                // The default is a numeric literal that SQL Server converts to the fixed-length
                // character column. It applies only when EF Core omits the value, that is, while
                // the property is at its CLR default.
                entity.Property(e => e.CategoriaConta)
                    .HasDefaultValueSql("((1))")
                    .IsFixedLength();
            });

            modelBuilder.Entity<Categorias>(entity =>
            {
                // Key on IdCategorias, mapped to CATEGORIAS.
                entity.HasKey(e => e.IdCategorias);

                entity.ToTable("CATEGORIAS");

                // Categoria is both indexed and the foreign key of the self-reference below, so
                // finding all children of a category can use this index.
                entity.HasIndex(e => e.Categoria)
                    .HasName("CATEGORIAS_Categoria_Index");

                entity.HasIndex(e => e.Criacao)
                    .HasName("CATEGORIAS_Criacao_Index");

                entity.Property(e => e.Descricao).HasMaxLength(80);

                // These three numeric defaults of 0 match the CLR default of a numeric property,
                // so a new row starts at 0 whether or not EF Core sends the value.
                entity.Property(e => e.DiasCategoria).HasDefaultValueSql("((0))");

                entity.Property(e => e.PercentualCategoria).HasDefaultValueSql("((0))");

                entity.Property(e => e.ValorMinimo).HasDefaultValueSql("((0))");

                // Categories form a tree inside one table. Categoria holds the key of the parent
                // row, and InverseCategoriaNavigation lists the rows that name this row as parent.
                // A row whose Categoria is null has no parent.
                entity.HasOne(d => d.CategoriaNavigation)
                    .WithMany(p => p.InverseCategoriaNavigation)
                    .HasForeignKey(d => d.Categoria)
                    .HasConstraintName("CATEGORIAS_As_Categorias_FK");
            });

            modelBuilder.Entity<Cedentes>(entity =>
            {
                // The key of CEDENTES is a string, not a number.
                entity.HasKey(e => e.IdCedentes);

                entity.ToTable("CEDENTES");

                // The key is a non-Unicode string of at most 20 characters, and nothing generates
                // it, so every insert must supply a unique value. Foreign keys that refer to it
                // must use a compatible string type.
                entity.Property(e => e.IdCedentes)
                    .HasMaxLength(20)
                    .IsUnicode(false)
                    .ValueGeneratedNever();

                entity.Property(e => e.Carteira)
                    .HasMaxLength(3)
                    .IsUnicode(false);

                // The column name starts with "NNumero", spelled differently from the property's
                // "Nnumero". It holds at most seven non-Unicode characters.
                entity.Property(e => e.NnumeroSeqBoletoRemessa)
                    .HasColumnName("NNumeroSeqBoletoRemessa")
                    .HasMaxLength(7)
                    .IsUnicode(false);

                // ClientSetNull: when a CarteirasCedentes row is deleted, EF Core sets
                // IdCarteirasCedentes to null on the Cedentes it is tracking. The database
                // constraint takes no action, so an untracked Cedentes row that still refers to
                // the deleted row makes the delete fail.
                entity.HasOne(d => d.IdCarteirasCedentesNavigation)
                    .WithMany(p => p.Cedentes)
                    .HasForeignKey(d => d.IdCarteirasCedentes)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("CARTEIRA_CEDENTE_FK");
            });

            modelBuilder.Entity<CedentesInstrucoes>(entity =>
            {
                // Rows here link a cedente to an instruction through two foreign keys.
                entity.HasKey(e => e.IdCedentesInstrucoes);

                entity.ToTable("CEDENTES_INSTRUCOES");

                entity.Property(e => e.Codigo)
                    .HasMaxLength(3)
                    .IsUnicode(false);

                // IdCedentes must hold an existing CEDENTES key, the 20-character string defined
                // above.
                entity.HasOne(d => d.IdCedentesNavigation)
                    .WithMany(p => p.CedentesInstrucoes)
                    .HasForeignKey(d => d.IdCedentes)
                    .HasConstraintName("CEDENTE_INSTRUCOES_FK");

                // The second foreign key points to the instruction row. Each side exposes its own
                // CedentesInstrucoes collection.
                entity.HasOne(d => d.IdinstrucaoCedenteNavigation)
                    .WithMany(p => p.CedentesInstrucoes)
                    .HasForeignKey(d => d.IdinstrucaoCedente)
                    .HasConstraintName("INSTRUCAO_INSTRUCOES_FK");
            });

            modelBuilder.Entity<CertificadosDigitais>(entity =>
            {
                entity.HasKey(e => e.IdCertificadosDigitais);

                entity.ToTable("CERTIFICADOS_DIGITAIS");

                // Certificado is non-Unicode text of maximum size, and Senha is varchar(10).
                entity.Property(e => e.Certificado).IsUnicode(false);

                entity.Property(e => e.Senha)
                    .HasMaxLength(10)
                    .IsUnicode(false);
            });

            // Cest, Cfop and the other lookup tables below keep convention-based column mappings.
            modelBuilder.Entity<Cest>(entity =>
            {
                entity.HasKey(e => e.IdCest);

                entity.ToTable("CEST");
            });

            modelBuilder.Entity<Cfop>(entity =>
            {
                entity.HasKey(e => e.Idcfop);

                entity.ToTable("CFOP");
            });

            modelBuilder.Entity<ClienteExcursao>(entity =>
            {
                // Composite key: one row per pair of excursion and client, so the same client
                // cannot be added twice to one excursion. No navigation properties are configured
                // in this block.
                entity.HasKey(e => new { e.IdExcursao, e.Idcliente });

                entity.ToTable("CLIENTE_EXCURSAO");
            });

            modelBuilder.Entity<Clientes>(entity =>
            {
                // Key on IdClientes, mapped to CLIENTES.
                entity.HasKey(e => e.IdClientes);

                entity.ToTable("CLIENTES");

                // The filter leaves NULL values out of the unique index. Any number of clients may
                // have no catalog code, but two clients with the same non-null code are rejected.
                // The filter text names the database column, so it must change if CODIGO_CATALOGO
                // is ever renamed.
                entity.HasIndex(e => e.CodigoCatalogo)
                    .HasName("CLIENTE_CATALOGO_UK")
                    .IsUnique()
                    .HasFilter("([CODIGO_CATALOGO] IS NOT NULL)");

                entity.Property(e => e.CodigoCatalogo).HasColumnName("CODIGO_CATALOGO");

                // Each client may point to one price row; the price side lists its clients.
                entity.HasOne(d => d.IdprecoNavigation)
                    .WithMany(p => p.Clientes)
                    .HasForeignKey(d => d.Idpreco)
                    .HasConstraintName("CLIENTES_PRECO_FK");

                // The two situation links use different foreign keys and different inverse
                // collections. That lets EF Core keep them apart even if both point at the same
                // principal type.
                entity.HasOne(d => d.IdsituacaoNfeNavigation)
                    .WithMany(p => p.ClientesIdsituacaoNfeNavigation)
                    .HasForeignKey(d => d.SituacaoNfe)
                    .HasConstraintName("CLIENTES_SITUACAO_FK");

                entity.HasOne(d => d.IdsituacaoNfseNavigation)
                    .WithMany(p => p.ClientesIdsituacaoNfseNavigation)
                    .HasForeignKey(d => d.SituacaoNfse)
                    .HasConstraintName("CLIENTES_SITUACAO_NFSE_FK");
            });

            modelBuilder.Entity<Cnae>(entity =>
            {
                // Key on IdCnae, mapped to CNAE.
                entity.HasKey(e => e.IdCnae);

                entity.ToTable("CNAE");

                // Non-unique index on Codigo, so repeated codes are allowed and searches by code
                // avoid a full scan.
                entity.HasIndex(e => e.Codigo)
                    .HasName("CNAE_Codigo_Index");
            });

            modelBuilder.Entity<Composicao>(entity =>
            {
                entity.HasKey(e => e.IdComposicao);

                entity.ToTable("COMPOSICAO");

                // C# does not allow a member to share the name of its enclosing class, so the
                // property is Composicao1 while the column keeps the name Composicao.
                entity.Property(e => e.Composicao1).HasColumnName("Composicao");
            });

            modelBuilder.Entity<ComposicaoProdutos>(entity =>
            {
                entity.HasKey(e => e.IdComposicaoProdutos);

                entity.ToTable("COMPOSICAO_PRODUTOS");

                // Codigo is varchar(25).
                entity.Property(e => e.Codigo)
                    .HasMaxLength(25)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<ConfigSiteApp>(entity =>
            {
                entity.HasKey(e => e.IdConfigSiteApp);

                entity.ToTable("CONFIG_SITE_APP");

                // IosKey is non-Unicode text of maximum size.
                entity.Property(e => e.IosKey).IsUnicode(false);
            });

            modelBuilder.Entity<ConfigTef>(entity =>
            {
                entity.HasKey(e => e.IdConfigTef);

                entity.ToTable("CONFIG_TEF");

                // CaminhoArquivo is varchar(255); a longer path makes the save fail.
                entity.Property(e => e.CaminhoArquivo)
                    .HasMaxLength(255)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<Contador>(entity =>
            {
                entity.HasKey(e => e.IdContador);

                entity.ToTable("CONTADOR");
            });

            modelBuilder.Entity<Contas>(entity =>
            {
                // Key on IdContas, mapped to CONTAS.
                entity.HasKey(e => e.IdContas);

                entity.ToTable("CONTAS");

                // Client and supplier codes have separate non-unique indexes, so each can be
                // searched on its own.
                entity.HasIndex(e => e.CodigoCliente)
                    .HasName("CONTAS_CodigoCliente_Index");

                entity.HasIndex(e => e.CodigoFornecedor)
                    .HasName("CONTAS_CodigoFornecedor_Index");

                // AliquotaIss defaults to 0 and EspecieDocumento to 13 when EF Core omits them. A
                // new row whose EspecieDocumento is left at 0 is therefore stored as 13, and that
                // value is read back.
                entity.Property(e => e.AliquotaIss).HasDefaultValueSql("((0))");

                entity.Property(e => e.EspecieDocumento).HasDefaultValueSql("((13))");

                // The registration fields are varchar(18). EMPRESAS below uses the same widths for
                // InscrMunicipal, InscrSubstTributario, LoginNFe, LoginNFSe, NCM, SenhaNFe and
                // SenhaNFSe.
                entity.Property(e => e.InscrMunicipal)
                    .HasMaxLength(18)
                    .IsUnicode(false);

                entity.Property(e => e.InscrSubstTributario)
                    .HasMaxLength(18)
                    .IsUnicode(false);

                // The column names keep the mixed-case "NFe" and "NFSe" forms, which differ from
                // the property spelling. NFe logins allow 25 characters and NFSe logins allow 40.
                entity.Property(e => e.LoginNfe)
                    .HasColumnName("LoginNFe")
                    .HasMaxLength(25)
                    .IsUnicode(false);

                entity.Property(e => e.LoginNfse)
                    .HasColumnName("LoginNFSe")
                    .HasMaxLength(40)
                    .IsUnicode(false);

                entity.Property(e => e.Ncm)
                    .HasColumnName("NCM")
                    .HasMaxLength(10)
                    .IsUnicode(false);

                entity.Property(e => e.SenhaNfe)
                    .HasColumnName("SenhaNFe")
                    .HasMaxLength(25)
                    .IsUnicode(false);

                entity.Property(e => e.SenhaNfse)
                    .HasColumnName("SenhaNFSe")
                    .HasMaxLength(40)
                    .IsUnicode(false);

                // Tel holds at most 17 non-Unicode characters.
                entity.Property(e => e.Tel)
                    .HasMaxLength(17)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<ContasPagar>(entity =>
            {
                // Key on IdContasPagar, mapped to CONTAS_PAGAR.
                entity.HasKey(e => e.IdContasPagar);

                entity.ToTable("CONTAS_PAGAR");

                // Creation and issue dates have separate non-unique indexes for date-range
                // queries.
                entity.HasIndex(e => e.Criacao)
                    .HasName("CONTAS_PAGAR_Criacao_Index");

                entity.HasIndex(e => e.Emissao)
                    .HasName("CONTAS_PAGAR_Emissao_Index");

                // Filtered unique index: rows with NULL NUM_AUXILIAR are not checked, so many of
                // them are allowed, but two rows with the same non-null value (5 and 5) are
                // rejected. The filter text uses the column name, so it depends on the mapping of
                // NumAuxiliar.
                entity.HasIndex(e => e.NumAuxiliar)
                    .HasName("CONTAS_AUXILIAR_UK")
                    .IsUnique()
                    .HasFilter("([NUM_AUXILIAR] IS NOT NULL)");

                entity.Property(e => e.NumAuxiliar).HasColumnName("NUM_AUXILIAR");

                // Obs is varchar(255).
                entity.Property(e => e.Obs)
                    .HasMaxLength(255)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<ControleAcesso>(entity =>
            {
                entity.HasKey(e => e.IdControleAcesso);

                entity.ToTable("CONTROLE_ACESSO");
            });

            modelBuilder.Entity<Cores>(entity =>
            {
                entity.HasKey(e => e.IdCores);

                entity.ToTable("CORES");
            });

            modelBuilder.Entity<CreditosPessoa>(entity =>
            {
                // Key on IdCreditosPessoa, mapped to CREDITOS_PESSOA.
                entity.HasKey(e => e.IdCreditosPessoa);

                entity.ToTable("CREDITOS_PESSOA");

                // SQL Server datetime stores time in steps of about 3 ms, so 10:30:00.001 is
                // stored as 10:30:00.000 and .002 as .003. A value read back may not equal the
                // DateTime that was saved.
                entity.Property(e => e.Criacao).HasColumnType("datetime");

                // The column "debitos" is lower case while the property is Debitos.
                entity.Property(e => e.Debitos).HasColumnName("debitos");
            });

            modelBuilder.Entity<CupomFiscalVenda>(entity =>
            {
                entity.HasKey(e => e.IdCupomFiscalVenda);

                entity.ToTable("CUPOM_FISCAL_VENDA");

                // When Caixa is left at its CLR default on insert, EF Core omits it and SQL Server
                // stores 20, which is then read back. A new sale with Caixa 0 is saved as 20; only
                // non-default values are sent as given.
                entity.Property(e => e.Caixa).HasDefaultValueSql("((20))");

                // COO and CRZ_TREFECF are upper-case column names for properties spelled with
                // lower-case letters.
                entity.Property(e => e.Coo).HasColumnName("COO");

                entity.Property(e => e.CrzTrefecf).HasColumnName("CRZ_TREFECF");
            });

            modelBuilder.Entity<CuponsDescontos>(entity =>
            {
                entity.HasKey(e => e.IdCuponsDescontos);

                entity.ToTable("CUPONS_DESCONTOS");

                // Cupom is fixed-length, so shorter codes come back padded with trailing spaces.
                entity.Property(e => e.Cupom).IsFixedLength();
            });

            modelBuilder.Entity<Dav>(entity =>
            {
                entity.HasKey(e => e.IdDav);

                entity.ToTable("DAV");

                // Creation time uses datetime, with the same roughly 3 ms rounding as
                // CREDITOS_PESSOA.
                entity.Property(e => e.Criacao).HasColumnType("datetime");
            });

            modelBuilder.Entity<Departamentos>(entity =>
            {
                entity.HasKey(e => e.IdDepartamentos);

                entity.ToTable("DEPARTAMENTOS");
            });

            modelBuilder.Entity<DespesasFuncionarios>(entity =>
            {
                entity.HasKey(e => e.IdDespesasFuncionarios);

                entity.ToTable("DESPESAS_FUNCIONARIOS");
            });

            modelBuilder.Entity<DespesasVeiculos>(entity =>
            {
                entity.HasKey(e => e.IdDespesasVeiculos);

                entity.ToTable("DESPESAS_VEICULOS");
            });

            modelBuilder.Entity<DestinoNfe>(entity =>
            {
                // Key on IdDestinoNfe; Destino is varchar(30).
                entity.HasKey(e => e.IdDestinoNfe);

                entity.ToTable("DESTINO_NFE");

                entity.Property(e => e.Destino)
                    .HasMaxLength(30)
                    .IsUnicode(false);
            });

            // This block sets no key, so EF Core must find one by convention (a property named Id
            // or DetalhesReducaoZId) or from an attribute on the class.
            modelBuilder.Entity<DetalhesReducaoZ>(entity =>
            {
                entity.ToTable("DETALHES_REDUCAO_Z");

                // Cancelamentos, Iss, Percentual, S19, S19aliq and SituacaoTrib all use
                // numeric(12, 2). Each keeps two decimal places at most, so a percentage of 12.345
                // cannot be stored exactly.
                entity.Property(e => e.Cancelamentos).HasColumnType("numeric(12, 2)");

                // These column names differ from their properties only in letter case, and they
                // are set so that raw SQL uses the upper-case forms.
                entity.Property(e => e.Cfopecf).HasColumnName("CFOPECF");

                entity.Property(e => e.Ecffabricacao).HasColumnName("ECFFabricacao");

                entity.Property(e => e.Ecfmodelo).HasColumnName("ECFModelo");

                entity.Property(e => e.IdsituacaoTrib).HasColumnName("IDSituacaoTrib");

                // Indice is varchar(50).
                entity.Property(e => e.Indice)
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.Iss).HasColumnType("numeric(12, 2)");

                entity.Property(e => e.Percentual).HasColumnType("numeric(12, 2)");

                entity.Property(e => e.S19).HasColumnType("numeric(12, 2)");

                entity.Property(e => e.S19aliq).HasColumnType("numeric(12, 2)");

                entity.Property(e => e.SituacaoTrib).HasColumnType("numeric(12, 2)");
            });

            modelBuilder.Entity<Devices>(entity =>
            {
                // Key on IdDevices, mapped to DEVICES.
                entity.HasKey(e => e.IdDevices);

                entity.ToTable("DEVICES");

                // Model allows 200 characters, and Platform and Version allow 50 each, all
                // non-Unicode.
                entity.Property(e => e.Model)
                    .HasMaxLength(200)
                    .IsUnicode(false);

                entity.Property(e => e.Platform)
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.Version)
                    .HasMaxLength(50)
                    .IsUnicode(false);
            });

            // The return tables (header, products and their serial numbers) each keep one
            // integer-style key and convention-based columns; no relationships between them are
            // configured here.
            modelBuilder.Entity<Devolucoes>(entity =>
            {
                entity.HasKey(e => e.IdDevolucoes);

                entity.ToTable("DEVOLUCOES");
            });

            modelBuilder.Entity<DevolucoesProdutos>(entity =>
            {
                entity.HasKey(e => e.IdDevolucoesProdutos);

                entity.ToTable("DEVOLUCOES_PRODUTOS");
            });

            modelBuilder.Entity<DevolucoesProdutosSeriais>(entity =>
            {
                entity.HasKey(e => e.IdDevolucoesProdutosSeriais);

                entity.ToTable("DEVOLUCOES_PRODUTOS_SERIAIS");
            });

            modelBuilder.Entity<Dfe>(entity =>
            {
                entity.HasKey(e => e.IdDfe);

                entity.ToTable("DFE");

                // ProtocoloCancelamentoNfe is non-Unicode text of maximum size.
                entity.Property(e => e.ProtocoloCancelamentoNfe).IsUnicode(false);
            });

            modelBuilder.Entity<DicasHome>(entity =>
            {
                entity.HasKey(e => e.IdDicasHome);

                entity.ToTable("DICAS_HOME");

                // Categoria is varchar(10) and Descricao is non-Unicode text of maximum size.
                entity.Property(e => e.Categoria)
                    .HasMaxLength(10)
                    .IsUnicode(false);

                entity.Property(e => e.Descricao).IsUnicode(false);
            });

            modelBuilder.Entity<DinheiroCupomControle>(entity =>
            {
                // No ToTable call, and the key is three columns (Idvenda, Sequencial, Controle) in
                // that order. Find takes the three values in this order, and the same Idvenda may
                // repeat with other Sequencial or Controle values.
                entity.HasKey(e => new { e.Idvenda, e.Sequencial, e.Controle });
            });

            modelBuilder.Entity<DocumentosEmitidosEcf>(entity =>
            {
                // A document is identified by Coo together with DataMovimento, so the same Coo may
                // repeat on different movement dates.
                entity.HasKey(e => new { e.Coo, e.DataMovimento });

                entity.ToTable("DOCUMENTOS_EMITIDOS_ECF");
            });

            modelBuilder.Entity<DuplicatasNfe>(entity =>
            {
                entity.HasKey(e => e.IdDuplicatasNfe);

                entity.ToTable("DUPLICATAS_NFE");
            });

            modelBuilder.Entity<DuplicatasRecebimento>(entity =>
            {
                // Key on IdDuplicatasRecebimento, mapped to DUPLICATAS_RECEBIMENTO.
                entity.HasKey(e => e.IdDuplicatasRecebimento);

                entity.ToTable("DUPLICATAS_RECEBIMENTO");

                entity.HasIndex(e => e.Emissao)
                    .HasName("DUPLICATAS_RECEBIMENTO_Emissao_Index");

                // Same filtered-unique rule as CONTAS_PAGAR: NULL auxiliary numbers may repeat and
                // non-null ones may not. The filter also refers to the column name NUM_AUXILIAR.
                entity.HasIndex(e => e.NumAuxiliar)
                    .HasName("DUPLICATAS_NUMAUX_UK")
                    .IsUnique()
                    .HasFilter("([NUM_AUXILIAR] IS NOT NULL)");

                entity.Property(e => e.NumAuxiliar).HasColumnName("NUM_AUXILIAR");
            });

            modelBuilder.Entity<Ecf>(entity =>
            {
                entity.HasKey(e => e.IdEcf);

                entity.ToTable("ECF");
            });

            modelBuilder.Entity<EmailContas>(entity =>
            {
                entity.HasKey(e => e.IdEmailContas);

                entity.ToTable("EMAIL_CONTAS");

                // Descricao is varchar(80) and SenhaSmtp is varchar(100).
                entity.Property(e => e.Descricao)
                    .HasMaxLength(80)
                    .IsUnicode(false);

                entity.Property(e => e.SenhaSmtp)
                    .HasMaxLength(100)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<EmaisEnviados>(entity =>
            {
                // No ToTable call, so the table name comes from convention or attributes.
                entity.HasKey(e => e.IdEmaisEnviados);

                // The key property maps to column IDEMAIL and is never generated, so the code that
                // creates a row must assign a unique value first.
                entity.Property(e => e.IdEmaisEnviados)
                    .HasColumnName("IDEMAIL")
                    .ValueGeneratedNever();
            });

            modelBuilder.Entity<EmpresaSinc>(entity =>
            {
                entity.HasKey(e => e.IdEmpresaSinc);

                entity.ToTable("EMPRESA_SINC");
            });

            modelBuilder.Entity<Empresas>(entity =>
            {
                // Key on IdEmpresa, mapped to EMPRESAS.
                entity.HasKey(e => e.IdEmpresa);

                entity.ToTable("EMPRESAS");

                // Non-unique index on Ativo for filtering active companies.
                entity.HasIndex(e => e.Ativo)
                    .HasName("EMPRESAS_Ativo_Index");

                // AliquotaIss defaults to 0, and the column widths that follow are the same as
                // those on CONTAS.
                entity.Property(e => e.AliquotaIss).HasDefaultValueSql("((0))");

                entity.Property(e => e.InscrMunicipal)
                    .HasMaxLength(18)
                    .IsUnicode(false);

                entity.Property(e => e.InscrSubstTributario)
                    .HasMaxLength(18)
                    .IsUnicode(false);

                entity.Property(e => e.LoginNfe)
                    .HasColumnName("LoginNFe")
                    .HasMaxLength(25)
                    .IsUnicode(false);

                entity.Property(e => e.LoginNfse)
                    .HasColumnName("LoginNFSe")
                    .HasMaxLength(40)
                    .IsUnicode(false);

                entity.Property(e => e.Ncm)
                    .HasColumnName("NCM")
                    .HasMaxLength(10)
                    .IsUnicode(false);

                entity.Property(e => e.SenhaNfe)
                    .HasColumnName("SenhaNFe")
                    .HasMaxLength(25)
                    .IsUnicode(false);

                entity.Property(e => e.SenhaNfse)
                    .HasColumnName("SenhaNFSe")
                    .HasMaxLength(40)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<Enderecos>(entity =>
            {
                // Key on IdEnderecos, mapped to ENDERECOS.
                entity.HasKey(e => e.IdEnderecos);

                entity.ToTable("ENDERECOS");

                // CEP is varchar(9), which leaves room for a separator character beside the
                // digits.
                entity.Property(e => e.Cep)
                    .HasColumnName("CEP")
                    .HasMaxLength(9)
                    .IsUnicode(false);

                entity.Property(e => e.Cobranca).IsFixedLength();

                // PRIORI gets a numeric default and Status a quoted one. Both are fixed-length, so
                // a value read back may carry trailing spaces if the column is wider than one
                // character.
                entity.Property(e => e.Priori)
                    .HasColumnName("PRIORI")
                    .HasDefaultValueSql("((1))")
                    .IsFixedLength();

                // numeric(3, 0) holds whole numbers up to 999; 1000 overflows, and fractions
                // cannot be stored.
                entity.Property(e => e.Regiao).HasColumnType("numeric(3, 0)");

                entity.Property(e => e.Status)
                    .HasDefaultValueSql("('1')")
                    .IsFixedLength();

                // Each address may refer to one Uf row through Idunidadefed, the key defined on UF
                // further down. The Uf side lists its addresses in Enderecos.
                entity.HasOne(d => d.IdunidadefedNavigation)
                    .WithMany(p => p.Enderecos)
                    .HasForeignKey(d => d.Idunidadefed)
                    .HasConstraintName("ENDERECOS_UF_FK");
            });

            modelBuilder.Entity<EntradaSaida>(entity =>
            {
                entity.HasKey(e => e.IdEntradaSaida);

                entity.ToTable("ENTRADA_SAIDA");

                // Status gets the literal 'FE' when EF Core omits it on insert, that is, while the
                // property is still null.
                entity.Property(e => e.Status).HasDefaultValueSql("('FE')");
            });

            modelBuilder.Entity<EspecieDocumentoCedentes>(entity =>
            {
                entity.HasKey(e => e.IdEspecieDocumentoCedentes);

                entity.ToTable("ESPECIE_DOCUMENTO_CEDENTES");
            });

            modelBuilder.Entity<EspecificaGruposProd>(entity =>
            {
                entity.HasKey(e => e.IdEspecificaGruposProd);

                entity.ToTable("ESPECIFICA_GRUPOS_PROD");
            });

            modelBuilder.Entity<EspecificaProdutos>(entity =>
            {
                entity.HasKey(e => e.IdEspecificaProdutos);

                entity.ToTable("ESPECIFICA_PRODUTOS");
            });

            // Creation and due dates each have a non-unique index, so date-range searches over
            // account details can use either one.
            modelBuilder.Entity<EspecificacaoContas>(entity =>
            {
                entity.HasKey(e => e.IdEspecificacaoContas);

                entity.ToTable("ESPECIFICACAO_CONTAS");

                entity.HasIndex(e => e.Criacao)
                    .HasName("ESPECIFICACAO_CONTAS_Criacao_Index");

                entity.HasIndex(e => e.DataVencimento)
                    .HasName("ESPECIFICACAO_CONTAS_Vencimento_Index");

                // FormasPagamento is fixed-length, so values are padded with trailing spaces.
                entity.Property(e => e.FormasPagamento).IsFixedLength();
            });

            modelBuilder.Entity<EstadoCivil>(entity =>
            {
                entity.HasKey(e => e.Idcivil);

                entity.ToTable("ESTADO_CIVIL");
            });

            modelBuilder.Entity<EventosAnimais>(entity =>
            {
                // Key on IdEventosAnimais, mapped to EVENTOS_ANIMAIS.
                entity.HasKey(e => e.IdEventosAnimais);

                entity.ToTable("EVENTOS_ANIMAIS");

                // Event dates are date-only.
                entity.Property(e => e.Data).HasColumnType("date");

                // Each event points to one ANIMAIS row through IdAnimais, and the animal lists its
                // events in EventosAnimais.
                entity.HasOne(d => d.IdAnimaisNavigation)
                    .WithMany(p => p.EventosAnimais)
                    .HasForeignKey(d => d.IdAnimais)
                    .HasConstraintName("FK_EVENTOS_ANIMAIS_ANIMAIS");
            });

            modelBuilder.Entity<Excursao>(entity =>
            {
                entity.HasKey(e => e.IdExcursao);

                entity.ToTable("EXCURSAO");
            });

            modelBuilder.Entity<ExerciciosMusculares>(entity =>
            {
                entity.HasKey(e => e.IdExerciciosMusculares);

                entity.ToTable("EXERCICIOS_MUSCULARES");

                // The database name Flag_Inativo differs from the property. The default of 0
                // matches the CLR default, so new rows start at 0.
                entity.Property(e => e.FlagInativo)
                    .HasColumnName("Flag_Inativo")
                    .HasDefaultValueSql("((0))");
            });

            modelBuilder.Entity<ExerciciosMuscularesImagens>(entity =>
            {
                entity.HasKey(e => e.IdExerciciosMuscularesImagens);

                entity.ToTable("EXERCICIOS_MUSCULARES_IMAGENS");
            });

            modelBuilder.Entity<ExigibilidadeIssqn>(entity =>
            {
                entity.HasKey(e => e.IdExigibilidadeIssqn);

                entity.ToTable("EXIGIBILIDADE_ISSQN");
            });

            modelBuilder.Entity<Fabricantes>(entity =>
            {
                entity.HasKey(e => e.IdFabricantes);

                entity.ToTable("FABRICANTES");

                // The index is named "Descricao" in the database but covers Nome. The string must
                // stay as it is to match the existing index.
                entity.HasIndex(e => e.Nome)
                    .HasName("FABRICANTES_Descricao_Index");
            });

            modelBuilder.Entity<FeedBack>(entity =>
            {
                entity.HasKey(e => e.IdFeedBack);

                entity.ToTable("FEED_BACK");

                // Descricao is non-Unicode text of maximum size.
                entity.Property(e => e.Descricao).IsUnicode(false);
            });

            modelBuilder.Entity<Feriados>(entity =>
            {
                entity.HasKey(e => e.IdFeriados);

                entity.ToTable("FERIADOS");

                // Holiday dates are date-only, so any time part is dropped; Descricao is
                // varchar(255).
                entity.Property(e => e.Data).HasColumnType("date");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(255)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<FichasTreino>(entity =>
            {
                entity.HasKey(e => e.IdFichasTreino);

                entity.ToTable("FICHAS_TREINO");
            });

            modelBuilder.Entity<FinalidadeNotaNfe>(entity =>
            {
                entity.HasKey(e => e.IdFinalidadeNotaNfe);

                entity.ToTable("FINALIDADE_NOTA_NFE");
            });

            modelBuilder.Entity<FinalidadeProdutos>(entity =>
            {
                entity.HasKey(e => e.IdFinalidadeProdutos);

                entity.ToTable("FINALIDADE_PRODUTOS");

                // Each Finalidade value may appear only once in the table; a second row with the
                // same value fails on insert.
                entity.HasIndex(e => e.Finalidade)
                    .HasName("FINALIDADE_PRODUTOS_Finalidade_Index")
                    .IsUnique();
            });

            modelBuilder.Entity<FormaEmissaoNfe>(entity =>
            {
                entity.HasKey(e => e.IdFormaEmissaoNfe);

                entity.ToTable("FORMA_EMISSAO_NFE");
            });

            modelBuilder.Entity<FormaPagamento>(entity =>
            {
                entity.HasKey(e => e.IdFormaPagamento);

                entity.ToTable("FORMA_PAGAMENTO");

                // GruposProdutos is non-Unicode text of maximum size.
                entity.Property(e => e.GruposProdutos).IsUnicode(false);
            });

            modelBuilder.Entity<FormaPagamentoNfce>(entity =>
            {
                entity.HasKey(e => e.IdFormaPagamentoNfce);

                entity.ToTable("FORMA_PAGAMENTO_NFCE");
            });

            modelBuilder.Entity<FormasPagamentoOrdemServico>(entity =>
            {
                entity.HasKey(e => e.IdFormasPagamentoOrdemServico);

                entity.ToTable("FORMAS_PAGAMENTO_ORDEM_SERVICO");

                // Same fixed-length CategoriaConta column with a numeric default as
                // CATEGORIA_PAGAMENTO.
                entity.Property(e => e.CategoriaConta)
                    .HasDefaultValueSql("((1))")
                    .IsFixedLength();
            });

            modelBuilder.Entity<Fornecedores>(entity =>
            {
                entity.HasKey(e => e.IdFornecedores);

                entity.ToTable("FORNECEDORES");

                // RazaoSocial is indexed for name searches, and Nome is varchar(40).
                entity.HasIndex(e => e.RazaoSocial)
                    .HasName("FORNECEDORES_RazaoSocial_Index");

                entity.Property(e => e.Nome)
                    .HasMaxLength(40)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<FrequenciaFichaTreino>(entity =>
            {
                entity.HasKey(e => e.IdFrequenciaFichaTreino);

                entity.ToTable("FREQUENCIA_FICHA_TREINO");
            });

            modelBuilder.Entity<FrequenciaPessoa>(entity =>
            {
                entity.HasKey(e => e.IdFrequenciaPessoa);

                entity.ToTable("FREQUENCIA_PESSOA");
            });

            modelBuilder.Entity<Funcionarios>(entity =>
            {
                entity.HasKey(e => e.IdFuncionarios);

                entity.ToTable("FUNCIONARIOS");

                // The index covers RazaoSocial although its database name says Nome; the string
                // has to match the existing index.
                entity.HasIndex(e => e.RazaoSocial)
                    .HasName("FUNCIONARIOS_Nome_Index");
            });

            modelBuilder.Entity<GarantiasProd>(entity =>
            {
                entity.HasKey(e => e.IdGarantiasProd);

                entity.ToTable("GARANTIAS_PROD");
            });

            modelBuilder.Entity<GradeProdutos>(entity =>
            {
                entity.HasKey(e => e.IdGradeProdutos);

                entity.ToTable("GRADE_PRODUTOS");

                // numeric(15, 0) keeps whole numbers of up to 15 digits, so a stock limit of 2.5
                // cannot be stored exactly.
                entity.Property(e => e.EstoqueMax).HasColumnType("numeric(15, 0)");

                entity.Property(e => e.EstoqueMinimo).HasColumnType("numeric(15, 0)");
            });

            modelBuilder.Entity<GrupoContas>(entity =>
            {
                entity.HasKey(e => e.IdGrupoContas);

                entity.ToTable("GRUPO_CONTAS");
            });

            modelBuilder.Entity<GrupoFormaPagamento>(entity =>
            {
                entity.HasKey(e => e.IdGrupoFormaPagamento);

                entity.ToTable("GRUPO_FORMA_PAGAMENTO");
            });

            modelBuilder.Entity<GruposMusculares>(entity =>
            {
                entity.HasKey(e => e.IdGruposMusculares);

                entity.ToTable("GRUPOS_MUSCULARES");

                // Nome is non-Unicode text of maximum size, and StInativo starts at 0 on new rows.
                entity.Property(e => e.Nome).IsUnicode(false);

                entity.Property(e => e.StInativo).HasDefaultValueSql("((0))");
            });

            modelBuilder.Entity<GruposPessoa>(entity =>
            {
                entity.HasKey(e => e.IdGruposPessoa);

                entity.ToTable("GRUPOS_PESSOA");
            });

            modelBuilder.Entity<HistoricoSinc>(entity =>
            {
                entity.HasKey(e => e.IdHistoricoSinc);

                entity.ToTable("HISTORICO_SINC");

                // DhTransmitido keeps date and time as datetime, while DtTransmitido keeps only
                // the date. Txterro is non-Unicode text of maximum size.
                entity.Property(e => e.DhTransmitido).HasColumnType("datetime");

                entity.Property(e => e.DtTransmitido).HasColumnType("date");

                entity.Property(e => e.Txterro).IsUnicode(false);
            });

            modelBuilder.Entity<IdentificaPresencialNfe>(entity =>
            {
                entity.HasKey(e => e.IdIdentificaPresencialNfe);

                entity.ToTable("IDENTIFICA_PRESENCIAL_NFE");
            });

            modelBuilder.Entity<ImagensAnimais>(entity =>
            {
                entity.HasKey(e => e.IdImagensAnimais);

                entity.ToTable("IMAGENS_ANIMAIS");
            });

            modelBuilder.Entity<ImagensOs>(entity =>
            {
                entity.HasKey(e => e.IdImagensOs);

                entity.ToTable("IMAGENS_OS");

                // Arquivo and Observacao use the text column type and DataHora uses datetime. text
                // columns cannot be compared with = in SQL Server, so filters on them need LIKE or
                // a conversion.
                entity.Property(e => e.Arquivo).HasColumnType("text");

                entity.Property(e => e.DataHora).HasColumnType("datetime");

                entity.Property(e => e.Observacao).HasColumnType("text");
            });

            modelBuilder.Entity<ImpNaoFiscais>(entity =>
            {
                entity.HasKey(e => e.IdImpNaoFiscais);

                entity.ToTable("IMP_NAO_FISCAIS");

                // FLOBRIGATORIO is an upper-case column name for the property Flobrigatorio.
                entity.Property(e => e.Flobrigatorio).HasColumnName("FLOBRIGATORIO");
            });

            modelBuilder.Entity<InfoSoftware>(entity =>
            {
                entity.HasKey(e => e.IdInfoSoftware);

                entity.ToTable("INFO_SOFTWARE");
            });

            modelBuilder.Entity<Instituicao>(entity =>
            {
                entity.HasKey(e => e.IdInstituicao);

                entity.ToTable("INSTITUICAO");
            });

            // No ToTable call, so the table name comes from convention or attributes.
            modelBuilder.Entity<InsumosPessoa>(entity =>
            {
                entity.HasKey(e => e.IdInsumosPessoa);
            });

            modelBuilder.Entity<ItensBalancos>(entity =>
            {
                entity.HasKey(e => e.IdItensBalancos);

                entity.ToTable("ITENS_BALANCOS");

                // ItemDesativado is fixed-length with trailing-space padding.
                entity.Property(e => e.ItemDesativado).IsFixedLength();
            });

            // The item tables that follow (cupom, DAV, entrada e saida, transferencia, pre-venda
            // and others, plus their serial-number tables) each set only a key and a table name.
            // Their relationships to the header tables are not configured in these blocks.
            modelBuilder.Entity<ItensCupomFiscal>(entity =>
            {
                entity.HasKey(e => e.IdItensCupomFiscal);

                entity.ToTable("ITENS_CUPOM_FISCAL");
            });

            modelBuilder.Entity<ItensCupomFiscalSeriais>(entity =>
            {
                entity.HasKey(e => e.IdItensCupomFiscalSeriais);

                entity.ToTable("ITENS_CUPOM_FISCAL_SERIAIS");
            });

            modelBuilder.Entity<ItensDav>(entity =>
            {
                entity.HasKey(e => e.IdItensDav);

                entity.ToTable("ITENS_DAV");
            });

            modelBuilder.Entity<ItensDavseriais>(entity =>
            {
                entity.HasKey(e => e.IdItensDavseriais);

                entity.ToTable("ITENS_DAVSERIAIS");
            });

            modelBuilder.Entity<ItensDespesasFuncionarios>(entity =>
            {
                entity.HasKey(e => e.IdItensDespesasFuncionarios);

                entity.ToTable("ITENS_DESPESAS_FUNCIONARIOS");
            });

            modelBuilder.Entity<ItensDinheiroCupomControle>(entity =>
            {
                entity.HasKey(e => e.IdItensDinheiroCupomControle);

                entity.ToTable("ITENS_DINHEIRO_CUPOM_CONTROLE");
            });

            modelBuilder.Entity<ItensEntradaSaida>(entity =>
            {
                // The key property is named IditenNota and does not follow the Id plus class-name
                // pattern of its neighbours, so code that looks keys up by name must use this
                // spelling.
                entity.HasKey(e => e.IditenNota);

                entity.ToTable("ITENS_ENTRADA_SAIDA");
            });

            modelBuilder.Entity<ItensEntradaSaidaSeriais>(entity =>
            {
                entity.HasKey(e => e.IdItensEntradaSaidaSeriais);

                entity.ToTable("ITENS_ENTRADA_SAIDA_SERIAIS");
            });

            modelBuilder.Entity<ItensFichasTreino>(entity =>
            {
                entity.HasKey(e => e.IdItensFichasTreino);

                entity.ToTable("ITENS_FICHAS_TREINO");
            });

            modelBuilder.Entity<ItensGradeProdutos>(entity =>
            {
                entity.HasKey(e => e.IdItensGradeProdutos);

                entity.ToTable("ITENS_GRADE_PRODUTOS");
            });

            modelBuilder.Entity<ItensMultiTransf>(entity =>
            {
                entity.HasKey(e => e.IdItensMultiTransf);

                entity.ToTable("ITENS_MULTI_TRANSF");
            });

            modelBuilder.Entity<ItensMultiTransfSeriais>(entity =>
            {
                entity.HasKey(e => e.IdItensMultiTransfSeriais);

                entity.ToTable("ITENS_MULTI_TRANSF_SERIAIS");
            });

            modelBuilder.Entity<ItensNfe>(entity =>
            {
                entity.HasKey(e => e.IdItensNfe);

                entity.ToTable("ITENS_NFE");
            });

            modelBuilder.Entity<ItensNfeseriais>(entity =>
            {
                entity.HasKey(e => e.IdItensNfeseriais);

                entity.ToTable("ITENS_NFESERIAIS");
            });

            modelBuilder.Entity<ItensNotaMultiTransf>(entity =>
            {
                entity.HasKey(e => e.IdItensNotaMultiTransf);

                entity.ToTable("ITENS_NOTA_MULTI_TRANSF");
            });

            modelBuilder.Entity<ItensPreVenda>(entity =>
            {
                entity.HasKey(e => e.IdItensPreVenda);

                entity.ToTable("ITENS_PRE_VENDA");
            });

            modelBuilder.Entity<ItensPreVendaSeriais>(entity =>
            {
                entity.HasKey(e => e.IdItensPreVendaSeriais);

                entity.ToTable("ITENS_PRE_VENDA_SERIAIS");
            });

            modelBuilder.Entity<ItensTransferencia>(entity =>
            {
                entity.HasKey(e => e.IdItensTransferencia);

                entity.ToTable("ITENS_TRANSFERENCIA");
            });

            modelBuilder.Entity<ItensTransferenciaSeriais>(entity =>
            {
                entity.HasKey(e => e.IdItensTransferenciaSeriais);

                entity.ToTable("ITENS_TRANSFERENCIA_SERIAIS");
            });

            modelBuilder.Entity<LivroVisitas>(entity =>
            {
                entity.HasKey(e => e.IdLivroVisitas);

                entity.ToTable("LIVRO_VISITAS");

                // The visit date and the visit time are stored apart: date for the day and time(7)
                // for the time, precise to 100 nanoseconds. Destino is non-Unicode text of maximum
                // size.
                entity.Property(e => e.DataVisitante).HasColumnType("date");

                entity.Property(e => e.Destino).IsUnicode(false);

                entity.Property(e => e.HoraVisitante).HasColumnType("time(7)");
            });

            modelBuilder.Entity<LogAtividades>(entity =>
            {
                // Key on IdLogAtividades, mapped to LOG_ATIVIDADES.
                entity.HasKey(e => e.IdLogAtividades);

                entity.ToTable("LOG_ATIVIDADES");

                // ATIV is nvarchar(50). When EF Core omits it, SQL Server writes the literal
                // 'FRENTE DE CAIXA'.
                entity.Property(e => e.Ativ)
                    .HasColumnName("ATIV")
                    .HasMaxLength(50)
                    .HasDefaultValueSql("('FRENTE DE CAIXA')");

                // CANCELADO is fixed-length with a default of 0, applied when the property is left
                // at its CLR default on insert.
                entity.Property(e => e.Cancelado)
                    .HasColumnName("CANCELADO")
                    .HasDefaultValueSql("((0))")
                    .IsFixedLength();

                entity.Property(e => e.Criacao).HasColumnType("datetime");

                // The four numeric defaults of 0 match the CLR default, so unset amounts on a new
                // log row are stored as 0.
                entity.Property(e => e.Numroper).HasDefaultValueSql("((0))");

                entity.Property(e => e.Valorfin).HasDefaultValueSql("((0))");

                entity.Property(e => e.Valorlido).HasDefaultValueSql("((0))");

                entity.Property(e => e.Valornota).HasDefaultValueSql("((0))");
            });

            modelBuilder.Entity<LogErrosAlertas>(entity =>
            {
                entity.HasKey(e => e.IdLogErrosAlertas);

                entity.ToTable("LOG_ERROS_ALERTAS");

                // Origem is non-Unicode text of maximum size.
                entity.Property(e => e.Origem).IsUnicode(false);
            });

            modelBuilder.Entity<MaloteCuponsFiscais>(entity =>
            {
                entity.HasKey(e => e.IdMaloteCuponsFiscais);

                entity.ToTable("MALOTE_CUPONS_FISCAIS");

                // DataMalote is date-only, and StMalote starts at 0.
                entity.Property(e => e.DataMalote).HasColumnType("date");

                entity.Property(e => e.StMalote).HasDefaultValueSql("((0))");
            });

            modelBuilder.Entity<MaloteMovimentos>(entity =>
            {
                entity.HasKey(e => e.IdMaloteMovimentos);

                entity.ToTable("MALOTE_MOVIMENTOS");

                // DataLancamento is datetime. Status and TipoMovimento default to 0, and
                // TipoMovimento is also fixed-length.
                entity.Property(e => e.DataLancamento).HasColumnType("datetime");

                entity.Property(e => e.Status).HasDefaultValueSql("((0))");

                entity.Property(e => e.TipoMovimento)
                    .HasDefaultValueSql("((0))")
                    .IsFixedLength();
            });

            modelBuilder.Entity<MaloteValoresInformados>(entity =>
            {
                entity.HasKey(e => e.IdMaloteValoresInformados);

                entity.ToTable("MALOTE_VALORES_INFORMADOS");
            });

            modelBuilder.Entity<ManifestacaoNfe>(entity =>
            {
                entity.HasKey(e => e.IdManifestacaoNfe);

                entity.ToTable("MANIFESTACAO_NFE");

                // Three column names differ from their properties in case: IDOrigemManifest,
                // justificativa and nItem.
                entity.Property(e => e.IdorigemManifest).HasColumnName("IDOrigemManifest");

                entity.Property(e => e.Justificativa).HasColumnName("justificativa");

                entity.Property(e => e.Nitem).HasColumnName("nItem");
            });

            modelBuilder.Entity<Marcas>(entity =>
            {
                entity.HasKey(e => e.IdMarcas);

                entity.ToTable("MARCAS");

                // Creation date and Marca have separate non-unique indexes; the Marca index
                // carries the database name "Descricao".
                entity.HasIndex(e => e.Criacao)
                    .HasName("MARCAS_Criacao_Index");

                entity.HasIndex(e => e.Marca)
                    .HasName("MARCAS_Descricao_Index");
            });

            modelBuilder.Entity<MensagemHome>(entity =>
            {
                entity.HasKey(e => e.IdMensagemHome);

                entity.ToTable("MENSAGEM_HOME");

                // Descricao is non-Unicode text of maximum size, and Titulo is varchar(100).
                entity.Property(e => e.Descricao).IsUnicode(false);

                entity.Property(e => e.Titulo)
                    .HasMaxLength(100)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<MensagensPessoaConta>(entity =>
            {
                entity.HasKey(e => e.IdMensagensPessoaConta);

                entity.ToTable("MENSAGENS_PESSOA_CONTA");
            });

            modelBuilder.Entity<MenuSistema>(entity =>
            {
                entity.HasKey(e => e.IdMenuSistema);

                entity.ToTable("MENU_SISTEMA");
            });

            modelBuilder.Entity<MenuSistemaPerfil>(entity =>
            {
                entity.HasKey(e => e.IdMenuSistemaPerfil);

                entity.ToTable("MENU_SISTEMA_PERFIL");
            });

            // The lookup tables that follow have short non-Unicode descriptions capped at 30, 20
            // or 255 characters; longer values fail on save.
            modelBuilder.Entity<ModalidadeBaseCalculoIcms>(entity =>
            {
                entity.HasKey(e => e.Idmodalidade);

                entity.ToTable("MODALIDADE_BASE_CALCULO_ICMS");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(30)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<ModalidadeFrete>(entity =>
            {
                entity.HasKey(e => e.Idmodfrete);

                entity.ToTable("MODALIDADE_FRETE");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(20)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<ModalidadePagamento>(entity =>
            {
                entity.HasKey(e => e.IdModalidadePagamento);

                entity.ToTable("MODALIDADE_PAGAMENTO");
            });

            modelBuilder.Entity<Modelos>(entity =>
            {
                entity.HasKey(e => e.IdModelos);

                entity.ToTable("MODELOS");

                // Creation date and Descricao each have a non-unique index.
                entity.HasIndex(e => e.Criacao)
                    .HasName("MODELOS_Criacao_Index");

                entity.HasIndex(e => e.Descricao)
                    .HasName("MODELOS_Modelo_Index");
            });

            modelBuilder.Entity<Modulo>(entity =>
            {
                entity.HasKey(e => e.IdModulo);

                entity.ToTable("MODULO");

                // Icone is varchar(20) and Nome is varchar(50).
                entity.Property(e => e.Icone)
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.Nome)
                    .HasMaxLength(50)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<MotivoDesoneracaoIcms>(entity =>
            {
                entity.HasKey(e => e.Idmotivo);

                entity.ToTable("MOTIVO_DESONERACAO_ICMS");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(255)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<MovimentoBonusPessoa>(entity =>
            {
                entity.HasKey(e => e.IdMovimentoBonusPessoa);

                entity.ToTable("MOVIMENTO_BONUS_PESSOA");

                // Debitado is fixed-length, so compare it only after trimming.
                entity.Property(e => e.Debitado).IsFixedLength();
            });

            modelBuilder.Entity<MovimentoContaPessoa>(entity =>
            {
                entity.HasKey(e => e.IdMovimentoContaPessoa);

                entity.ToTable("MOVIMENTO_CONTA_PESSOA");
            });

            modelBuilder.Entity<MovimentoInsumosPessoa>(entity =>
            {
                entity.HasKey(e => e.IdMovimentoInsumosPessoa);

                entity.ToTable("MOVIMENTO_INSUMOS_PESSOA");
            });

            modelBuilder.Entity<MultiTransf>(entity =>
            {
                entity.HasKey(e => e.IdMultiTransf);

                entity.ToTable("MULTI_TRANSF");

                // Aprovacao and DataBaixa are datetime, with the roughly 3 ms rounding described
                // for CREDITOS_PESSOA. Baixa is fixed-length.
                entity.Property(e => e.Aprovacao).HasColumnType("datetime");

                entity.Property(e => e.Baixa).IsFixedLength();

                entity.Property(e => e.DataBaixa).HasColumnType("datetime");
            });

            modelBuilder.Entity<Municipios>(entity =>
            {
                entity.HasKey(e => e.Idmunicipio);

                entity.ToTable("MUNICIPIOS");
            });

            modelBuilder.Entity<NaturezaOperacaoNfe>(entity =>
            {
                entity.HasKey(e => e.IdNaturezaOperacaoNfe);

                entity.ToTable("NATUREZA_OPERACAO_NFE");

                // IcmsMG and IDTipoPagImp are mapped to column names whose case differs from the
                // properties.
                entity.Property(e => e.IcmsMg).HasColumnName("IcmsMG");

                entity.Property(e => e.IdtipoPagImp).HasColumnName("IDTipoPagImp");

                // The class is already named NaturezaOperacaoNfe, and C# forbids a member with its
                // class's name. The property is therefore NaturezaOperacaoNfe1, mapped to column
                // Natureza_OperacaoNfe as varchar(60).
                entity.Property(e => e.NaturezaOperacaoNfe1)
                    .HasColumnName("Natureza_OperacaoNfe")
                    .HasMaxLength(60)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<NaturezaOperacaoRps>(entity =>
            {
                entity.HasKey(e => e.IdNaturezaOperacaoRps);

                entity.ToTable("NATUREZA_OPERACAO_RPS");

                // The key property maps to column IDNATOPRPS. Left to convention, an integer key
                // like this is database-generated.
                entity.Property(e => e.IdNaturezaOperacaoRps).HasColumnName("IDNATOPRPS");
            });

            modelBuilder.Entity<Ncm>(entity =>
            {
                entity.HasKey(e => e.Idncm);

                entity.ToTable("NCM");
            });

            modelBuilder.Entity<Nfe>(entity =>
            {
                // Key on IdNfe, mapped to NFE.
                entity.HasKey(e => e.IdNfe);

                entity.ToTable("NFE");

                // Emissao keeps only the date, and NFEId is varchar(255).
                entity.Property(e => e.Emissao).HasColumnType("date");

                entity.Property(e => e.Nfeid)
                    .HasColumnName("NFEId")
                    .HasMaxLength(255)
                    .IsUnicode(false);

                // Tipo_Prestador is fixed-length with a numeric default, applied only while the
                // property is at its CLR default on insert.
                entity.Property(e => e.TipoPrestador)
                    .HasColumnName("Tipo_Prestador")
                    .HasDefaultValueSql("((1))")
                    .IsFixedLength();

                // An NFE row may refer to one status and one type row. Each principal lists its
                // notes in a collection named Nfe.
                entity.HasOne(d => d.IdStatusNfeNavigation)
                    .WithMany(p => p.Nfe)
                    .HasForeignKey(d => d.IdStatusNfe)
                    .HasConstraintName("NFE_STATUS_NFE_FK");

                entity.HasOne(d => d.IdTipoNfeNavigation)
                    .WithMany(p => p.Nfe)
                    .HasForeignKey(d => d.IdTipoNfe)
                    .HasConstraintName("NFE_TIPO_NFE_UK");
            });

            modelBuilder.Entity<Nfeimportadas>(entity =>
            {
                entity.HasKey(e => e.IdNfeimportadas);

                entity.ToTable("NFEIMPORTADAS");

                // The key property maps to column IDSITEFNFEIMP.
                entity.Property(e => e.IdNfeimportadas).HasColumnName("IDSITEFNFEIMP");
            });

            modelBuilder.Entity<Nfeinutilizadas>(entity =>
            {
                entity.HasKey(e => e.IdNfeinutilizadas);

                entity.ToTable("NFEINUTILIZADAS");

                // Same Emissao and NFEId mappings as NFE, so the two tables keep matching widths
                // for these columns.
                entity.Property(e => e.Emissao).HasColumnType("date");

                entity.Property(e => e.Nfeid)
                    .HasColumnName("NFEId")
                    .HasMaxLength(255)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<NomeContas>(entity =>
            {
                entity.HasKey(e => e.IdNomeContas);

                entity.ToTable("NOME_CONTAS");
            });

            modelBuilder.Entity<ObjetosProd>(entity =>
            {
                entity.HasKey(e => e.IdObjetosProd);

                entity.ToTable("OBJETOS_PROD");
            });

            modelBuilder.Entity<ObjetosRemovidos>(entity =>
            {
                entity.HasKey(e => e.IdObjetosRemovidos);

                entity.ToTable("OBJETOS_REMOVIDOS");

                // Removal date and time are stored in separate date and time(7) columns.
                entity.Property(e => e.DataRemocao).HasColumnType("date");

                entity.Property(e => e.HoraRemocao).HasColumnType("time(7)");
            });

            modelBuilder.Entity<OrdemServico>(entity =>
            {
                // Key on IdOrdemServico, mapped to ORDEM_SERVICO.
                entity.HasKey(e => e.IdOrdemServico);

                entity.ToTable("ORDEM_SERVICO");

                // ChecklistOs uses the text column type, LeuTermos is fixed-length, and
                // StatusContasPagar starts at 0.
                entity.Property(e => e.ChecklistOs).HasColumnType("text");

                entity.Property(e => e.LeuTermos).IsFixedLength();

                entity.Property(e => e.StatusContasPagar).HasDefaultValueSql("((0))");

                // One-to-one: the principal has a single OrdemServico reference rather than a
                // collection. EF Core gives the dependent's foreign key Idnota a unique index by
                // convention, so at most one order can point to any given note.
                entity.HasOne(d => d.IdnotaNavigation)
                    .WithOne(p => p.OrdemServico)
                    .HasForeignKey<OrdemServico>(d => d.Idnota)
                    .HasConstraintName("OS_NFE_FK");
            });

            modelBuilder.Entity<OrdemServicoGenerica>(entity =>
            {
                entity.HasKey(e => e.IdOrdemServicoGenerica);

                entity.ToTable("ORDEM_SERVICO_GENERICA");

                // Cortesia is varchar(5).
                entity.Property(e => e.Cortesia)
                    .HasMaxLength(5)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<OrigemIcms>(entity =>
            {
                entity.HasKey(e => e.IdOrigemIcms);

                entity.ToTable("ORIGEM_ICMS");
            });

            modelBuilder.Entity<PagamentoComissoes>(entity =>
            {
                // No ToTable call, so the table name comes from convention or attributes.
                entity.HasKey(e => e.IdPagamentoComissoes);
            });

            modelBuilder.Entity<PagamentoExcursao>(entity =>
            {
                entity.HasKey(e => e.IdPagamentoExcursao);

                entity.ToTable("PAGAMENTO_EXCURSAO");
            });

            modelBuilder.Entity<PagamentoOrdemServico>(entity =>
            {
                entity.HasKey(e => e.IdPagamentoOrdemServico);

                entity.ToTable("PAGAMENTO_ORDEM_SERVICO");

                // Each payment points to one payment form, and the form lists these payments in
                // PagamentoOrdemServico. The generic variant below uses its own inverse collection
                // on the same principal.
                entity.HasOne(d => d.IdFormasPagamentoOrdemServicoNavigation)
                    .WithMany(p => p.PagamentoOrdemServico)
                    .HasForeignKey(d => d.IdFormasPagamentoOrdemServico)
                    .HasConstraintName("PAGAMENTO_FORMA_PAG_OS");
            });

            modelBuilder.Entity<PagamentoOrdemServicoGenerica>(entity =>
            {
                entity.HasKey(e => e.IdPagamentoOrdemServicoGenerica);

                entity.ToTable("PAGAMENTO_ORDEM_SERVICO_GENERICA");

                entity.HasOne(d => d.IdFormasPagamentoOrdemServicoNavigation)
                    .WithMany(p => p.PagamentoOrdemServicoGenerica)
                    .HasForeignKey(d => d.IdFormasPagamentoOrdemServico)
                    .HasConstraintName("PAGAMENTO_FORMA_PAG_OS_GENERICA");
            });

            modelBuilder.Entity<PagamentosAdm>(entity =>
            {
                // No ToTable call; DataPagto is datetime.
                entity.HasKey(e => e.IdPagamentosAdm);

                entity.Property(e => e.DataPagto).HasColumnType("datetime");
            });

            modelBuilder.Entity<PagamentosCupomFiscal>(entity =>
            {
                entity.HasKey(e => e.IdPagamentosCupomFiscal);

                entity.ToTable("PAGAMENTOS_CUPOM_FISCAL");

                // ADMCNPJ is varchar(40).
                entity.Property(e => e.Admcnpj)
                    .HasColumnName("ADMCNPJ")
                    .HasMaxLength(40)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<PagamentosNfce>(entity =>
            {
                entity.HasKey(e => e.IdPagamentosNfce);

                entity.ToTable("PAGAMENTOS_NFCE");

                // Cnpj is nvarchar(14) with a non-null database default, used when the property is
                // left null on insert.
                entity.Property(e => e.Cnpj)
                    .HasMaxLength(14)
                    .HasDefaultValueSql("('')");
            });

            modelBuilder.Entity<Paises>(entity =>
            {
                entity.HasKey(e => e.Idpais);

                entity.ToTable("PAISES");
            });

            modelBuilder.Entity<ParametrizacaoPreco>(entity =>
            {
                entity.HasKey(e => e.IdParametrizacaoPreco);

                entity.ToTable("PARAMETRIZACAO_PRECO");
            });

            modelBuilder.Entity<ParametrosGerais>(entity =>
            {
                entity.HasKey(e => e.IdParametrosGerais);

                entity.ToTable("PARAMETROS_GERAIS");

                // The text fields here are non-Unicode of maximum size, except PosicaoCorpo, which
                // uses the ntext type.
                entity.Property(e => e.Certificado).IsUnicode(false);

                entity.Property(e => e.CodigoPainelInformativoSite).IsUnicode(false);

                entity.Property(e => e.E1)
                    .HasColumnName("E1")
                    .IsUnicode(false);

                entity.Property(e => e.PosicaoCorpo).HasColumnType("ntext");

                entity.Property(e => e.RodapeTexto).IsUnicode(false);

                // SSIDONT_EF is the database spelling for the property SsidontEf.
                entity.Property(e => e.SsidontEf).HasColumnName("SSIDONT_EF");

                entity.Property(e => e.Url).IsUnicode(false);
            });

            modelBuilder.Entity<PedidosAuditoriaExterna>(entity =>
            {
                entity.HasKey(e => e.IdPedidosAuditoriaExterna);

                entity.ToTable("PEDIDOS_AUDITORIA_EXTERNA");

                // ModeloFatura is varchar(2), and PEDIDO_B is non-Unicode text of maximum size.
                entity.Property(e => e.ModeloFatura)
                    .HasMaxLength(2)
                    .IsUnicode(false);

                entity.Property(e => e.PedidoB)
                    .HasColumnName("PEDIDO_B")
                    .IsUnicode(false);
            });

            modelBuilder.Entity<Perfil>(entity =>
            {
                entity.HasKey(e => e.IdPerfil);

                entity.ToTable("PERFIL");

                // Nome is varchar(25).
                entity.Property(e => e.Nome)
                    .HasMaxLength(25)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<Permissoes>(entity =>
            {
                entity.HasKey(e => e.IdPermissoes);

                entity.ToTable("PERMISSOES");

                // UserNome is nvarchar(50), so it keeps Unicode characters.
                entity.Property(e => e.UserNome).HasMaxLength(50);
            });

            modelBuilder.Entity<Pessoa>(entity =>
            {
                // Key on IdPessoa, mapped to PESSOA.
                entity.HasKey(e => e.IdPessoa);

                entity.ToTable("PESSOA");

                // CartaoBonus is fixed-length, and ChaveMaquina is varchar(255).
                entity.Property(e => e.CartaoBonus).IsFixedLength();

                entity.Property(e => e.ChaveMaquina)
                    .HasMaxLength(255)
                    .IsUnicode(false);

                // Three ordinary links: to a funcionario, to a person group and to a profile. Each
                // has a named constraint and its own inverse collection.
                entity.HasOne(d => d.IdfuncionarioNavigation)
                    .WithMany(p => p.PessoaIdfuncionarioNavigation)
                    .HasForeignKey(d => d.Idfuncionario)
                    .HasConstraintName("PESSOA_Funcionario_FK");

                entity.HasOne(d => d.IdGruposPessoaNavigation)
                    .WithMany(p => p.Pessoa)
                    .HasForeignKey(d => d.IdGruposPessoa)
                    .HasConstraintName("PESSOA_GRUPO_FK");

                entity.HasOne(d => d.IdperfilNavigation)
                    .WithMany(p => p.Pessoa)
                    .HasForeignKey(d => d.Idperfil)
                    .HasConstraintName("PESSOA_PERFIL_FK");

                // One-to-one relationship inside PESSOA whose foreign key is the primary key
                // IdPessoa itself. The referenced row is the PESSOA row with the same IdPessoa
                // value, and the inverse reference is InverseIdPessoaNavigation.
                entity.HasOne(d => d.IdPessoaNavigation)
                    .WithOne(p => p.InverseIdPessoaNavigation)
                    .HasForeignKey<Pessoa>(d => d.IdPessoa)
                    .HasConstraintName("PESSOA_FK");
            });

            modelBuilder.Entity<PlanosPessoa>(entity =>
            {
                // No ToTable call, so the table name comes from convention or attributes.
                entity.HasKey(e => e.IdPlanosPessoa);
            });

            modelBuilder.Entity<PreVendas>(entity =>
            {
                entity.HasKey(e => e.IdPreVendas);

                entity.ToTable("PRE_VENDAS");
            });

            modelBuilder.Entity<Produtos>(entity =>
            {
                // No ToTable call either. Cest is varchar(7), and Conferido is fixed-length.
                entity.HasKey(e => e.IdProdutos);

                entity.Property(e => e.Cest)
                    .HasMaxLength(7)
                    .IsUnicode(false);

                entity.Property(e => e.Conferido).IsFixedLength();
            });

            // The product side tables (base, stock, suppliers, taxes, service-order items and
            // serial numbers) mostly set only a key and a table name.
            modelBuilder.Entity<ProdutosBase>(entity =>
            {
                entity.HasKey(e => e.IdProdutosBase);

                entity.ToTable("PRODUTOS_BASE");
            });

            modelBuilder.Entity<ProdutosEstoque>(entity =>
            {
                entity.HasKey(e => e.IdProdutosEstoque);

                entity.ToTable("PRODUTOS_ESTOQUE");
            });

            modelBuilder.Entity<ProdutosFornecedorIpi>(entity =>
            {
                entity.HasKey(e => e.IdProdutosFornecedorIpi);

                entity.ToTable("PRODUTOS_FORNECEDOR_IPI");
            });

            modelBuilder.Entity<ProdutosFornecedores>(entity =>
            {
                entity.HasKey(e => e.IdProdutosFornecedores);

                entity.ToTable("PRODUTOS_FORNECEDORES");
            });

            modelBuilder.Entity<ProdutosHistMudanca>(entity =>
            {
                entity.HasKey(e => e.IdProdutosHistMudanca);

                entity.ToTable("PRODUTOS_HIST_MUDANCA");

                // Data is datetime and defaults to the server's current date and time. Leaving the
                // property at its CLR default on insert stamps the row with the server clock, and
                // EF Core reads that value back.
                entity.Property(e => e.Data)
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");
            });

            modelBuilder.Entity<ProdutosIcms>(entity =>
            {
                entity.HasKey(e => e.IdProdutosIcms);

                entity.ToTable("PRODUTOS_ICMS");
            });

            modelBuilder.Entity<ProdutosImagens>(entity =>
            {
                entity.HasKey(e => e.IdProdutosImagens);

                entity.ToTable("PRODUTOS_IMAGENS");

                // Arquivo is non-Unicode text of maximum size.
                entity.Property(e => e.Arquivo).IsUnicode(false);
            });

            modelBuilder.Entity<ProdutosInfo>(entity =>
            {
                entity.HasKey(e => e.IdProdutosInfo);

                entity.ToTable("PRODUTOS_INFO");

                // FLAG_CFOPPROC is the database name for FlagCfopproc.
                entity.Property(e => e.FlagCfopproc).HasColumnName("FLAG_CFOPPROC");
            });

            modelBuilder.Entity<ProdutosIpi>(entity =>
            {
                entity.HasKey(e => e.IdProdutosIpi);

                entity.ToTable("PRODUTOS_IPI");
            });

            modelBuilder.Entity<ProdutosIssqn>(entity =>
            {
                entity.HasKey(e => e.IdProdutosIssqn);

                entity.ToTable("PRODUTOS_ISSQN");
            });

            modelBuilder.Entity<ProdutosOrdemServico>(entity =>
            {
                entity.HasKey(e => e.IdProdutosOrdemServico);

                entity.ToTable("PRODUTOS_ORDEM_SERVICO");
            });

            modelBuilder.Entity<ProdutosOrdemServicoGenerica>(entity =>
            {
                entity.HasKey(e => e.IdProdutosOrdemServicoGenerica);

                entity.ToTable("PRODUTOS_ORDEM_SERVICO_GENERICA");
            });

            modelBuilder.Entity<ProdutosOrdemServicoGenericaSeriais>(entity =>
            {
                entity.HasKey(e => e.IdProdutosOrdemServicoGenericaSeriais);

                entity.ToTable("PRODUTOS_ORDEM_SERVICO_GENERICA_SERIAIS");
            });

            modelBuilder.Entity<ProdutosOrdemServicoSeriais>(entity =>
            {
                entity.HasKey(e => e.IdProdutosOrdemServicoSeriais);

                entity.ToTable("PRODUTOS_ORDEM_SERVICO_SERIAIS");
            });

            modelBuilder.Entity<ProdutosReservados>(entity =>
            {
                entity.HasKey(e => e.IdProdutosReservados);

                entity.ToTable("PRODUTOS_RESERVADOS");
            });

            modelBuilder.Entity<ProdutosSeriais>(entity =>
            {
                entity.HasKey(e => e.IdProdutosSeriais);

                entity.ToTable("PRODUTOS_SERIAIS");

                // Three datetime columns; DtVenda maps to the lower-case column dt_venda, next to
                // a separate DtVendaSerial column.
                entity.Property(e => e.DtCriac).HasColumnType("datetime");

                entity.Property(e => e.DtVendaSerial).HasColumnType("datetime");

                entity.Property(e => e.DtVenda)
                    .HasColumnName("dt_venda")
                    .HasColumnType("datetime");
            });

            modelBuilder.Entity<ProdutosVideos>(entity =>
            {
                entity.HasKey(e => e.IdProdutosVideos);

                entity.ToTable("PRODUTOS_VIDEOS");

                // Arquivo is varchar(250).
                entity.Property(e => e.Arquivo)
                    .HasMaxLength(250)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<ProdutosViews>(entity =>
            {
                entity.HasKey(e => e.IdProdutosViews);

                entity.ToTable("PRODUTOS_VIEWS");
            });

            modelBuilder.Entity<Publicidade>(entity =>
            {
                entity.HasKey(e => e.IdPublicidade);

                entity.ToTable("PUBLICIDADE");

                // Imagem, Link and Observacao are non-Unicode text of maximum size.
                entity.Property(e => e.Imagem).IsUnicode(false);

                entity.Property(e => e.Link).IsUnicode(false);

                entity.Property(e => e.Observacao).IsUnicode(false);
            });

            modelBuilder.Entity<Racas>(entity =>
            {
                entity.HasKey(e => e.IdRacas);

                entity.ToTable("RACAS");
            });

            modelBuilder.Entity<Recorrencia>(entity =>
            {
                entity.HasKey(e => e.IdRecorrencia);

                entity.ToTable("RECORRENCIA");
            });

            modelBuilder.Entity<RegimeEspecialTributacao>(entity =>
            {
                entity.HasKey(e => e.IdRegimeEspecialTributacao);

                entity.ToTable("REGIME_ESPECIAL_TRIBUTACAO");

                // Descricao is capped at 40 non-Unicode characters here, 50 on REGIME_TRIBUTARIO
                // and 200 on REGIME_TRIBUTARIO_PROD.
                entity.Property(e => e.Descricao)
                    .HasMaxLength(40)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<RegimeTributario>(entity =>
            {
                entity.HasKey(e => e.Idregtri);

                entity.ToTable("REGIME_TRIBUTARIO");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(50)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<RegimeTributarioProd>(entity =>
            {
                entity.HasKey(e => e.Idregime);

                entity.ToTable("REGIME_TRIBUTARIO_PROD");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(200)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<RegistroImportacao>(entity =>
            {
                entity.HasKey(e => e.IdRegistroImportacao);

                entity.ToTable("REGISTRO_IMPORTACAO");
            });

            modelBuilder.Entity<RelacaoReducoesZ>(entity =>
            {
                // Composite primary key on ECF serial, Z reduction and movement date, with an
                // explicit constraint name. The same reduction number may repeat for another ECF
                // or another date.
                entity.HasKey(e => new { e.Ecffabricacao, e.ReducaoZ, e.DataMovimento })
                    .HasName("RELACAO_REDUCOES_Z_pk");

                entity.ToTable("RELACAO_REDUCOES_Z");

                entity.Property(e => e.Ecffabricacao).HasColumnName("ECFFabricacao");

                // Caixa defaults to 20, as in CUPOM_FISCAL_VENDA, when left at its CLR default on
                // insert.
                entity.Property(e => e.Caixa).HasDefaultValueSql("((20))");

                entity.Property(e => e.CoofinalDoDia).HasColumnName("COOFinalDoDia");

                entity.Property(e => e.CrzIntervalo).HasColumnName("CRZIntervalo");

                entity.Property(e => e.Ecfmodelo).HasColumnName("ECFModelo");

                // The totals use numeric(12, 2), and several map to column names that differ from
                // the properties, such as QtdCancelItemS_Subtotal, S11_Subtotal, TotalICMS,
                // TotalISSS and TotalIVA. RELATORIOS_ECF below repeats these mappings.
                entity.Property(e => e.OutroValor).HasColumnType("numeric(12, 2)");

                entity.Property(e => e.QtdCancelSSubtotal)
                    .HasColumnName("QtdCancelItemS_Subtotal")
                    .HasColumnType("numeric(12, 2)");

                entity.Property(e => e.S11)
                    .HasColumnName("S11_Subtotal")
                    .HasColumnType("numeric(12, 2)");

                // TipoIntervalo is fixed-length with a numeric default.
                entity.Property(e => e.TipoIntervalo)
                    .HasDefaultValueSql("((1))")
                    .IsFixedLength();

                entity.Property(e => e.TotalCanc).HasColumnType("numeric(12, 2)");

                entity.Property(e => e.TotalDesc).HasColumnType("numeric(12, 2)");

                entity.Property(e => e.TotalIcms)
                    .HasColumnName("TotalICMS")
                    .HasColumnType("numeric(12, 2)");

                entity.Property(e => e.TotalIsss)
                    .HasColumnName("TotalISSS")
                    .HasColumnType("numeric(12, 2)");

                entity.Property(e => e.TotalIva)
                    .HasColumnName("TotalIVA")
                    .HasColumnType("numeric(12, 2)");
            });

            modelBuilder.Entity<RelatoriosEcf>(entity =>
            {
                // Four-column key in this order: model, serial, Mfadicional and Coo. All four
                // together identify one report row.
                entity.HasKey(e => new { e.Ecfmodelo, e.Ecffabricacao, e.Mfadicional, e.Coo });

                entity.ToTable("RELATORIOS_ECF");

                entity.Property(e => e.Ecffabricacao).HasColumnName("ECFFabricacao");

                entity.Property(e => e.Cro).HasColumnName("CRO");

                entity.Property(e => e.Criacao).HasColumnType("datetime");

                entity.Property(e => e.DataReducaoZ).HasColumnType("date");

                entity.Property(e => e.Ecfmodelo).HasColumnName("ECFModelo");

                // Laudo gets the literal '000' when EF Core omits it on insert.
                entity.Property(e => e.Laudo).HasDefaultValueSql("('000')");

                // MFAdicional is part of the primary key and also has the default 'X'. A key
                // column with a database default counts as generated on add, so leaving it at its
                // CLR default lets SQL Server fill it in.
                entity.Property(e => e.Mfadicional)
                    .HasColumnName("MFAdicional")
                    .HasDefaultValueSql("('X')")
                    .IsFixedLength();

                entity.Property(e => e.OutroValor).HasColumnType("numeric(12, 2)");

                entity.Property(e => e.QtdCancelSSubtotal)
                    .HasColumnName("QtdCancelItemS_Subtotal")
                    .HasColumnType("numeric(12, 2)");

                entity.Property(e => e.S11)
                    .HasColumnName("S11_Subtotal")
                    .HasColumnType("numeric(12, 2)");

                entity.Property(e => e.TotalCanc).HasColumnType("numeric(12, 2)");

                entity.Property(e => e.TotalDesc).HasColumnType("numeric(12, 2)");

                entity.Property(e => e.TotalIcms)
                    .HasColumnName("TotalICMS")
                    .HasColumnType("numeric(12, 2)");

                entity.Property(e => e.TotalIsss)
                    .HasColumnName("TotalISSS")
                    .HasColumnType("numeric(12, 2)");

                entity.Property(e => e.TotalIva)
                    .HasColumnName("TotalIVA")
                    .HasColumnType("numeric(12, 2)");
            });

            modelBuilder.Entity<Rps>(entity =>
            {
                // Key on IdRps, mapped to RPS.
                entity.HasKey(e => e.IdRps);

                entity.ToTable("RPS");

                // The index leads with StatusRps, so it helps queries by status or by status plus
                // NaIdentificador, but not by NaIdentificador alone.
                entity.HasIndex(e => new { e.StatusRps, e.NaIdentificador })
                    .HasName("RPS_POSSIVEIS_PARCELAS_INDEX");

                // StatusRps defaults to 7 when the property is left at its CLR default on insert,
                // and the stored value is read back.
                entity.Property(e => e.StatusRps).HasDefaultValueSql("((7))");

                // Each RPS may point to one note through Idnota, and the note lists its RPS rows
                // in Rps.
                entity.HasOne(d => d.IdnotaNavigation)
                    .WithMany(p => p.Rps)
                    .HasForeignKey(d => d.Idnota)
                    .HasConstraintName("FK_RPS_NFE");
            });

            modelBuilder.Entity<SatisfacaoOrdemServico>(entity =>
            {
                entity.HasKey(e => e.IdSatisfacaoOrdemServico);

                entity.ToTable("SATISFACAO_ORDEM_SERVICO");

                // Each satisfaction row points to one service order, and the order lists them in
                // SatisfacaoOrdemServico.
                entity.HasOne(d => d.IdordemServicoNavigation)
                    .WithMany(p => p.SatisfacaoOrdemServico)
                    .HasForeignKey(d => d.IdordemServico)
                    .HasConstraintName("SATISFACAO_OS_FK");
            });

            modelBuilder.Entity<ServicosIssqn>(entity =>
            {
                entity.HasKey(e => e.Idservicoissqn);

                entity.ToTable("SERVICOS_ISSQN");
            });

            modelBuilder.Entity<ServicosOrdemServico>(entity =>
            {
                entity.HasKey(e => e.IdServicosOrdemServico);

                entity.ToTable("SERVICOS_ORDEM_SERVICO");
            });

            modelBuilder.Entity<ServicosOrdemServicoGenerica>(entity =>
            {
                entity.HasKey(e => e.IdServicosOrdemServicoGenerica);

                entity.ToTable("SERVICOS_ORDEM_SERVICO_GENERICA");
            });

            modelBuilder.Entity<ServicosOs>(entity =>
            {
                entity.HasKey(e => e.IdServicosOs);

                entity.ToTable("SERVICOS_OS");
            });

            modelBuilder.Entity<Setores>(entity =>
            {
                entity.HasKey(e => e.IdSetores);

                entity.ToTable("SETORES");
            });

            modelBuilder.Entity<Sexo>(entity =>
            {
                entity.HasKey(e => e.Idsexo);

                entity.ToTable("SEXO");
            });

            modelBuilder.Entity<Sitef>(entity =>
            {
                // Key on IdSitef, mapped to SITEF.
                entity.HasKey(e => e.IdSitef);

                entity.ToTable("SITEF");

                // Most of these columns are varchar(30), with NF_CUPOM and Operador_Nome at 50.
                // Their database names use underscores and upper case that differ from the
                // properties.
                entity.Property(e => e.CupomFiscal)
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.GpAdministradora)
                    .HasColumnName("GP_Administradora")
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.GpCodigo)
                    .HasColumnName("GP_Codigo")
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.NfcNsu)
                    .HasColumnName("NFC_NSU")
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.NfcRede)
                    .HasColumnName("NFC_Rede")
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.NfCupom)
                    .HasColumnName("NF_CUPOM")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.OperadorCodigo)
                    .HasColumnName("Operador_Codigo")
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.OperadorNome)
                    .HasColumnName("Operador_Nome")
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.OpfCodigo)
                    .HasColumnName("OPF_Codigo")
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.PassCodigo)
                    .HasColumnName("PASS_Codigo")
                    .HasMaxLength(30)
                    .IsUnicode(false);

                // Status starts at 0 on new rows, as it does in TEFDIAL.
                entity.Property(e => e.Status).HasDefaultValueSql("((0))");
            });

            modelBuilder.Entity<SitefErro>(entity =>
            {
                entity.HasKey(e => e.IdSitefErro);

                entity.ToTable("SITEF_ERRO");

                // Erro is non-Unicode text of maximum size.
                entity.Property(e => e.Erro).IsUnicode(false);
            });

            modelBuilder.Entity<Situacao>(entity =>
            {
                entity.HasKey(e => e.IdSituacao);

                entity.ToTable("SITUACAO");

                // The key maps to column IDSituacao, and Descricao is varchar(25).
                entity.Property(e => e.IdSituacao).HasColumnName("IDSituacao");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(25)
                    .IsUnicode(false);
            });

            // The tax-situation lookup tables each keep a key and, where set, a varchar(200)
            // Descricao.
            modelBuilder.Entity<SituacaoTributariaCofins>(entity =>
            {
                entity.HasKey(e => e.Idsittribcofins);

                entity.ToTable("SITUACAO_TRIBUTARIA_COFINS");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(200)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<SituacaoTributariaEcf>(entity =>
            {
                entity.HasKey(e => e.Idsittribecf);

                entity.ToTable("SITUACAO_TRIBUTARIA_ECF");
            });

            modelBuilder.Entity<SituacaoTributariaIcms>(entity =>
            {
                entity.HasKey(e => e.Idsitribicms);

                entity.ToTable("SITUACAO_TRIBUTARIA_ICMS");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(200)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<SituacaoTributariaIpi>(entity =>
            {
                entity.HasKey(e => e.IdSituacaoTributariaIpi);

                entity.ToTable("SITUACAO_TRIBUTARIA_IPI");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(200)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<SituacaoTributariaPis>(entity =>
            {
                entity.HasKey(e => e.Idsittribpis);

                entity.ToTable("SITUACAO_TRIBUTARIA_PIS");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(200)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<SituacoesItens>(entity =>
            {
                entity.HasKey(e => e.IdSituacoesItens);

                entity.ToTable("SITUACOES_ITENS");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(40)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<SituacoesProdutos>(entity =>
            {
                entity.HasKey(e => e.IdSituacoesProdutos);

                entity.ToTable("SITUACOES_PRODUTOS");
            });

            modelBuilder.Entity<SolucoesOrdemServico>(entity =>
            {
                entity.HasKey(e => e.IdSolucoesOrdemServico);

                entity.ToTable("SOLUCOES_ORDEM_SERVICO");
            });

            modelBuilder.Entity<SolucoesOrdemServicoGenerica>(entity =>
            {
                entity.HasKey(e => e.IdSolucoesOrdemServicoGenerica);

                entity.ToTable("SOLUCOES_ORDEM_SERVICO_GENERICA");
            });

            // The status lookup tables have short non-Unicode descriptions; STATUS_DUPLICATA has
            // no ToTable call.
            modelBuilder.Entity<StatusContasPagar>(entity =>
            {
                entity.HasKey(e => e.IdStatusContasPagar);

                entity.ToTable("STATUS_CONTAS_PAGAR");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(50)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<StatusDuplicata>(entity =>
            {
                entity.HasKey(e => e.IdStatusDuplicata);
            });

            modelBuilder.Entity<StatusMaloteCuponsFiscais>(entity =>
            {
                entity.HasKey(e => e.IdStatusMaloteCuponsFiscais);

                entity.ToTable("STATUS_MALOTE_CUPONS_FISCAIS");
            });

            modelBuilder.Entity<StatusNfe>(entity =>
            {
                entity.HasKey(e => e.IdStatusNfe);

                entity.ToTable("STATUS_NFE");

                entity.Property(e => e.Status)
                    .HasMaxLength(50)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<StatusOrdemServico>(entity =>
            {
                entity.HasKey(e => e.IdStatusOrdemServico);

                entity.ToTable("STATUS_ORDEM_SERVICO");

                // The status ids are never generated, so each row must be inserted with an
                // explicit IdStatusOrdemServico.
                entity.Property(e => e.IdStatusOrdemServico).ValueGeneratedNever();

                entity.Property(e => e.Status)
                    .HasMaxLength(60)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<StatusRps>(entity =>
            {
                entity.HasKey(e => e.IdStatusRps);

                entity.ToTable("STATUS_RPS");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(30)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<StatusTransmiteRps>(entity =>
            {
                entity.HasKey(e => e.IdStatusTransmiteRps);

                entity.ToTable("STATUS_TRANSMITE_RPS");
            });

            modelBuilder.Entity<Suporte>(entity =>
            {
                // Key on IdSuporte, mapped to SUPORTE.
                entity.HasKey(e => e.IdSuporte);

                entity.ToTable("SUPORTE");

                // Contato and Empresa are varchar(50), Usuario and Senha are varchar(15), and the
                // two path columns are non-Unicode of maximum size.
                entity.Property(e => e.Contato)
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.Empresa)
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.PathIntegra).IsUnicode(false);

                entity.Property(e => e.PathSia).IsUnicode(false);

                entity.Property(e => e.Senha)
                    .HasMaxLength(15)
                    .IsUnicode(false);

                entity.Property(e => e.Usuario)
                    .HasMaxLength(15)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<Tamanhos>(entity =>
            {
                entity.HasKey(e => e.IdTamanhos);

                entity.ToTable("TAMANHOS");

                // Creation date and Tamanho each have a non-unique index.
                entity.HasIndex(e => e.Criacao)
                    .HasName("TAMANHOS_Criacao_Index");

                entity.HasIndex(e => e.Tamanho)
                    .HasName("TAMANHOS_Tamanho_Index");
            });

            modelBuilder.Entity<Tefdial>(entity =>
            {
                entity.HasKey(e => e.IdTefdial);

                entity.ToTable("TEFDIAL");

                // Same three varchar(30) columns and Status default as SITEF.
                entity.Property(e => e.CupomFiscal)
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.NfcNsu)
                    .HasColumnName("NFC_NSU")
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.NfcRede)
                    .HasColumnName("NFC_Rede")
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.Status).HasDefaultValueSql("((0))");
            });

            // The type lookup tables that follow mostly set a key, a table name and short
            // non-Unicode descriptions.
            modelBuilder.Entity<TipoAtividade>(entity =>
            {
                entity.HasKey(e => e.IdTipoAtividade);

                entity.ToTable("TIPO_ATIVIDADE");
            });

            modelBuilder.Entity<TipoCartao>(entity =>
            {
                entity.HasKey(e => e.IdTipoCartao);

                entity.ToTable("TIPO_CARTAO");
            });

            modelBuilder.Entity<TipoContaCliente>(entity =>
            {
                entity.HasKey(e => e.IdTipoContaCliente);

                entity.ToTable("TIPO_CONTA_CLIENTE");
            });

            modelBuilder.Entity<TipoDanfe>(entity =>
            {
                entity.HasKey(e => e.IdTipoDanfe);

                entity.ToTable("TIPO_DANFE");

                entity.Property(e => e.Tipo)
                    .HasMaxLength(30)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<TipoDav>(entity =>
            {
                entity.HasKey(e => e.IdTipoDav);

                entity.ToTable("TIPO_DAV");

                entity.Property(e => e.Descricao).HasMaxLength(20);
            });

            modelBuilder.Entity<TipoDespesaVeiculo>(entity =>
            {
                entity.HasKey(e => e.IdTipoDespesaVeiculo);

                entity.ToTable("TIPO_DESPESA_VEICULO");
            });

            modelBuilder.Entity<TipoDespesasFuncionarios>(entity =>
            {
                entity.HasKey(e => e.IdTipoDespesasFuncionarios);

                entity.ToTable("TIPO_DESPESAS_FUNCIONARIOS");
            });

            modelBuilder.Entity<TipoDevolucoes>(entity =>
            {
                entity.HasKey(e => e.IdTipoDevolucoes);

                entity.ToTable("TIPO_DEVOLUCOES");
            });

            modelBuilder.Entity<TipoDocumentoNfe>(entity =>
            {
                entity.HasKey(e => e.IdTipoDocumentoNfe);

                entity.ToTable("TIPO_DOCUMENTO_NFE");

                // Codigo and Modelo are varchar(2), GrupoTipoDocumento is varchar(9),
                // TipoDocumento is varchar(30), and TipoOperacao is fixed-length.
                entity.Property(e => e.Codigo)
                    .HasMaxLength(2)
                    .IsUnicode(false);

                entity.Property(e => e.GrupoTipoDocumento)
                    .HasMaxLength(9)
                    .IsUnicode(false);

                entity.Property(e => e.Modelo)
                    .HasMaxLength(2)
                    .IsUnicode(false);

                entity.Property(e => e.TipoDocumento)
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.TipoOperacao).IsFixedLength();
            });

            modelBuilder.Entity<TipoDuplicata>(entity =>
            {
                entity.HasKey(e => e.IdTipoDuplicata);

                entity.ToTable("TIPO_DUPLICATA");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(30)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<TipoEntrada>(entity =>
            {
                entity.HasKey(e => e.IdTipoEntrada);

                entity.ToTable("TIPO_ENTRADA");
            });

            modelBuilder.Entity<TipoErroAlerta>(entity =>
            {
                entity.HasKey(e => e.IdTipoErroAlerta);

                entity.ToTable("TIPO_ERRO_ALERTA");

                entity.Property(e => e.Nome).IsUnicode(false);

                // Nome is non-Unicode of maximum size, and Tamanho is varchar(10).
                entity.Property(e => e.Tamanho)
                    .HasMaxLength(10)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<TipoEventosAnimais>(entity =>
            {
                entity.HasKey(e => e.IdTipoEventosAnimais);

                entity.ToTable("TIPO_EVENTOS_ANIMAIS");
            });

            modelBuilder.Entity<TipoExcursao>(entity =>
            {
                entity.HasKey(e => e.IdTipoExcursao);

                entity.ToTable("TIPO_EXCURSAO");
            });

            modelBuilder.Entity<TipoIe>(entity =>
            {
                entity.HasKey(e => e.IdTipoIe);

                entity.ToTable("TIPO_IE");
            });

            modelBuilder.Entity<TipoImportacao>(entity =>
            {
                entity.HasKey(e => e.IdTipoImportacao);

                entity.ToTable("TIPO_IMPORTACAO");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(50)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<TipoInstrucoesCedentes>(entity =>
            {
                entity.HasKey(e => e.IdTipoInstrucoesCedentes);

                entity.ToTable("TIPO_INSTRUCOES_CEDENTES");
            });

            modelBuilder.Entity<TipoMovimento>(entity =>
            {
                entity.HasKey(e => e.IdTipoMovimento);

                entity.ToTable("TIPO_MOVIMENTO");
            });

            modelBuilder.Entity<TipoNfe>(entity =>
            {
                entity.HasKey(e => e.IdTipoNfe);

                entity.ToTable("TIPO_NFE");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(30)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<TipoOs>(entity =>
            {
                entity.HasKey(e => e.IdTipoOs);

                entity.ToTable("TIPO_OS");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(30)
                    .IsUnicode(false);

                // Sigla is varchar(15), next to a varchar(30) Descricao.
                entity.Property(e => e.Sigla)
                    .HasMaxLength(15)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<TipoPagamentoNfe>(entity =>
            {
                entity.HasKey(e => e.IdTipoPagamentoNfe);

                entity.ToTable("TIPO_PAGAMENTO_NFE");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(30)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<TipoProduto>(entity =>
            {
                entity.HasKey(e => e.IdTipoProduto);

                entity.ToTable("TIPO_PRODUTO");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.Tipo)
                    .HasMaxLength(15)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<TipoRegistroImportacao>(entity =>
            {
                entity.HasKey(e => e.IdTipoRegistroImportacao);

                entity.ToTable("TIPO_REGISTRO_IMPORTACAO");
            });

            modelBuilder.Entity<Transacao>(entity =>
            {
                entity.HasKey(e => e.IdTransacao);

                entity.ToTable("TRANSACAO");

                // UltimoEvento is datetime.
                entity.Property(e => e.UltimoEvento).HasColumnType("datetime");
            });

            modelBuilder.Entity<Transferencias>(entity =>
            {
                entity.HasKey(e => e.IdTransferencias);

                entity.ToTable("TRANSFERENCIAS");

                // Aprovacao is datetime.
                entity.Property(e => e.Aprovacao).HasColumnType("datetime");
            });

            modelBuilder.Entity<TransmiteAuditoriaExterna>(entity =>
            {
                entity.HasKey(e => e.IdTransmiteAuditoriaExterna);

                entity.ToTable("TRANSMITE_AUDITORIA_EXTERNA");

                // The key maps to column IDTRANSMITE.
                entity.Property(e => e.IdTransmiteAuditoriaExterna).HasColumnName("IDTRANSMITE");
            });

            modelBuilder.Entity<TransmiteNfe>(entity =>
            {
                entity.HasKey(e => e.IdTransmiteNfe);

                entity.ToTable("TRANSMITE_NFE");
            });

            modelBuilder.Entity<TransmiteRps>(entity =>
            {
                entity.HasKey(e => e.IdTransmiteRps);

                entity.ToTable("TRANSMITE_RPS");
            });

            modelBuilder.Entity<Transportadoras>(entity =>
            {
                entity.HasKey(e => e.IdTransportadoras);

                entity.ToTable("TRANSPORTADORAS");

                // Each carrier may point to one row through Ipi, and the principal lists the
                // carriers in Transportadoras.
                entity.HasOne(d => d.IpiNavigation)
                    .WithMany(p => p.Transportadoras)
                    .HasForeignKey(d => d.Ipi)
                    .HasConstraintName("TRANSPORTADORAS_SITUACAO_IPI");
            });

            modelBuilder.Entity<TransporteInternacional>(entity =>
            {
                entity.HasKey(e => e.IdTransporteInternacional);

                entity.ToTable("TRANSPORTE_INTERNACIONAL");

                // Tipo is varchar(15).
                entity.Property(e => e.Tipo)
                    .HasMaxLength(15)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<TributacaoIssqn>(entity =>
            {
                entity.HasKey(e => e.Idtributacaoissqn);

                entity.ToTable("TRIBUTACAO_ISSQN");
            });

            modelBuilder.Entity<Turmas>(entity =>
            {
                entity.HasKey(e => e.IdTurmas);

                entity.ToTable("TURMAS");

                // Professor is fixed-length, so values are padded with trailing spaces.
                entity.Property(e => e.Professor).IsFixedLength();
            });

            modelBuilder.Entity<Uf>(entity =>
            {
                // Idunidadefed is the key that ENDERECOS refers to through its foreign key.
                entity.HasKey(e => e.Idunidadefed);

                entity.ToTable("UF");

                // Cuf is varchar(3), and Uniao is fixed-length.
                entity.Property(e => e.Cuf)
                    .HasMaxLength(3)
                    .IsUnicode(false);

                entity.Property(e => e.Uniao).IsFixedLength();
            });

            modelBuilder.Entity<UnidadeMedida>(entity =>
            {
                entity.HasKey(e => e.Idunidadeprod);

                entity.ToTable("UNIDADE_MEDIDA");

                // Unidade is varchar(30).
                entity.Property(e => e.Unidade)
                    .HasMaxLength(30)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<VeiculoExcursao>(entity =>
            {
                entity.HasKey(e => e.IdVeiculoExcursao);

                entity.ToTable("VEICULO_EXCURSAO");
            });

            modelBuilder.Entity<Veiculos>(entity =>
            {
                entity.HasKey(e => e.IdVeiculos);

                entity.ToTable("VEICULOS");

                // RNTC is varchar(20), and VEICULO_B is non-Unicode of maximum size.
                entity.Property(e => e.Rntc)
                    .HasColumnName("RNTC")
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.VeiculoB)
                    .HasColumnName("VEICULO_B")
                    .IsUnicode(false);
            });

            modelBuilder.Entity<VolumesNfe>(entity =>
            {
                entity.HasKey(e => e.IdVolumesNfe);

                entity.ToTable("VOLUMES_NFE");

                // Esp is varchar(10).
                entity.Property(e => e.Esp)
                    .HasMaxLength(10)
                    .IsUnicode(false);
            });

            modelBuilder.Entity<WhatsAppUser>(entity =>
            {
                entity.HasKey(e => e.IdWhatsAppUser);

                // The table name is mixed case, unlike the upper-case names used elsewhere in this
                // method.
                entity.ToTable("WhatsAppUser");
            });

            // Called after every block above, so settings made in the partial implementation
            // replace earlier ones for the same properties.
            OnModelCreatingPartial(modelBuilder);
        }
    }
}
