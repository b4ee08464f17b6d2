/*
 * Links an image id string to a base product id.
 */
namespace DorsaTix.MyModels.VitrineProd
{
    public class ImgProdVitrineDado
    {
        public int idBase { get; set; }
        public string idImg { get; set; }
    }
}
