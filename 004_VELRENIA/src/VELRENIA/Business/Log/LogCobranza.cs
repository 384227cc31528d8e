using System;
using System.Globalization;
using System.IO;

namespace VELRENIA.Business.Log
{
    /// <summary>
    /// Keeps the collector's progress on today's collection route (which stops were visited or
    /// left for later) in a file under the app folder, one file per day, so a reload of the route
    /// from the database keeps what was done in this session. Each write replaces the day's
    /// snapshot; a read gives it back, or an empty string when there is none yet.
    /// </summary>
    public static class LogCobranza
    {
        #region Declaraciones

        private const string PREFIJO_ARCHIVO = "LogCobranza_";
        private const string EXTENSION_ARCHIVO = ".txt";

        #endregion

        #region Propiedades

        /// <summary>
        /// Culture name (e.g. "es-MX") used to date the day's file; an empty or unknown name falls
        /// back to the invariant culture.
        /// </summary>
        public static string CultureInfo { get; set; }

        #endregion

        #region Metodos

        /// <summary>
        /// Replaces today's snapshot in <paramref name="path"/> with <paramref name="message"/>.
        /// </summary>
        public static void LogMessageToFile(string path, string message)
        {
            try
            {
                Directory.CreateDirectory(path);
                File.WriteAllText(NombreArchivo(path), message ?? string.Empty);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("LogCobranza", ex.Message);
            }
        }

        /// <summary>
        /// Today's snapshot from <paramref name="path"/>, or an empty string when there is none.
        /// </summary>
        public static string ReadFromFile(string path)
        {
            try
            {
                string archivo = NombreArchivo(path);
                return File.Exists(archivo) ? File.ReadAllText(archivo) : string.Empty;
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("LogCobranza", ex.Message);
                return string.Empty;
            }
        }

        private static string NombreArchivo(string path)
        {
            CultureInfo cultura;
            try
            {
                cultura = string.IsNullOrEmpty(CultureInfo) ? System.Globalization.CultureInfo.InvariantCulture : new CultureInfo(CultureInfo);
            }
            catch (CultureNotFoundException)
            {
                cultura = System.Globalization.CultureInfo.InvariantCulture;
            }
            return Path.Combine(path ?? string.Empty, PREFIJO_ARCHIVO + DateTime.Now.ToString("yyyyMMdd", cultura) + EXTENSION_ARCHIVO);
        }

        #endregion
    }
}
