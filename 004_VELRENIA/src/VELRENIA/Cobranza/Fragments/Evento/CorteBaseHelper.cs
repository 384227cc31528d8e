/*
 * Turns a CorteBase summary into twelve name/value DItem rows for display: each name is a string
 * resource read through the Android context and each value a formatted field. The short overload
 * forwards with no culture, which the main overload replaces with es-MX; a null CorteBase yields
 * an empty list. Rows always come out in the same fixed order, money amounts first, then counts,
 * then efficiency.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VELRENIA.Cobranza.UIDataSources;

namespace VELRENIA.Cobranza.Fragments.Evento
{
    static class CorteBaseHelper
    {
        /// <summary>
        /// Regresa la lista de DItem's con base en el CorteBase
        /// </summary>
        /// <param name="cBase">Corte Base</param>
        /// <param name="ctx">Contexto de android</param>
        /// <returns>Lista de DItem's</returns>
        internal static List<DItem> GetValores(global::VELRENIA.Clases.CorteBase cBase, Android.Content.Context ctx)
        {
            // Passes an empty culture name, which the main overload swaps for es-MX.
            return GetValores(cBase, string.Empty, ctx);
        }

        /// <summary>
        /// Regresa la lista de DItem's con base en el CorteBase
        /// </summary>
        /// <param name="cBase">Corte Base</param>
        /// <param name="cultureName">Cultura</param>
        /// <param name="ctx">Contexto de android</param>
        /// <returns>Lista de DItem's</returns>
        internal static List<DItem> GetValores(global::VELRENIA.Clases.CorteBase cBase, string cultureName, Android.Content.Context ctx)
        {
            var valoresContRetur = new List<DItem>();

            // A null summary returns the empty list rather than null, so callers always get a
            // list.
            if (cBase == null)
            {
                return valoresContRetur;
            }

            // Both null and empty culture names fall back to es-MX; a name the runtime does not
            // recognize makes the CultureInfo constructor throw CultureNotFoundException.
            if (string.IsNullOrEmpty(cultureName))
            {
                cultureName = "es-MX";
            }

            // The four money amounts use "C0": currency symbol, group separators and no decimals,
            // rounded to whole units, so 1234.56 under es-MX renders as "$1,235". Each line builds
            // its own CultureInfo.
            valoresContRetur.Add(new DItem { N = ctx.Resources.GetString(Resource.String.label_CorteBase_MontoRegular), V = cBase.MontoRegular.ToString("C0", new System.Globalization.CultureInfo(cultureName)) ?? "" });
            valoresContRetur.Add(new DItem { N = ctx.Resources.GetString(Resource.String.label_CorteBase_MontoAtrasado), V = cBase.MontoAtrasado.ToString("C0", new System.Globalization.CultureInfo(cultureName)) ?? "" });
            valoresContRetur.Add(new DItem { N = ctx.Resources.GetString(Resource.String.label_CorteBase_MontoAdicional), V = cBase.MontoAdicional.ToString("C0", new System.Globalization.CultureInfo(cultureName)) ?? "" });
            valoresContRetur.Add(new DItem { N = ctx.Resources.GetString(Resource.String.label_CorteBase_MontoTotal), V = cBase.MontoTotal.ToString("C0", new System.Globalization.CultureInfo(cultureName)) ?? "" });
            // The remaining eight values use plain ToString, so they format under the thread's
            // current culture, not under cultureName.
            valoresContRetur.Add(new DItem { N = ctx.Resources.GetString(Resource.String.label_CorteBase_TotalCobros), V = cBase.NumeroTotalCobros.ToString() });
            valoresContRetur.Add(new DItem { N = ctx.Resources.GetString(Resource.String.label_CorteBase_CuentaNueva_Recibos), V = cBase.NumeroRecibosCuentaNuevaCobrados.ToString() });
            valoresContRetur.Add(new DItem { N = ctx.Resources.GetString(Resource.String.label_CorteBase_CuentaIncorporadas_Recibos), V = cBase.NumeroRecibosCuentaNormalCobrados.ToString() });
            valoresContRetur.Add(new DItem { N = ctx.Resources.GetString(Resource.String.label_CorteBase_Atrasados), V = cBase.NumeroVisitasAtrasoCobradas.ToString() });
            valoresContRetur.Add(new DItem { N = ctx.Resources.GetString(Resource.String.label_CorteBase_Adicionales), V = cBase.RecibosAdicionalesCobrados.ToString() });
            valoresContRetur.Add(new DItem { N = ctx.Resources.GetString(Resource.String.label_CorteBase_Visitas), V = cBase.NumeroVisitas.ToString() });
            valoresContRetur.Add(new DItem { N = ctx.Resources.GetString(Resource.String.label_CorteBase_ClienteSinGestion_Recibos), V = cBase.NumeroClienteSinGestion.ToString() });
            // Eficiencia is written without a format string, so any fractional digits appear as
            // the default conversion produces them.
            valoresContRetur.Add(new DItem { N = ctx.Resources.GetString(Resource.String.label_CorteBase_Eficiencia), V = cBase.Eficiencia.ToString() });

            return valoresContRetur;
        }
    }
}
