/*
 * DuplicatasNfe entry with Numero, dates, Valor, boleto numbers and classification flags. It is
 * optionally linked to an Nfe, a StatusDuplicata, a TipoDuplicata, a Veiculos and a Devices.
 */
using System;

namespace QuateRel.Models
{
    public partial class DuplicatasNfe
    {
        public DuplicatasNfe()
        {
        }

        public int IdDuplicatasNfe { get; set; }
        public string Numero { get; set; }
        public DateTime? DataVencimento { get; set; }
        public decimal Valor { get; set; }
        public int? IdNfe { get; set; }
        public string Observacao { get; set; }
        /// <summary>
        /// This key is byte?, and Nucleo drops the nullability, so against a byte key on
        /// StatusDuplicata the primary key stays the principal. Against a key of another type, the
        /// context looks for a byte property of StatusDuplicata whose name is a prefix of
        /// IdStatusDuplicata or is CodigoStatusDuplicata.
        /// </summary>
        public byte? IdStatusDuplicata { get; set; }
        public DateTime? DataPagamento { get; set; }
        public string Referencia { get; set; }
        public string LocalPag { get; set; }
        public int? IdTipoDuplicata { get; set; }
        public int? IdVeiculos { get; set; }
        public string Usuario { get; set; }
        public string NumeracaoBoleto { get; set; }
        public string ApenasNumerosBoleto { get; set; }
        public int? IdDevices { get; set; }
        public bool DespesaFixa { get; set; }
        public bool SemClassificacao { get; set; }
        public bool Variavel { get; set; }
        public bool Fixa { get; set; }

        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual Nfe IdNfeNavigation { get; set; }
        public virtual StatusDuplicata IdStatusDuplicataNavigation { get; set; }
        public virtual TipoDuplicata IdTipoDuplicataNavigation { get; set; }
        public virtual Veiculos IdVeiculosNavigation { get; set; }
    }
}
