/*
 * Describes one EmpresaSinc entry: a description, a connection string and its name, several
 * boolean switches, and an Ativo flag. Collections hold the records that refer to it.
 * HistoricoSinc, ItensMultiTransf and Transferencias each appear twice, once with an Origem suffix
 * and once with a Destino suffix, so records linked through each relationship are kept apart. The
 * class has no logic of its own.
 */
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class EmpresaSinc
    {
        /// <summary>
        /// Gives all seven collections empty sets, so both the Origem and Destino sides can be
        /// filled right after construction. Replacing one set leaves its paired set untouched.
        /// </summary>
        public EmpresaSinc()
        {
            HistoricoSincIdEmpresaSincDestinoNavigation = new HashSet<HistoricoSinc>();
            HistoricoSincIdEmpresaSincOrigemNavigation = new HashSet<HistoricoSinc>();
            ItensMultiTransfIdEmpresaSincDestinoNavigation = new HashSet<ItensMultiTransf>();
            ItensMultiTransfIdEmpresaSincOrigemNavigation = new HashSet<ItensMultiTransf>();
            MovimentoBonusPessoa = new HashSet<MovimentoBonusPessoa>();
            TransferenciasIdEmpresaSincDestinoNavigation = new HashSet<Transferencias>();
            TransferenciasIdEmpresaSincOrigemNavigation = new HashSet<Transferencias>();
        }

        public int IdEmpresaSinc { get; set; }
        public string Descricao { get; set; }
        public string StringConexao { get; set; }
        public bool SincPessoas { get; set; }
        public bool SincProdutos { get; set; }
        public bool SincHome { get; set; }
        public bool SincDicas { get; set; }
        public bool SincSuporte { get; set; }
        public bool Ativo { get; set; }
        public string TabelaProdutosImpressao { get; set; }
        public bool ArmazenaBonus { get; set; }
        public string NomeStringConexao { get; set; }
        /// <summary>
        /// NaoAlterarPrecoDestino and PermitirDefinirAlterarPrecoDestino are independent booleans.
        /// Nothing here stops both from being true, so reading code must decide which one wins.
        /// </summary>
        public bool NaoAlterarPrecoDestino { get; set; }
        public bool PermitirDefinirAlterarPrecoDestino { get; set; }
        public bool NaoAlterarCustoDestino { get; set; }

        /// <summary>
        /// Collections of the same element type are told apart only by name. Code must pick the
        /// Origem or Destino set deliberately, because each holds the records of a different
        /// relationship.
        /// </summary>
        public virtual ICollection<HistoricoSinc> HistoricoSincIdEmpresaSincDestinoNavigation { get; set; }
        public virtual ICollection<HistoricoSinc> HistoricoSincIdEmpresaSincOrigemNavigation { get; set; }
        public virtual ICollection<ItensMultiTransf> ItensMultiTransfIdEmpresaSincDestinoNavigation { get; set; }
        public virtual ICollection<ItensMultiTransf> ItensMultiTransfIdEmpresaSincOrigemNavigation { get; set; }
        public virtual ICollection<MovimentoBonusPessoa> MovimentoBonusPessoa { get; set; }
        public virtual ICollection<Transferencias> TransferenciasIdEmpresaSincDestinoNavigation { get; set; }
        public virtual ICollection<Transferencias> TransferenciasIdEmpresaSincOrigemNavigation { get; set; }
    }
}
