using System;
using System.Collections.Generic;
using System.Globalization;

namespace Midazo.WMobile
{
    /// <summary>
    /// Forgiving conversions of text (settings, server parameters, typed values) and a few list and
    /// string helpers. Numbers are read with the invariant culture: "." is the decimal separator
    /// and no thousands separator is accepted.
    /// </summary>
    public static class Utils
    {
        #region Conversiones

        /// <summary>
        /// Reads an integer from a value of any type (its text, trimmed). On failure
        /// <paramref name="resultado"/> keeps what it had and false is returned.
        /// </summary>
        public static bool TryConvertToInt(object valor, ref int resultado)
        {
            int leido;
            if (valor != null && TryConvertToInt(valor.ToString(), out leido))
            {
                resultado = leido;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads an integer such as "42" or " -7 ". Null, blank or non-integer text gives false and 0.
        /// </summary>
        public static bool TryConvertToInt(string valor, out int resultado)
        {
            resultado = 0;
            if (string.IsNullOrWhiteSpace(valor))
            {
                return false;
            }
            return int.TryParse(valor.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out resultado);
        }

        /// <summary>
        /// The integer in the text, or 0 when there is none.
        /// </summary>
        public static int TryConvertToInt(string valor)
        {
            int resultado;
            return TryConvertToInt(valor, out resultado) ? resultado : 0;
        }

        /// <summary>
        /// Reads a hexadecimal integer, with or without a "0x" prefix ("1F", "0x1F"); 0 when the text
        /// is not one.
        /// </summary>
        public static int TryConvertToIntFromHex(string valor)
        {
            int resultado;
            return int.TryParse(QuitaPrefijoHex(valor), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out resultado) ? resultado : 0;
        }

        /// <summary>
        /// Reads a hexadecimal 64-bit integer, with or without a "0x" prefix; 0 when the text is not
        /// one.
        /// </summary>
        public static long TryConvertToLongFromHex(string valor)
        {
            long resultado;
            return long.TryParse(QuitaPrefijoHex(valor), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out resultado) ? resultado : 0;
        }

        /// <summary>
        /// The number in the text ("3.5", "-2", "1e3"), or 0 when there is none.
        /// </summary>
        public static double TryConvertToDouble(string valor)
        {
            double resultado;
            return TryToConvertDouble(valor, out resultado) ? resultado : 0;
        }

        /// <summary>
        /// Reads a number such as "3.5" or " -2 ". Null, blank or non-numeric text gives false and 0.
        /// </summary>
        public static bool TryToConvertDouble(string valor, out double resultado)
        {
            resultado = 0;
            if (string.IsNullOrWhiteSpace(valor))
            {
                return false;
            }
            return double.TryParse(valor.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out resultado);
        }

        /// <summary>
        /// Reads a number from a value of any type (its text). On failure
        /// <paramref name="resultado"/> keeps what it had and false is returned.
        /// </summary>
        public static bool TryToConvertDouble(object valor, ref double resultado)
        {
            double leido;
            if (valor != null && TryToConvertDouble(valor.ToString(), out leido))
            {
                resultado = leido;
                return true;
            }
            return false;
        }

        /// <summary>
        /// True for "true"/"True" and for any non-zero integer ("1"); false for anything else,
        /// including null, blank and "0".
        /// </summary>
        public static bool TryToConvertToBoolean(string valor)
        {
            if (string.IsNullOrWhiteSpace(valor))
            {
                return false;
            }
            bool resultado;
            if (bool.TryParse(valor.Trim(), out resultado))
            {
                return resultado;
            }
            int numero;
            return TryConvertToInt(valor, out numero) && numero != 0;
        }

        static string QuitaPrefijoHex(string valor)
        {
            if (string.IsNullOrWhiteSpace(valor))
            {
                return string.Empty;
            }
            string texto = valor.Trim();
            if (texto.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                texto = texto.Substring(2);
            }
            return texto;
        }

        #endregion

        #region Fechas

        /// <summary>
        /// The same day as <paramref name="fecha"/> at the given time of day; the Kind is kept.
        /// </summary>
        public static DateTime ChangeTime(DateTime fecha, int horas, int minutos, int segundos, int milisegundos)
        {
            return new DateTime(fecha.Year, fecha.Month, fecha.Day, horas, minutos, segundos, milisegundos, fecha.Kind);
        }

        #endregion

        #region Enumeraciones y listas

        /// <summary>
        /// Every distinct value an enum declares, as 64-bit numbers, in the order Enum.GetValues
        /// gives them (ascending). A value with two names comes once.
        /// </summary>
        public static IEnumerable<long> GetLongValues(Type tipoEnum)
        {
            var vistos = new HashSet<long>();
            foreach (object valor in Enum.GetValues(tipoEnum))
            {
                long numero = Convert.ToInt64(valor, CultureInfo.InvariantCulture);
                if (vistos.Add(numero))
                {
                    yield return numero;
                }
            }
        }

        static readonly Random aleatorio = new Random();

        /// <summary>
        /// A new list holding the same items in random order; the given list is left as it was.
        /// </summary>
        public static List<T> ShuffleList<T>(this List<T> lista)
        {
            var resultado = new List<T>(lista);
            lock (aleatorio)
            {
                for (int i = resultado.Count - 1; i > 0; i--)
                {
                    int j = aleatorio.Next(i + 1);
                    T tmp = resultado[i];
                    resultado[i] = resultado[j];
                    resultado[j] = tmp;
                }
            }
            return resultado;
        }

        #endregion

        #region Texto

        /// <summary>
        /// Whether <paramref name="texto"/> contains <paramref name="buscado"/>, ignoring case. A null
        /// text contains nothing.
        /// </summary>
        public static bool ContainsCaseInsensitive(this string texto, string buscado)
        {
            if (texto == null || buscado == null)
            {
                return false;
            }
            return CultureInfo.InvariantCulture.CompareInfo.IndexOf(texto, buscado, CompareOptions.IgnoreCase) >= 0;
        }

        #endregion
    }
}
