/*
 * Entity holding a user identifier and display name with one boolean flag per operation, such as
 * sale discounts, cash closing, invoices, service orders and removals of sales or items; each flag
 * is false on a new instance until set.
 */
namespace QuateRel.Models
{
    public class WhatsAppUser
    {
        public int IdWhatsAppUser { get; set; }
        public string Usuario { get; set; }
        public bool DescontoVenda { get; set; }
        public bool AcrescimoVenda { get; set; }
        public bool FechamentoCaixa { get; set; }
        public bool Devolucao { get; set; }
        public bool EntradaSaidaManual { get; set; }
        public bool Transferencia { get; set; }
        public bool Nfe { get; set; }
        public bool Os { get; set; }
        public bool OsGenerica { get; set; }
        public string NomeUsuario { get; set; }
        public bool ImportaNfe { get; set; }
        public bool SangriaCx { get; set; }
        public bool SuprimentoCx { get; set; }
        public bool RemoverVenda { get; set; }
        public bool RemoverPreVenda { get; set; }
        public bool RemoverItemMesa { get; set; }
        public bool RemoverMaloteMovimento { get; set; }
        public bool RemoverOs { get; set; }
    }
}
