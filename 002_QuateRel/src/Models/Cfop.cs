/*
 * Describes one Cfop entry with a string code, name, description, last-update date and an int
 * Idcfop. NaturezaOperacaoNfe records refer to it through two separate collections, one for
 * CodigoCfop and one for CodigoCfopst.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Cfop
    {
        /// <summary>
        /// Both collections start empty, so code can add or count related records without a null
        /// check.
        /// </summary>
        public Cfop()
        {
            NaturezaOperacaoNfeCodigoCfopNavigation = new HashSet<NaturezaOperacaoNfe>();
            NaturezaOperacaoNfeCodigoCfopstNavigation = new HashSet<NaturezaOperacaoNfe>();
        }

        public string CodigoCfop { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public DateTime? DataUltUpdate { get; set; }

        public virtual ICollection<NaturezaOperacaoNfe> NaturezaOperacaoNfeCodigoCfopNavigation { get; set; }
        public virtual ICollection<NaturezaOperacaoNfe> NaturezaOperacaoNfeCodigoCfopstNavigation { get; set; }
        public int Idcfop { get; set; }
    }
}
