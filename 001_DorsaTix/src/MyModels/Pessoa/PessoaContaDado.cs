/*
 * Plain record with no logic; saldo, totalCreditos and totalDebitos are stored apart, so nothing
 * here recomputes saldo, and dataFechamento stays null until set.
 */
using System;

namespace DorsaTix.MyModels.Pessoa
{
    public class PessoaContaDado
    {
        public DateTime dataAbertura { get; set; }
        public DateTime? dataFechamento { get; set; }
        public int idPessoa { get; set; }
        public int idPessoaConta { get; set; }
        public decimal saldo { get; set; }
        public decimal totalCreditos { get; set; }
        public decimal totalDebitos { get; set; }    
    }
}
