/*
 * Logs one imported note: its raw XML, access key, request parameters, result text and font and
 * background colour strings. It also holds optional links to an Nfe row through IdNfe and to a
 * device.
 */
using System;

namespace QuateRel.Models
{
    public class Nfeimportadas
    {
        public int IdNfeimportadas { get; set; }
        public DateTime Data { get; set; }
        public int? IdFuncionario { get; set; }
        public string Parametros { get; set; }
        public string XmlNota { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public string Resultado { get; set; }
        /// <summary>
        /// Nullable, so besides true and false the outcome can be left unset as null.
        /// </summary>
        public bool? Ok { get; set; }
        public string ChaveAcesso { get; set; }
        public int? IdNfe { get; set; }
        public string Detalhes { get; set; }
        public bool Download { get; set; }
        public string SchNfe { get; set; }
        public int? IdDevices { get; set; }

        public virtual Devices IdDevicesNavigation { get; set; }
        public virtual Nfe IdNfeNavigation { get; set; }
    }
}
