/*
 * Plain record with no logic; dataCompra is nullable and may be absent, while data is a plain
 * DateTime that reads DateTime.MinValue if never assigned.
 */
using System;

namespace DorsaTix.MyModels.Devolucoes
{
	public class DevolucoesDado
	{
		public int id { get; set; }
		public DateTime data { get; set; }
		public DateTime? dataCompra { get; set; }
		public string situacao { get; set; }
		public string corSituacao { get; set; }
		public decimal total { get; set; }
		public decimal custo { get; set; }
		public string cliente { get; set; }
		public string vendedor { get; set; }
		public string chaveNota { get; set; }
		public string tipo { get; set; }
		public string corTipo { get; set; }
		public string obs { get; set; }
	}
}
