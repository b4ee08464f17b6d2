/*
 * Holds one FichasTreino record: its scalar fields, three nullable Pessoa ids paired with
 * navigation references, and child collections of frequencies, items and linked Pessoa entries.
 * The constructor gives each of the three collections an empty HashSet, so a new instance can take
 * children before anything else sets those properties.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public partial class FichasTreino
    {
        public FichasTreino()
        {
            FrequenciaFichaTreino = new HashSet<FrequenciaFichaTreino>();
            ItensFichasTreino = new HashSet<ItensFichasTreino>();
            Pessoa = new HashSet<Pessoa>();
        }

        public int IdFichasTreino { get; set; }
        public string Descricao { get; set; }
        public string ObjetivoAluno { get; set; }
        public string ObsImpressaFicha { get; set; }
        public string MensagemImpressaFicha { get; set; }
        public bool Validada { get; set; }
        public bool BloquearImpressao { get; set; }
        public DateTime? DataValidadeFicha { get; set; }
        public int FrequenciaSemanal { get; set; }
        public DateTime? DataInicioFicha { get; set; }
        public bool Ativo { get; set; }
        public DateTime DataCriacao { get; set; }
        /// <summary>
        /// IdPessoa, IdCordenador and IdProfessor are nullable ints. Each matches a Pessoa
        /// navigation below with the same stem, and a null id leaves that link empty.
        /// </summary>
        public int? IdPessoa { get; set; }
        public string ObsGeral { get; set; }
        public string ObsReavaliacao { get; set; }
        public int? IdCordenador { get; set; }
        public int? IdProfessor { get; set; }
        public string Usuario { get; set; }
        public decimal? Peso { get; set; }
        public int? Altura { get; set; }
        /// <summary>
        /// PorDataVencimento is bool?, unlike the plain bool PorNumeroSessoes. It has three states,
        /// true, false and null, so code reading it must handle null.
        /// </summary>
        public bool? PorDataVencimento { get; set; }
        public bool PorNumeroSessoes { get; set; }
        public int NumeroSessoes { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public int SessaoAtual { get; set; }

        public virtual ICollection<FrequenciaFichaTreino> FrequenciaFichaTreino { get; set; }
        public virtual ICollection<ItensFichasTreino> ItensFichasTreino { get; set; }
        public virtual ICollection<Pessoa> Pessoa { get; set; }
        public virtual Pessoa IdCordenadorNavigation { get; set; }
        public virtual Pessoa IdPessoaNavigation { get; set; }
        public virtual Pessoa IdProfessorNavigation { get; set; }
    }
}
