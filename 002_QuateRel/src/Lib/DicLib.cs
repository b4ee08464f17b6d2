/*
 * Finds or creates a row in one of six description tables (Tamanhos, Cores, Marcas, Modelos,
 * Fabricantes, Departamentos) by matching the text in ficha.valor. Each method stores the text in
 * upper case, saves through the shared DadosContext, and writes the row's key back into
 * ficha.idInfo so the caller can link to it. On success a method returns null. Any exception,
 * including a save failure, comes back as an ErroValidacaoDado with titulo "e" rather than being
 * thrown.
 */
using DorsaTix;
using DorsaTix.MyModels;
using QuateRel.Models;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace QuateRel.Lib {
    public class DicLib {
        /// <summary>
        /// Upserts a Tamanhos row for ficha.valor and reports its IdTamanhos through ficha.idInfo.
        /// </summary>
        public async static Task<ErroValidacaoDado> PostTamanho(ChaveValorDado ficha, DadosContext db) {
            var s = "";
            if (!String.IsNullOrEmpty(s)) return new ErroValidacaoDado { titulo = "v", erros = s };
            Tamanhos de = null;
            try {
                // The match uses the raw value, but the stored text is upper-cased. For example,
                // "azul" is saved as "AZUL", and a later "azul" finds that row only if the query's
                // comparison ignores case.
                de = db.Tamanhos.FirstOrDefault(it => it.Descricao == ficha.valor);
                if (de == null) {
                    de = new Tamanhos();
                    // A new entity is added to the context only when no match exists. A matched
                    // row is already tracked, so saving updates it instead of inserting a
                    // duplicate.
                    db.Tamanhos.Add(de);
                }
                // If ficha.valor is null, ToUpper throws inside the try block. The caller then
                // receives an "e" error rather than an unhandled exception.
                de.Descricao = ficha.valor.ToUpper();
                await db.SaveChangesAsync();
                // The key is read only after SaveChangesAsync, because a newly added row gets its
                // database-generated key during the save.
                ficha.idInfo = de.IdTamanhos;
                return null;
            } catch (Exception e) {
                // The exception is returned inside the result object, so callers must check for a
                // non-null result instead of relying on catch.
                return new ErroValidacaoDado { titulo = "e", exception = e };
            }
        }

        /// <summary>
        /// Follows the same upsert steps for the Cores table and returns IdCores through
        /// ficha.idInfo.
        /// </summary>
        public async static Task<ErroValidacaoDado> PostCor(ChaveValorDado ficha, DadosContext db) {
            var s = "";
            if (!String.IsNullOrEmpty(s)) return new ErroValidacaoDado { titulo = "v", erros = s };
            Cores de = null;
            try {
                de = db.Cores.FirstOrDefault(it => it.Descricao == ficha.valor);
                if (de == null) {
                    de = new Cores();
                    db.Cores.Add(de);
                }
                de.Descricao = ficha.valor.ToUpper();
                await db.SaveChangesAsync();
                ficha.idInfo = de.IdCores;
                return null;
            } catch (Exception e) {
                return new ErroValidacaoDado { titulo = "e", exception = e };
            }
        }

        /// <summary>
        /// Follows the same upsert steps for the Marcas table and returns IdMarcas through
        /// ficha.idInfo.
        /// </summary>
        public async static Task<ErroValidacaoDado> PostMarca(ChaveValorDado ficha, DadosContext db) {
            var s = "";
            if (!String.IsNullOrEmpty(s)) return new ErroValidacaoDado { titulo = "v", erros = s };
            Marcas de = null;
            try {
                de = db.Marcas.FirstOrDefault(it => it.Descricao == ficha.valor);
                if (de == null) {
                    de = new Marcas();
                    db.Marcas.Add(de);
                }
                de.Descricao = ficha.valor.ToUpper();
                await db.SaveChangesAsync();
                ficha.idInfo = de.IdMarcas;
                return null;
            } catch (Exception e) {
                return new ErroValidacaoDado { titulo = "e", exception = e };
            }
        }

        /// <summary>
        /// Follows the same upsert steps for the Modelos table and returns IdModelos through
        /// ficha.idInfo.
        /// </summary>
        public async static Task<ErroValidacaoDado> PostModelo(ChaveValorDado ficha, DadosContext db) {
            var s = "";
            if (!String.IsNullOrEmpty(s)) return new ErroValidacaoDado { titulo = "v", erros = s };
            Modelos de = null;
            try {
                de = db.Modelos.FirstOrDefault(it => it.Descricao == ficha.valor);
                if (de == null) {
                    de = new Modelos();
                    db.Modelos.Add(de);
                }
                de.Descricao = ficha.valor.ToUpper();
                await db.SaveChangesAsync();
                ficha.idInfo = de.IdModelos;
                return null;
            } catch (Exception e) {
                return new ErroValidacaoDado { titulo = "e", exception = e };
            }
        }

        /// <summary>
        /// Follows the same upsert steps for the Fabricantes table and returns IdFabricantes
        /// through ficha.idInfo.
        /// </summary>
        public async static Task<ErroValidacaoDado> PostFabricante(ChaveValorDado ficha, DadosContext db) {
            var s = "";
            if (!String.IsNullOrEmpty(s)) return new ErroValidacaoDado { titulo = "v", erros = s };
            Fabricantes gr = null;
            try {
                gr = db.Fabricantes.FirstOrDefault(it => it.Descricao == ficha.valor);
                if (gr == null) {
                    gr = new Fabricantes();
                    db.Fabricantes.Add(gr);
                }
                gr.Descricao = ficha.valor.ToUpper();
                await db.SaveChangesAsync();
                ficha.idInfo = gr.IdFabricantes;
                return null;
            } catch (Exception e) {
                return new ErroValidacaoDado { titulo = "e", exception = e };
            }
        }

        /// <summary>
        /// Follows the same upsert steps for the Departamentos table and returns IdDepartamentos
        /// through ficha.idInfo.
        /// </summary>
        public async static Task<ErroValidacaoDado> PostDept(ChaveValorDado ficha, DadosContext db) {
            var s = "";
            if (!String.IsNullOrEmpty(s)) return new ErroValidacaoDado { titulo = "v", erros = s };
            Departamentos gr = null;
            try {
                gr = db.Departamentos.FirstOrDefault(it => it.Descricao == ficha.valor);
                if (gr == null) {
                    gr = new Departamentos();
                    db.Departamentos.Add(gr);
                }
                gr.Descricao = ficha.valor.ToUpper();
                await db.SaveChangesAsync();
                // The caller's ficha object is changed in place, so the new key is visible to
                // whoever holds it after the await.
                ficha.idInfo = gr.IdDepartamentos;
                return null;
            } catch (Exception e) {
                return new ErroValidacaoDado { titulo = "e", exception = e };
            }
        }
    }
}
