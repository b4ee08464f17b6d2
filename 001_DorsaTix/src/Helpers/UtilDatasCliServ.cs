/*
 * Static date helpers: age from a birth date, day bounds, the current month's first day or today
 * at midnight, a fixed minimum date, a clock-offset adjustment, and DateTime extensions for week
 * and month limits. Week limits use the pt-BR first day of week, and the month limits build on
 * FirstDayOfMonth.
 */
using System;
using System.Globalization;

namespace DorsaTix.Helpers
{
  public static class UtilDatasCliServ
  {
    /// <summary>
    /// calcula a idade da pessoa a partir da data de nascimento.
    /// </summary>
    /// <param name="DataNascimento"></param>
    /// <returns></returns>
    public static int CalculaIdade(DateTime DataNascimento)
    {
      int idade = (DateTime.Now.Year - DataNascimento.Year);
      // Subtracts one year while this year's birthday is still ahead, e.g. someone born in
      // December, checked in June, is one year younger than the plain year difference.
      if ((DateTime.Now.Month < DataNascimento.Month) || (DateTime.Now.Month == DataNascimento.Month && DateTime.Now.Day < DataNascimento.Day))
        idade--;
      return idade;
    }

    public static DateTime GetDataInicio(DateTime data)
    {
      DateTime tRetorno = data.Date;
      return tRetorno;
    }

    public static DateTime GetDataFim(DateTime data)
    {
      DateTime tRetorno = data.Date;
      // Midnight of the next day minus one second gives 23:59:59, so any fraction of a second
      // after that falls outside.
      tRetorno = tRetorno.AddDays(1).AddSeconds(-1);
      return tRetorno;
    }

    /// <summary>
    /// retorna primeiro dia do mês atual.
    /// </summary>
    /// <returns></returns>
    public static DateTime GetPrimeiroDiaMes()
    {
      var paraData = DateTime.Now;
      // Builds a year/month/01 string and parses it with the current culture, giving midnight of
      // the first day.
      return DateTime.Parse(paraData.Year.ToString() + "/" + paraData.Month.ToString("00") + "/01");
    }

    /// <summary>
    /// retorna dia de hoje do mês atual..
    /// </summary>
    /// <returns></returns>
    public static DateTime GetDiaHojeMes()
    {
      var paraData = DateTime.Now;
      return DateTime.Parse(paraData.Year.ToString() + "/" + paraData.Month.ToString("00") + "/" + paraData.Day.ToString("00"));
    }

    /// <summary>
    /// retorna data mínima a ser utiliza para date para desanuviar validações.
    /// </summary>
    /// <returns></returns>
    public static DateTime GetDataMinima()
    {
      return new DateTime(1930, 12, 23, 0, 0, 0);
    }

    /// <summary>
    /// Caps data at now, then moves it back by the whole-minute gap between dataAgoraRef and the
    /// local clock plus one, in either direction; a reference 10 minutes ahead shifts data back 11
    /// minutes.
    /// </summary>
    public static DateTime GetDataTolerancia(DateTime data, DateTime dataAgoraRef)
    {
      if (data > DateTime.Now) { data = DateTime.Now; }
      if (dataAgoraRef > DateTime.Now)
      {
        int tQtdMinutos = Convert.ToInt32((dataAgoraRef - DateTime.Now).TotalMinutes);
        tQtdMinutos++;
        data = data.AddMinutes(-(tQtdMinutos));
      }
      else if (dataAgoraRef < DateTime.Now)
      {
        int tQtdMinutos = Convert.ToInt32((DateTime.Now - dataAgoraRef).TotalMinutes);
        tQtdMinutos++;
        data = data.AddMinutes(-(tQtdMinutos));
      }
      return data;
    }

    public static DateTime FirstDayOfWeek(this DateTime dt)
    {
      var culture = new CultureInfo("pt-BR");
      // A negative difference wraps by adding 7, so the result is on or before dt, at midnight.
      var diff = dt.DayOfWeek - culture.DateTimeFormat.FirstDayOfWeek;
      if (diff < 0) { diff += 7; }
      return dt.AddDays(-diff).Date;
    }

    public static DateTime LastDayOfWeek(this DateTime dt)
    {
      return dt.FirstDayOfWeek().AddDays(6);
    }

    public static DateTime FirstDayOfMonth(this DateTime dt)
    {
      return new DateTime(dt.Year, dt.Month, 1);
    }

    public static DateTime LastDayOfMonth(this DateTime dt)
    {
      // First of next month minus one day, at midnight, so February gives 28 or 29.
      return dt.FirstDayOfMonth().AddMonths(1).AddDays(-1);
    }

    public static DateTime FirstDayOfNextMonth(this DateTime dt)
    {
      return dt.FirstDayOfMonth().AddMonths(1);
    }
  }
}
