/*
 * Holds one mail account as flat values: sender fields, HostSmtp, Porta, an SSL switch, login
 * strings and a Padrao flag. It has no behaviour, and Porta is 0 until set.
 */
namespace QuateRel.Models
{
    public class EmailContas
    {
        public int IdEmailContas { get; set; }
        public string Descricao { get; set; }
        public string Remetente { get; set; }
        public string Nome { get; set; }
        public bool UsaSsl { get; set; }
        public string HostSmtp { get; set; }
        public int Porta { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public bool Padrao { get; set; }
        public string SenhaSmtp { get; set; }
    }
}
