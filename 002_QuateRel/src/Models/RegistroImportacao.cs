/*
 * Logs one import run: its description, start, end and current positions, start and end dates,
 * success flag, error text and trace, display colours and type.
 */
using System;

namespace QuateRel.Models
{
    public partial class RegistroImportacao
    {
        public int IdRegistroImportacao { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Inicio is required while Fim and Atual are nullable, so a run can be saved before its
        /// end and progress are known.
        /// </summary>
        public long Inicio { get; set; }
        public long? Fim { get; set; }
        public long? Atual { get; set; }
        public bool Ok { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
        public string StringConexao { get; set; }
        public string Erro { get; set; }
        public string ErroTrace { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public int IdTipoRegistroImportacao { get; set; }

        public virtual TipoRegistroImportacao IdTipoRegistroImportacaoNavigation { get; set; }
    }
}
