/*
 * Holds a message with a display window from DataInicio to DataFim, colors, text, optional image
 * bytes, audience fields and the Lixo, Padrao, Padrao2 and Invisivel flags. Both dates are
 * nullable, so a filter over the window must decide how an open end counts. The class does no date
 * check, so it accepts a DataFim earlier than DataInicio.
 */
using System;

namespace QuateRel.Models
{
    public partial class MensagemHome
    {
        public int IdMensagemHome { get; set; }
        public DateTime? DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
        public string CorFonte { get; set; }
        public string CorFundo { get; set; }
        public string Mensagem { get; set; }
        public string NomeUsuarios { get; set; }
        /// <summary>
        /// Imagem may be null or an empty array, and code reading it must allow for both.
        /// </summary>
        public byte[] Imagem { get; set; }
        public string Pessoa { get; set; }
        public bool Lixo { get; set; }
        public string Grupo1 { get; set; }
        public string Grupo2 { get; set; }
        public string Grupo3 { get; set; }
        public string Idu { get; set; }
        public bool Padrao { get; set; }
        public bool Padrao2 { get; set; }
        public string Qrcode { get; set; }
        public bool Invisivel { get; set; }
        public string Descricao { get; set; }
        public string Titulo { get; set; }
    }
}
