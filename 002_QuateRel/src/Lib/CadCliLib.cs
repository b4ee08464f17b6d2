/*
 * Validates and saves customer records and their addresses through the Entity Framework context
 * passed in. VerificarDado checks a CPF/CNPJ document or an access e-mail for duplicates among
 * other people. PostCadCliGeral combines those messages with the form validator's before inserting
 * or updating a Pessoa. PostCadCliEnd stores an address either on the Pessoa row itself or in a
 * separate Enderecos row. Both Post methods return null on success, an ErroValidacaoDado titled
 * "v" with message text when validation fails, or one titled "e" with the caught exception;
 * PostCadCliEnd needs the Pessoa to exist already.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels;
using DorsaTix.MyModels.CadCli;
using DorsaTix.Validations.CadCli;
using QuateRel.Models;

namespace QuateRel.Lib
{
    public class CadCliLib
    {
        /// <summary>
        /// Returns the error message for one check, or an empty string when the check passes or
        /// verificacao is neither 1 nor 2. Mode 1 treats dado as a document number and mode 2 as an
        /// access e-mail; id excludes the person being edited, so resaving a record with its own
        /// unchanged document is not flagged.
        /// </summary>
        public static string VerificarDado(int verificacao, string dado, DadosContext db, int id = 0)
        {
            if (verificacao == 1)
            {
                long doc;
                // Text that is not a whole number, including empty text, ends the check here with
                // the missing-document message.
                if (!long.TryParse(dado, out doc))
                    return "Documento não informado\n";

                // The same number is compared against both the CPF of individuals and the CNPJ of
                // companies, so a document cannot be reused across the two kinds of person.
                if (
                    db.Pessoa.Include(it => it.PessoaFisica)
                        .Include(it => it.PessoaJuridica)
                        .Any(it => it.PessoaFisica != null && it.PessoaFisica.Cpf == doc && it.IdPessoa != id))
                    return "Documento já cadastrado\n";

                if (
                    db.Pessoa.Include(it => it.PessoaFisica)
                        .Include(it => it.PessoaJuridica)
                        .Any(it => it.PessoaJuridica != null && it.PessoaJuridica.Cnpj == doc && it.IdPessoa != id))
                    return "Documento já cadastrado\n";
            }
            else if (verificacao == 2)
            {
                // Compared with UsuarioAcesso, the login field that PostCadCliGeral fills from the
                // form's e-mail.
                if (db.Pessoa.Any(it => it.UsuarioAcesso == dado && it.IdPessoa != id))
                    return "E-Mail já cadastrado";
            }

            return "";
        }

        public static async Task<ErroValidacaoDado> PostCadCliGeral(CadCliGeral ficha, DadosContext db)
        {
            // Messages from the form validator and both duplicate checks are concatenated so all
            // problems are reported together; any non-empty result returns before the database is
            // changed.
            var me = UtilCadCli.ValidarCadCliGeral(ficha);

            me += VerificarDado(1, ficha.docPessoa.ToString(), db, ficha.idPessoa);
            me += VerificarDado(2, ficha.email, db, ficha.idPessoa);

            if (!string.IsNullOrEmpty(me))
                return new ErroValidacaoDado() { titulo = "v", erros = me };

            try
            {
                // An idPessoa of 0 or an unknown id yields null and takes the insert path below.
                Pessoa pessoa = db.Pessoa.Include(it => it.PessoaFisica).Include(it => it.PessoaJuridica)
                                                   .FirstOrDefault(it => it.IdPessoa == ficha.idPessoa);

                if (pessoa == null)
                {
                    // Password, document and these defaults are set only on creation; an existing
                    // person keeps them, and only the name, phones and e-mail further down are
                    // overwritten.
                    pessoa = new Pessoa();
                    pessoa.IsentaContribuicao = true;
                    pessoa.IdSituacao = 1;
                    pessoa.SenhaAcesso = ficha.senha;
                    pessoa.LimiteCredito = 0;
                    pessoa.DiaVencimento = 1;
                    pessoa.DataCadastro = DateTime.Now;
                    // pessoaJuridica picks which child row receives docPessoa: a CNPJ on a
                    // PessoaJuridica, otherwise a CPF on a PessoaFisica.
                    if (ficha.pessoaJuridica)
                        pessoa.PessoaJuridica = new PessoaJuridica() { Cnpj = ficha.docPessoa };
                    else pessoa.PessoaFisica = new PessoaFisica { Cpf = ficha.docPessoa };

                    db.Pessoa.Add(pessoa);
                }

                pessoa.DataUltUpdate = DateTime.Now;
                pessoa.Nome = ficha.nome;
                pessoa.Telefone = ficha.telefone;
                pessoa.Celular = ficha.celular;
                pessoa.UsuarioAcesso = ficha.email;

                await db.SaveChangesAsync();
                // The generated key is copied back into the form, so the caller of a new record
                // learns the id that PostCadCliEnd needs.
                ficha.idPessoa = pessoa.IdPessoa;
            }
            catch (Exception e)
            {
                return new ErroValidacaoDado() { titulo = "e", exception = e, };
            }

            return null;
        }

        public static async Task<ErroValidacaoDado> PostCadCliEnd(CadCliEnd end, DadosContext db)
        {
            string me = UtilCadCli.ValidarCadCliEnd(end);
            if (!string.IsNullOrEmpty(me))
                return new ErroValidacaoDado() { titulo = "v", erros = me };

            try
            {
                Pessoa pessoa = db.Pessoa.FirstOrDefault(it => it.IdPessoa == end.idPessoa);

                if (pessoa == null)
                {
                    return new ErroValidacaoDado()
                    {
                        titulo = "v",
                        erros = "PESSOA NÃO LOCALIZADA. ID:" + end.idPessoa
                    };
                }

                // The address goes on the Pessoa row when flagged as main or when the person has
                // no street yet; for example, a first address with principal false still lands on
                // Pessoa because Logradouro is empty.
                if (end.principal || string.IsNullOrEmpty(pessoa.Logradouro))
                {
                    pessoa.Cep = end.cep;
                    pessoa.Logradouro = end.logradouro;
                    pessoa.Complemento = end.complemento;
                    pessoa.Numero = end.numero;
                    pessoa.Bairro = end.bairro;
                    pessoa.PontoReferencia = end.pontoReferencia;
                    pessoa.CodigoUf = end.uf;
                    // Without a municipality code, the city name is matched exactly against
                    // Municipios; when nothing matches, CodigoMunicipio keeps its previous value.
                    if (string.IsNullOrEmpty(end.codigoMunicipio))
                    {
                        Municipios cidade = db.Municipios.FirstOrDefault(it => it.Nome == end.cidade);
                        if (cidade != null)
                            pessoa.CodigoMunicipio = cidade.CodigoMunicipio;
                    }
                    else
                        pessoa.CodigoMunicipio = end.codigoMunicipio;
                }
                else
                {
                    // Looked up by idEndereco alone; an id with no row, such as 0, creates a new
                    // Enderecos owned by end.idPessoa with a fixed description.
                    Enderecos endPessoa = db.Enderecos.FirstOrDefault(it => it.IdEnderecos == end.idEndereco);
                    if (endPessoa == null)
                    {
                        endPessoa = new Enderecos();
                        endPessoa.Descricao = "ENDERECO";
                        endPessoa.IdPessoa = end.idPessoa;
                        db.Enderecos.Add(endPessoa);
                    }

                    endPessoa.Cep = end.cep;
                    endPessoa.Logradouro = end.logradouro;
                    endPessoa.Complemento = end.complemento;
                    endPessoa.Numero = end.numero;
                    endPessoa.Bairro = end.bairro;
                    endPessoa.PontoReferencia = end.pontoReferencia;
                    endPessoa.CodigoUf = end.uf;
                    if (string.IsNullOrEmpty(end.codigoMunicipio))
                    {
                        Municipios cidade = db.Municipios.FirstOrDefault(it => it.Nome == end.cidade);
                        if (cidade != null)
                            endPessoa.CodigoMunicipio = cidade.CodigoMunicipio;
                    }
                    else
                        endPessoa.CodigoMunicipio = end.codigoMunicipio;
                }

                // One save covers whichever of the Pessoa or Enderecos changes were made above.
                await db.SaveChangesAsync();
            }
            catch (Exception e)
            {
                return new ErroValidacaoDado() { titulo = "e", exception = e, };
            }

            return null;
        }
    }
}
