/*
 * An entity with dates, text attributes and optional keys to a Pessoa, a Racas row and another
 * Animais row through Idmae. Because Idmae points back into the same table, one row can refer to
 * another, and AnimaisIdmaeNavigation is the collection on the other side of that self link.
 * Events, service orders and images hang off each row in their own collections.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Animais
    {
        /// <summary>
        /// All five collections start empty, so related rows can be added to a new entity at once.
        /// </summary>
        public Animais()
        {
            AnimaisIdmaeNavigation = new HashSet<Animais>();
            EventosAnimais = new HashSet<EventosAnimais>();
            OrdemServicoGenerica = new HashSet<OrdemServicoGenerica>();
            OrdemServico = new HashSet<OrdemServico>();
            ImagensAnimais = new HashSet<ImagensAnimais>();
        }

        public int Idanimal { get; set; }
        public DateTime? DataFalecimento { get; set; }
        public DateTime? DataNasc { get; set; }
        public DateTime? Ddf { get; set; }
        public DateTime? DdfParaCobertura { get; set; }
        public string DescarteEmergencia { get; set; }
        public string Geral { get; set; }
        /// <summary>
        /// Nullable, so a row may have no Idmae and then no IdmaeNavigation.
        /// </summary>
        public int? Idmae { get; set; }
        public string Origem { get; set; }
        public string Pelos { get; set; }
        public string Proximidade { get; set; }
        public string Situacao { get; set; }
        public string Tipomacho { get; set; }
        public string Tipostatus { get; set; }
        public int? IdPessoa { get; set; }
        public int? IdRacas { get; set; }

        public virtual Animais IdmaeNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
        public virtual Racas IdRacasNavigation { get; set; }
        public virtual ICollection<Animais> AnimaisIdmaeNavigation { get; set; }
        public virtual ICollection<EventosAnimais> EventosAnimais { get; set; }
        public virtual ICollection<OrdemServicoGenerica> OrdemServicoGenerica { get; set; }
        public virtual ICollection<OrdemServico> OrdemServico { get; set; }
        public virtual ICollection<ImagensAnimais> ImagensAnimais { get; set; }
    }
}
