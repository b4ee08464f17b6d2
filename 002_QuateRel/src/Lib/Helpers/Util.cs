using System.Collections.Generic;
using System.Linq;
using DorsaTix.MyModels;
using QuateRel.Models;

namespace QuateRel.Lib.Helpers
{
    public class Util
    {
        /// <summary>
        /// Merges the filter options rebuilt from the query with the list the client sent: an
        /// option the client had selected (same chave and idInfo) stays selected, and a selected
        /// option the narrowed query no longer offers is kept as sent.
        /// </summary>
        public static List<ChaveValorDado> UnificarFiltros(List<ChaveValorDado> filtros, List<ChaveValorDado> listaFiltros)
        {
            foreach (ChaveValorDado enviado in (listaFiltros ?? new List<ChaveValorDado>()).Where(it => it.sel))
            {
                ChaveValorDado novo = filtros.FirstOrDefault(it => it.chave == enviado.chave && it.idInfo == enviado.idInfo);
                if (novo != null)
                    novo.sel = true;
                else
                    filtros.Add(enviado);
            }
            return filtros;
        }

        /// <summary>
        /// The ids of a comma-separated list, such as "3,7,12"; entries that are not numbers are
        /// skipped.
        /// </summary>
        public static List<int> ExtraiValoresInt(string valores)
        {
            List<int> lista = new List<int>();
            foreach (string valor in valores.Split(','))
            {
                if (int.TryParse(valor.Trim(), out int id))
                    lista.Add(id);
            }
            return lista;
        }

        /// <summary>
        /// The non-fiscal printer of the sales point that runs the given ECF
        /// (PontoVenda.IdImpNaoFiscaisPadrao), or null when there is none.
        /// </summary>
        public static ImpNaoFiscais GetImpNaoFiscal(int idECF, DadosContext db)
        {
            PontoVenda pdv = db.PontoVenda.FirstOrDefault(it => it.IdEcf == idECF);
            if (pdv == null)
                return null;
            return db.ImpNaoFiscais.FirstOrDefault(it => it.IdImpNaoFiscais == pdv.IdImpNaoFiscaisPadrao);
        }
    }
}
