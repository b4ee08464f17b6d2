/*
 * A plain address record with no logic or validation: it ties idEndereco to a person by idPessoa,
 * keeps each address part as text, and adds a principal flag and a type name.
 */
namespace DorsaTix.MyModels
{
    public class EnderecoDado
    {
        public int idPessoa { get; set; }
        public int idEndereco { get; set; }
        public string logradouro { get; set; }
        public string numero { get; set; }
        public string complemento { get; set; }
        public string bairro { get; set; }
        public string cep { get; set; }
        public string uf { get; set; }
        public string cidade { get; set; }
        public string codigoMunicipio { get; set; }
        public string pontoReferencia { get; set; }
        public bool principal { get; set; }
        public string nomeTipo { get; set; }
    }
}
