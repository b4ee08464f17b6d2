using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// An audit record with an int key and text fields such as ExercicioFiscal, Numero, Prioridade,
    /// Status and the three Tipo fields. All of these are strings, so sorting or comparing them
    /// follows text order, not numeric order. Its transmissions are in TransmiteAuditoriaExterna,
    /// which starts empty.
    /// </summary>
    public class AuditoriaExterna
    {
        public AuditoriaExterna()
        {
            TransmiteAuditoriaExterna = new HashSet<TransmiteAuditoriaExterna>();
        }

        public int Idauditoria { get; set; }
        public string EnderecoLocal { get; set; }
        public string ExercicioFiscal { get; set; }
        public string ExternaB { get; set; }
        public string NomeLocal { get; set; }
        public string Numero { get; set; }
        public string Prioridade { get; set; }
        public string Status { get; set; }
        public string TipoAcao { get; set; }
        public string TipoOperacao { get; set; }
        public string TipoRecurso { get; set; }

        public virtual ICollection<TransmiteAuditoriaExterna> TransmiteAuditoriaExterna { get; set; }
    }
}
