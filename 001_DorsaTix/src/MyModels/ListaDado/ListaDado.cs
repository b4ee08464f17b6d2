/*
 * Plain row record; fields hold values as assigned, and only CorStatus gets a starting value.
 */
using System;

namespace DorsaTix.MyModels.ListaDado
{
	public class ListaDado
	{
		/// <summary>
		/// Every new row starts with CorStatus "Blue"; an object initializer runs after this
		/// constructor, so a CorStatus given there replaces it.
		/// </summary>
		public ListaDado()
		{
			CorStatus = "Blue";
		}

		public int Id { get; set; }

		public int Id2 { get; set; }

		public int Id3 { get; set; }

		public string Descricao { get; set; }

		public string Descricao2 { get; set; }

		public string Descricao3 { get; set; }

		public bool Dinheiro { get; set; }

		public decimal Valor { get; set; }

		public decimal Diferenca { get; set; }

		public string CorStatus { get; set; }

		public decimal ValorTotal { get; set; }

		public string IdInfo { get; set; }
		public string IdInfo2 { get; set; }
		public decimal TotalCaixa { get; set; }
        public decimal TotalSangria { get; set; }
        public decimal TotalSuprimento { get; set; }
		public string listaDescricao { get; set; }
		public string listaDescricaoValor { get; set; }
        public DateTime data { get; set; }
    }
}
