using QuateRel.Models;

namespace QuateRel.Lib.Helpers
{
    public class ContextUtil
    {
        /// <summary>
        /// A new context outside DI, on the connection string of ObjMem.DefaultConnection; the
        /// caller disposes it.
        /// </summary>
        public static DadosContext GetContext()
        {
            return new DadosContext();
        }
    }
}
