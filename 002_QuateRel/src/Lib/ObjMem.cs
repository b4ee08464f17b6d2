/*
 * Static, process-wide settings shared by all callers; values persist until reassigned.
 */
using DorsaTix.MyModels;
using DorsaTix.MyModels.InicioApp;
using QuateRel.Lib.Login;
using QuateRel.Models;

namespace QuateRel.Lib
{
    public class ObjMem
    {
        public static string DefaultConnection {get; set; }

        public static bool NaoProdPdv { get; set; }
    }
}
