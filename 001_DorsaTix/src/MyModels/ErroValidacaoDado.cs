/*
 * Carries one validation failure: a title, the error text, the entity that failed and, where one
 * was caught, the exception.
 */
using System;

namespace DorsaTix.MyModels
{
    public class ErroValidacaoDado
    {
        public int idErroValidacaoDado { get; set; }
        public string titulo { get; set; }
        public string erros { get; set; }
        public object entidade { get; set; }
        public Exception exception { get; set; }
    }
}
