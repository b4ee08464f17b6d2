using Microsoft.EntityFrameworkCore;


namespace QuateRel.Models
{
    public partial class DadosContext : DbContext
    {
    }
}
