/*
 * Records one message with sender, recipient, subject and body strings. Ok and Erro hold the
 * outcome, and DataEnvio is nullable, so an entry can exist without a send time.
 */
using System;

namespace QuateRel.Models
{
    public class EmaisEnviados
    {
        public int IdEmaisEnviados { get; set; }
        public string Descricao { get; set; }
        public string De { get; set; }
        public string Para { get; set; }
        public string Assunto { get; set; }
        public string Mensagem { get; set; }
        public bool ComAnexo { get; set; }
        public bool Ok { get; set; }
        public string Erro { get; set; }
        public DateTime? DataEnvio { get; set; }
    }
}
