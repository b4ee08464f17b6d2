/*
 * Holds one Transferencias row linking an origin and a destination EmpresaSinc, with
 * ItensTransferencia and ProdutosHistMudanca sets started empty, an optional Devices link and a
 * required SituacoesItens link.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class Transferencias
    {
        public Transferencias()
        {
            ItensTransferencia = new HashSet<ItensTransferencia>();
            ProdutosHistMudanca = new HashSet<ProdutosHistMudanca>();
        }

        public int IdTransferencias { get; set; }
        /// <summary>
        /// Origin and destination each pair with their own EmpresaSinc navigation below, and
        /// setting an id here does not update its navigation or the reverse.
        /// </summary>
        public int IdEmpresaSincOrigem { get; set; }
        public int IdEmpresaSincDestino { get; set; }
        public DateTime DataAbertura { get; set; }
        /// <summary>
        /// Nullable, unlike DataAbertura; Finalizada is a separate flag, and nothing here keeps the
        /// two in step.
        /// </summary>
        public DateTime? DataFechamento { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// Both totals are nullable, so null means no total is stored, which is distinct from 0.
        /// </summary>
        public decimal? TotalCusto { get; set; }
        public decimal? Total { get; set; }
        public bool Finalizada { get; set; }
        public string Idu { get; set; }
        public bool Entrada { get; set; }
        public string MsgErro { get; set; }
        public int IdSituacoesItens { get; set; }
        public bool NaoAlterarPrecoDestino { get; set; }
        public int? IdDevices { get; set; }

        public virtual ICollection<ItensTransferencia> ItensTransferencia { get; set; }
        public virtual ICollection<ProdutosHistMudanca> ProdutosHistMudanca { get; set; }
        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual EmpresaSinc IdEmpresaSincDestinoNavigation { get; set; }
        public virtual EmpresaSinc IdEmpresaSincOrigemNavigation { get; set; }
        public virtual SituacoesItens IdSituacoesItensNavigation { get; set; }
        public DateTime? Aprovacao { get; set; }
    }
}
