/*
 * A plain entity of an int id and two strings, Comando and Unidade.
 */
using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    public class Acao
    {
        public int Idacao { get; set; }
        public string Comando { get; set; }
        public string Unidade { get; set; }
    }
}
