/*
 * Plain record with no logic; ok, finalizada and resultado are set separately, and numero is a
 * string while idNfe is an int.
 */
using System;

namespace DorsaTix.MyModels.NotasImportadas
{
	public class NotasImportadasDado
	{
		public int id { get; set; }
		public int idNfe { get; set; }
		public string resultado { get; set; }
		public bool finalizada { get; set; }
		public DateTime dataEmissao { get; set; }
		public DateTime dataImportacao { get; set; }
		public decimal total { get; set; }
		public string numero { get; set; }
		public string emitente { get; set; }
		public string ufEmitente { get; set; }
		public string corFonte { get; set; }
		public string chave { get; set; }
		public bool ok { get; set; }
	}
}
