/*
 * Builds the data for a product list screen and saves a simplified product form. GetProdutos takes
 * products that are already loaded and turns each into a CadProdDado. It looks up the supplier
 * name in Pessoa and the default image in ProdutosImagens for each product, then adds a fixed set
 * of sort options. PostCadProdSimplificado validates the form first. It then loads or creates the
 * product, copies the form fields onto it and saves. It returns null on success, or an
 * ErroValidacaoDado with titulo "v" for validation errors or "e" for exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DorsaTix.MyModels;
using DorsaTix.MyModels.CadProd;
using DorsaTix.Validations.CadProd;
using QuateRel.Models;

namespace QuateRel.Lib
{
    public class CadProdLib
    {
        public static ListaCadProdDado GetProdutos(List<Produtos> query, DadosContext db)
        {
            // Only organizar gets entries in this method, so filtrar is returned empty.
            var dt = new ListaCadProdDado
            {
                organizar = new List<ChaveValorDado>(),
                filtrar = new List<ChaveValorDado>()
            };

            var rt = new List<CadProdDado>();
            // When the list is empty, the result still carries the four sort options and an empty
            // listaProdutos.
            if (query.Any())
            {
                // Every item must have IdProdutosBaseNavigation loaded, because it is read here
                // and for each field below.
                var lIdForn = query.Select(it => it.IdProdutosBaseNavigation.IdFornecedores).Distinct();
                // This query is not materialized, so each FirstOrDefault on it below runs against
                // the database again.
                var lPess = db.Pessoa.Where(it => lIdForn.Contains(it.IdPessoa));

                foreach (var item in query)
                {
                    var dd = new CadProdDado
                    {
                        codigo = item.IdProdutosBaseNavigation.Codigo,
                        descricao = item.IdProdutosBaseNavigation.Descricao,
                        valorCusto = item.ValorCusto,
                        valorVenda = item.ValorVenda,
                        valorAtacado = item.ValorAtacado,
                        valorPromocional = item.ValorPromocional,
                        margemVenda = item.MargemVenda,
                        margemAtacado = item.MargemAtacado,
                        margemPromocional = item.MargemPromocao,
                        id = item.IdProdutos,
                        codEAN = item.IdProdutosBaseNavigation.CodigoEan,
                        codForn = item.IdProdutosBaseNavigation.CodigoFornecedor,
                    };

                    // When a product has no supplier, or its supplier id has no matching Pessoa,
                    // fornecedor is left unset.
                    if (item.IdProdutosBaseNavigation.IdFornecedores.HasValue)
                    {
                        var tPess = lPess.FirstOrDefault(it => it.IdPessoa == item.IdProdutosBaseNavigation.IdFornecedores.Value);
                        if (tPess != null)
                        {
                            dd.fornecedor = tPess.Nome;
                        }
                    }

                    // If the product has images but none is marked Padrao, imgId stays unset.
                    if (db.ProdutosImagens.Any(it => it.IdProdutosBase == item.IdProdutosBase))
                    {
                        var pim = db.ProdutosImagens.FirstOrDefault(it => it.IdProdutosBase == item.IdProdutosBase && it.Padrao == true);
                        if (pim != null)
                        {
                            dd.imgId = pim.IdProdutosImagens.ToString();
                        }
                    }

                    rt.Add(dd);
                }
            }

            // These sort options are added whatever the input, with ids 0 to 3 in this order.
            dt.organizar.Add(new ChaveValorDado { id = 0, valor = "De A até Z" });
            dt.organizar.Add(new ChaveValorDado { id = 1, valor = "De Z até A" });
            dt.organizar.Add(new ChaveValorDado { id = 2, valor = "Menor preço" });
            dt.organizar.Add(new ChaveValorDado { id = 3, valor = "Maior preço" });

            dt.listaProdutos = rt;

            return dt;
        }

        public static async Task<ErroValidacaoDado> PostCadProdSimplificado(CadProdSimplificadoDado ficha, DadosContext db)
        {
            // A non-empty string means the form failed validation. It is returned as erros, and
            // the database is not touched.
            var sValidar = UtilCadProd.ValidarCadProdSimplificado(ficha);
            if (!string.IsNullOrEmpty(sValidar))
            {
                return new ErroValidacaoDado { titulo = "v", erros = sValidar };
            }

            Produtos prod = null;

            try
            {
                //Editar Cad Prod
                prod = db.Produtos.Include(it => it.IdProdutosBaseNavigation).FirstOrDefault(it => it.IdProdutos == ficha.id);
                // No match on ficha.id, for example 0 for a new product, creates a new product and
                // a new base. Its type, purpose and payment category come from the
                // ParametrosGerais row marked Padrao, or 0 when there is no such row.
                if (prod == null)
                {
                    prod = new Produtos { IdProdutosBaseNavigation = new ProdutosBase() };
                    var param = db.ParametrosGerais.FirstOrDefault(it => it.Padrao);
                    prod.IdTipoProduto = param?.IdTipoProduto ?? 0;
                    prod.IdFinalidadeProdutos = param?.IdFinalidadeProdutos ?? 0;
                    prod.IdCategoriasPagamento = param?.IdCategoriasPagamento ?? 0;
                    db.Produtos.Add(prod);
                }

                prod.DataUltUpdate = DateTime.Now;
                prod.IdProdutosBaseNavigation.Descricao = ficha.descricao;
                prod.IdProdutosBaseNavigation.CodigoEan = ficha.codigoEAN;
                prod.ValorCusto = ficha.valorCusto;
                prod.ValorVenda = ficha.valorVenda;
                prod.ValorAtacado = ficha.valorAtacado;

                // In these lookups 0 means none and clears the link. For example, idMarca 0 sets
                // IdMarcas to null instead of storing 0.
                if (ficha.idDept != 0)
                    prod.IdDepartamentos = ficha.idDept;
                else prod.IdDepartamentos = null;

                if (ficha.idFab != 0)
                    prod.IdFabricantes = ficha.idFab;
                else prod.IdFabricantes = null;

                if (ficha.idMarca != 0)
                    prod.IdMarcas = ficha.idMarca;
                else prod.IdMarcas = null;

                if (ficha.idModelo != 0)
                    prod.IdModelos = ficha.idModelo;
                else prod.IdModelos = null;

                if (ficha.idCor != 0)
                    prod.IdCores = ficha.idCor;
                else prod.IdCores = null;

                if (ficha.idTam != 0)
                    prod.IdTamanhos = ficha.idTam;
                else prod.IdTamanhos = null;

                await db.SaveChangesAsync();
                // The saved key is written back into the form, so the caller learns the id of a
                // newly created product.
                ficha.id = prod.IdProdutos;
            }
            catch (Exception e)
            {
                // Any failure during lookup, mapping or save is returned to the caller rather than
                // thrown.
                return new ErroValidacaoDado { titulo = "e", exception = e };
            }

            // Null signals that the product was saved.
            return null;

        }

    }
}
