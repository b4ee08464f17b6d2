/*
 * Reduces a postal code to its digits, looks it up through an external service whose base address
 * comes from configuration, and returns the deserialized result. Empty input or an exception
 * during the lookup yields resultado "0".
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using DorsaTix.MyModels.Cep;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace QuateRel.Controllers
{
    [Route("api/[controller]")]
    public class CepController : Controller
    {
        IConfiguration config;

        public CepController(IConfiguration _config)
        {
            config = _config;
        }

            [HttpGet("GetCep")]
        public async Task<Cep> GetCep(string cep)
        {
            Cep objeto = null;
            if (cep == null || cep=="") return new Cep() { resultado = "0" };             

            var result = "";

            // Keeps only characters that int.Parse accepts, so "01310-100" becomes "01310100"; the
            // hyphen throws and is skipped.
            foreach (var letter in cep)
            {
                try
                {
                    result += int.Parse(letter.ToString()).ToString();

                }
                catch {}
            }
            cep = result;

            try
            {
                var client = new HttpClient();
                client.BaseAddress = new Uri(config["Cep:Endereco"]);
                var response = await client.GetAsync("web_cep.php?cep=" + cep.Replace("-", "").Trim() + "&formato=json");
                // A non-success status leaves objeto null, so the caller gets null rather than the
                // "0" result.
                if (response.IsSuccessStatusCode)
                {
                    var stringResult = await response.Content.ReadAsStringAsync();
                    objeto = JsonConvert.DeserializeObject<Cep>(stringResult);
                }
            }
            catch
            {
                return new Cep() { resultado = "0" }; ;
            }
            return objeto;
        }
    }
}
