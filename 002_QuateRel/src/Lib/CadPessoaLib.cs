/*
 * Turns a list of Pessoa entities into the ListaModelBase shape used for list screens, with one
 * CadPessoaDado per person holding id, name, phone, e-mail, status text and colour, plus an image
 * id when a default image exists. Sort options 0 and 1 are always added and the filter list stays
 * empty, even for an empty input list.
 */
using System.Collections.Generic;
using System.Linq;
using DorsaTix.MyModels;
using DorsaTix.MyModels.CadCli;
using QuateRel.Models;

namespace QuateRel.Lib
{
    public class CadPessoaLib
    {
        public static ListaModelBase GetPessoas(List<Pessoa> query, DadosContext db)
        {
            ListaModelBase ret = new ListaModelBase() { organizar = new List<ChaveValorDado>(), filtrar = new List<ChaveValorDado>() };

            List<CadPessoaDado> lis = new List<CadPessoaDado>();

            if (query.Any())
            {
                foreach (Pessoa item in query)
                {
                    var usu = new CadPessoaDado()
                    {
                        id = item.IdPessoa,
                        nome = item.Nome,
                        telefone = item.Telefone,
                        email = item.Email,
                    };

                    // Status is read through IdSituacaoNavigation, so each Pessoa in query must
                    // carry that related row.
                    usu.situacao = item.IdSituacaoNavigation.Descricao;
                    usu.corSituacao = item.IdSituacaoNavigation.CorFonte;

                    // Two queries run per person, the Any check and then the search for the image
                    // flagged Padrao; imgId holds the person's id as text, not an image key.
                    if (db.PessoaImagens.Any(it => it.IdPessoa == item.IdPessoa))
                    {
                        var img = db.PessoaImagens.FirstOrDefault(it => it.IdPessoa == item.IdPessoa && it.Padrao == true);
                        if (img != null)
                        {
                            usu.imgId = img.IdPessoa.ToString();
                        }
                    }

                    lis.Add(usu);
                }
            }

            ret.organizar.Add(new ChaveValorDado() { id = 0, valor = "De A até Z" });
            ret.organizar.Add(new ChaveValorDado() { id = 1, valor = "De Z até A" });

            ret.listaItens = lis;
            return ret;
        }
    }
}
