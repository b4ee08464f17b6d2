/*
 * Returns a person's open account, meaning one without DataFechamento, first creating and saving a
 * zero-balance account when none exists, so callers get an open account.
 */
using System;
using System.Linq;
using QuateRel.Models;

namespace QuateRel.Lib.Pessoas
{
    public class PessoaContaLib
    {

        public static PessoaConta GetPessoaConta(int idPessoa, DadosContext ObjectContext)
        {
            PessoaConta conta = ObjectContext.PessoaConta.FirstOrDefault(it => it.IdPessoa == idPessoa && it.DataFechamento == null);

            // Properties set after Add are still saved, because the tracked entity is inserted at
            // SaveChanges. The re-query then reads the stored row.
            if (conta == null) 
            {
                conta = new PessoaConta();
                ObjectContext.PessoaConta.Add(conta);
                conta.DataAbertura = DateTime.Now;
                conta.IdPessoa = idPessoa;
                conta.Saldo = 0;
                conta.TotalCreditos = 0;
                conta.TotalDebitos = 0;
                ObjectContext.SaveChanges();
                conta = ObjectContext.PessoaConta.FirstOrDefault(it => it.IdPessoa == idPessoa && it.DataFechamento == null);
            }

            return conta;
        }
    }
}
