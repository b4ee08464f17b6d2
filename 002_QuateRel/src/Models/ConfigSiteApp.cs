/*
 * Single settings row holding a Take count, the municipality, default e-mail and SMS texts with
 * five SMS switches, optional coordinates, image and video compression types, three info flags
 * with four texts, and an IosKey string.
 */
namespace QuateRel.Models
{
    public class ConfigSiteApp
    {
        public int IdConfigSiteApp { get; set; }
        public int Take { get; set; }
        public string CodigoMun { get; set; }
        public string Municipio { get; set; }
        public string EmailPadrao { get; set; }
        public string SmsPadrao { get; set; }
        public bool SendSms { get; set; }
        public bool SendSms2 { get; set; }
        public bool SendSms3 { get; set; }
        public bool SendSms4 { get; set; }
        public bool SendSms5 { get; set; }
        /// <summary>
        /// Latitude and Longitude are nullable, so a missing location reads null rather than 0,
        /// which would be a real coordinate.
        /// </summary>
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        public int TipoCompressaoImg { get; set; }
        public int TipoCompressaoVideo { get; set; }
        public bool Info1 { get; set; }
        public bool Info2 { get; set; }
        public bool Info3 { get; set; }
        public string Texto1 { get; set; }
        public string Texto2 { get; set; }
        public string Texto3 { get; set; }
        public string Texto4 { get; set; }
        public string IosKey { get; set; }
    }
}
