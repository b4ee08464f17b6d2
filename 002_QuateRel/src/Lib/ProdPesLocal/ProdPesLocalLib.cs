/*
 * Turns a Produtos entity graph into a flat ProdutosLocal record. The single static method copies
 * scalar fields from the product and from its base-product navigation. It marks the record
 * inactive unless the situation id is 1. Then, only for each of the ICMS, IPI and ISSQN tax
 * records that is present, it copies that record's rates and codes. A null product yields null,
 * and a missing tax record leaves the matching ProdutosLocal fields at their defaults.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using DorsaTix.MyModels.ProdPesLocal;
using QuateRel.Models;
using System;
using Microsoft.AspNetCore.Mvc;
using DorsaTix.MyModels;
using DorsaTix.MyModels.ListaDado;

namespace QuateRel.Lib.ProdPesLocal
{
    public class ProdPesLocalLib
    {
        /// <summary>
        /// The caller must supply a product whose IdProdutosBaseNavigation is non-null, because
        /// codes, description, units, supplier, NCM and decimal-place fields are read through it. A
        /// null navigation throws NullReferenceException inside the initializer. The three tax
        /// navigations, by contrast, are optional and checked below.
        /// </summary>
        public static ProdutosLocal GetProdutosLocalByProduto(QuateRel.Models.Produtos item)
        {
            // A null input returns null rather than an empty record, so callers must check the
            // result before using it.
            if (item == null)
            {
                return null;
            }

            // Product-level fields come from item and catalogue fields come from the base
            // navigation. The (DateTimeOffset?) cast gives both branches of the conditional the
            // same nullable type, so a null DataUltUpdate passes through as null.
            ProdutosLocal prodProdLocal = new ProdutosLocal()
            {
                idProdutos = item.IdProdutos,
                idCategoriasPagamento = item.IdCategoriasPagamento,
                impostoIBPT = item.ImpostoIbpt,
                valorCusto = item.ValorCusto,
                comissao = item.Comissao,
                descontoMaximo = item.DescontoMaximo,
                idTipoProduto = item.IdTipoProduto,
                codigoSituacaoTributariaECF = item.CodigoSituacaoTributariaEcf,
                padraoComposicao = item.PadraoComposicao,
                impNaoFiscal = item.ImpNaoFiscal,
                naoImprimirCupom = item.NaoImprimirCupom,
                permiteAlterarPreco = item.PermiteAlterarPreco,
                naoMudarPrecoProd = item.NaoMudarPrecoProd,
                usaBalanca = item.UsaBalanca,
                valorVenda = item.ValorVenda,
                valorAtacado = item.ValorAtacado,
                valorPromocional = item.ValorPromocional,
                dataUltUpdate = (item.DataUltUpdate != null) ? (DateTimeOffset?)item.DataUltUpdate : null,
                descricaoAlternativa = item.DescricaoAlternativa,
                usaIDU = item.UsaIdu,
                codigo = item.IdProdutosBaseNavigation.Codigo,
                codigoEAN = item.IdProdutosBaseNavigation.CodigoEan,
                codigoEANTributado = item.IdProdutosBaseNavigation.CodigoEantributado,
                descricao = item.IdProdutosBaseNavigation.Descricao,
                codigoUnidade = item.IdProdutosBaseNavigation.CodigoUnidade,
                unidadeEstoque = item.IdProdutosBaseNavigation.UnidadeEstoque,
                codigoUnidadeTributada = item.IdProdutosBaseNavigation.CodigoUnidadeTributada,
                codigoFornecedor = item.IdProdutosBaseNavigation.CodigoFornecedor,
                descricaoFornecedor = item.IdProdutosBaseNavigation.DescricaoFornecedor,
                codigoNCM = item.IdProdutosBaseNavigation.CodigoNcm,
                idFornecedores = item.IdProdutosBaseNavigation.IdFornecedores,
                quantidadeUnidadeEstoque = item.IdProdutosBaseNavigation.QuantidadeUnidadeEstoque,
                quantidadeUnidadeEntrada = item.IdProdutosBaseNavigation.QuantidadeUnidadeEntrada,
                iat = item.IdProdutosBaseNavigation.Iat,
                ippt = item.IdProdutosBaseNavigation.Ippt,
                casasDecimaisQuantidade = item.IdProdutosBaseNavigation.CasasDecimaisQuantidade,
                casasDecimaisValor = item.IdProdutosBaseNavigation.CasasDecimaisValor,
                gerarICMSST = item.GerarIcmsst,
                gerarEtiqueta = item.GerarEtiqueta,
                idPlanos = item.IdPlanos,
                pedirValidade = item.PedirValidade,
                comNota = item.ComNota,
                pedirComposicao = item.PedirComposicao,
                precoB = item.PrecoB,
                precoP = item.PrecoP,
                precoM = item.PrecoM,
                precoG = item.PrecoG,
                precoF = item.PrecoF,
                precoGG = item.PrecoGg,
                precoMini = item.PrecoMini,
                diasUsaProd = item.DiasUsaProd,
                idPontoVenda = item.IdProdutosBaseNavigation.IdPontoVenda,
                codigoRef = item.IdProdutosBaseNavigation.CodigoRef,
                cest = item.Cest,
                infoForn = item.InfoForn,
                materiaPrima = item.MateriaPrima,
                idDepartamentos = item.IdDepartamentos,
                idCategorias = item.IdCategorias,
                idTamanhos = item.IdTamanhos,
                idCores = item.IdCores,
                naoContabilizarNoAcrescimo = item.NaoContabilizarNoAcrescimo,
            };

            // Only situation id 1 leaves inativo at its default; any other id, for example 2, sets
            // it to true.
            if (item.IdSituacoesProduto != 1)
            {
                prodProdLocal.inativo = true;
            }

            // ICMS rates, origin, calculation-basis modes, base reductions, added-value margin,
            // regime and tax codes are copied only when the ICMS record exists; without it these
            // fields keep ProdutosLocal's defaults.
            if (item.ProdutosIcms != null)
            {
                // Each source field goes to its same-named target, and ST-suffixed fields go to
                // ST-suffixed targets, so swapping a pair here would mix the ordinary and ST
                // values without any error.
                prodProdLocal.aliquotaICMS = item.ProdutosIcms.Aliquota;
                prodProdLocal.aliquotaICMSST = item.ProdutosIcms.AliquotaSt;
                prodProdLocal.aliquotaAplicadaCalcCred = item.ProdutosIcms.AliquotaAplicadaCalcCred;
                prodProdLocal.aliuqotaNFEntrada = item.ProdutosIcms.AliuqotaNfentrada;
                prodProdLocal.idOrigemICMS = item.ProdutosIcms.IdOrigemIcms;
                prodProdLocal.codigoModalidadeBaseCalculoICMS = item.ProdutosIcms.CodigoModalidadeBaseCalculoIcms;
                prodProdLocal.codigoModalidadeBaseCalculoICMSST = item.ProdutosIcms.CodigoModalidadeBaseCalculoIcmsst;
                prodProdLocal.reducaoBaseCalculo = item.ProdutosIcms.ReducaoBaseCalculo;
                prodProdLocal.reducaoBaseCalculoST = item.ProdutosIcms.ReducaoBaseCalculoSt;
                prodProdLocal.margemValorAdicICMSST = item.ProdutosIcms.MargemValorAdicIcmsst;
                prodProdLocal.baseCalculoOperacaoPropria = item.ProdutosIcms.BaseCalculoOperacaoPropria;
                prodProdLocal.codigoRegimeTributarioProd = item.ProdutosIcms.CodigoRegimeTributarioProd;
                prodProdLocal.codigoSituacaoTributariaICMS = item.ProdutosIcms.CodigoSituacaoTributariaIcms;
                prodProdLocal.codigoMotivoDesoneracao = item.ProdutosIcms.CodigoMotivoDesoneracao;
            }

            // The IPI rate, tax situation, classification, legal framing code and seal code come
            // from the supplier IPI record when it is present; otherwise they stay unset.
            if (item.ProdutosFornecedorIpi != null)
            {
                prodProdLocal.aliquotaIPI = item.ProdutosFornecedorIpi.Aliquota;
                prodProdLocal.idSituacaoTributariaIPI = item.ProdutosFornecedorIpi.IdSituacaoTributariaIpi;
                prodProdLocal.classeEnquadramento = item.ProdutosFornecedorIpi.ClasseEnquadramento;
                prodProdLocal.codigoEnquadramentoLegal = item.ProdutosFornecedorIpi.CodigoEnquadramentoLegal;
                prodProdLocal.codigoSeloControle = item.ProdutosFornecedorIpi.CodigoSeloControle;
            }

            // The ISSQN rate and the service and taxation codes are filled the same way, only when
            // the ISSQN record exists.
            if (item.ProdutosIssqn != null)
            {
                prodProdLocal.aliquotaISSQN = item.ProdutosIssqn.Aliquota;
                prodProdLocal.codigoServicosISSQN = item.ProdutosIssqn.CodigoServicosIssqn;
                prodProdLocal.codigoTributacaoISSQN = item.ProdutosIssqn.CodigoTributacaoIssqn;
            }

            return prodProdLocal;
        }
    }
}
