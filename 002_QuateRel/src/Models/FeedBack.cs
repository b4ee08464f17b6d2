/*
 * A message with a required date and an optional IdFuncionario, which has no navigation reference
 * here.
 */
using System;

namespace QuateRel.Models
{
    public class FeedBack
    {
        public int IdFeedBack { get; set; }
        public DateTime Data { get; set; }
        public string Mensagem { get; set; }
        public int? IdFuncionario { get; set; }
        public string Descricao { get; set; }
    }
}
