/*
 * A plain data holder with no logic: an int id, a screen name and ten int layout values for the
 * header, field, button and total positions, button size and margins, and the maximum button rows
 * and columns.
 */
namespace DorsaTix.MyModels
{
    public class ConfigBarRestDado
    {
        public int idIdent { get; set; }
        public string nomeTela { get; set; }
        public int HeaderPosY { get; set; }
        public int FieldPosY { get; set; }
        public int ButtonPosY { get; set; }
        public int ButtonAltura { get; set; }
        public int ButtonLargura { get; set; }
        public int ButtonMargemX { get; set; }
        public int ButtonMargemY { get; set; }
        public int ButtonMaxQuantLinhas { get; set; }
        public int ButtonMaxQuantColunas { get; set; }
        public int TotalPosY { get; set; }
    }
}
