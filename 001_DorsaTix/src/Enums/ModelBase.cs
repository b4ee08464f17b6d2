namespace DorsaTix.Enums
{
  /// <summary>
  /// The numbers may be stored or sent elsewhere, so existing values must stay the same.
  /// </summary>
  public enum AcaoPage { Detalhar = 1, Adicionar = 2, Modificar = 3 };

  public enum TipoPessoa { Vendedor = 1, Cliente = 2, Parceiro = 3 };

  /// <summary>
  /// enumerador do tipo de pesquisar, para usar contra a API.
  /// </summary>
  public enum TipoPesquisar { VitrineProd = 1, CadProd = 2 }
}
