using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Keeps, per synced table, the server time of its last good download (table
    /// UltimaSincronizacion, keyed by IdTabla = the TablaEnum flag as a number). Downloads ask the
    /// server only for what changed after that time, so a table whose date is still
    /// Constantes.DefaultDatetime is downloaded whole. Each call opens its own connection; errors
    /// are caught, with the message in UltimoError.
    /// </summary>
    public class UltimaSincronizacionManager
    {
        private string _connectionString = string.Empty;

        public UltimaSincronizacionManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The message of the last error, or null when the last call succeeded.
        /// </summary>
        public string UltimoError { get; private set; }

        #region metodos propios

        /// <summary>
        /// The single-table flags of TablaEnum (not Ninguno nor Todos), each once, in ascending
        /// order, the order the sync runs in (Poliza before PolizaElemento). The argument only
        /// names the enum: every table is listed whatever flags it holds.
        /// </summary>
        public static IList<TablaEnum> GetValues(TablaEnum valor)
        {
            return Enum.GetValues(valor.GetType()).Cast<TablaEnum>()
                .Where(z => z != TablaEnum.Ninguno && z != TablaEnum.Todos)
                .Distinct()
                .OrderBy(z => (long)z)
                .ToList();
        }

        /// <summary>
        /// Adds a record dated Constantes.DefaultDatetime for every table in
        /// <paramref name="tablas"/> that has none yet; existing dates are kept. Runs at start-up
        /// with the configured sync flags, so the first sync downloads those tables whole.
        /// </summary>
        public void GenerarRegistrosIniciales(TablaEnum tablas)
        {
            var pendientes = GetValues(tablas).Where(z => (tablas & z) == z).ToList();
            string error;
            SqliteComando.EjecutarLote(_connectionString,
                string.Format("INSERT OR IGNORE INTO {0} ({1},{2}) VALUES (@{1},@{2})", UltimaSincronizacionFields.TableName,
                    UltimaSincronizacionFields.IdTabla, UltimaSincronizacionFields.UltimaSincronizacion),
                pendientes,
                (command, tabla) =>
                {
                    command.Parameters.Add(SqliteComando.Parametro(UltimaSincronizacionFields.IdTabla, (long)tabla));
                    command.Parameters.Add(SqliteComando.Parametro(UltimaSincronizacionFields.UltimaSincronizacion, Constantes.DefaultDatetime));
                },
                out error);
            UltimoError = error;
        }

        /// <summary>
        /// Every stored table with its last sync time. A table without a record is missing from
        /// the dictionary.
        /// </summary>
        public Dictionary<TablaEnum, DateTime> CargaUltimaSincronizacion()
        {
            string error;
            var registros = SqliteComando.Leer(_connectionString,
                string.Format("SELECT {0},{1} FROM {2}", UltimaSincronizacionFields.IdTabla, UltimaSincronizacionFields.UltimaSincronizacion,
                    UltimaSincronizacionFields.TableName),
                reader => new KeyValuePair<TablaEnum, DateTime>(
                    (TablaEnum)SqliteComando.Largo(reader, UltimaSincronizacionFields.IdTabla),
                    SqliteComando.Fecha(reader, UltimaSincronizacionFields.UltimaSincronizacion)),
                out error);
            UltimoError = error;

            var resultado = new Dictionary<TablaEnum, DateTime>();
            foreach (var registro in registros)
                resultado[registro.Key] = registro.Value;
            return resultado;
        }

        /// <summary>
        /// The last sync time of one table, or Constantes.DefaultDatetime when it has no record.
        /// </summary>
        public DateTime CargaUltimaSincronizacion(TablaEnum tabla)
        {
            string error;
            var valor = SqliteComando.Leer(_connectionString,
                string.Format("SELECT {0} FROM {1} WHERE {2}=@{2}", UltimaSincronizacionFields.UltimaSincronizacion,
                    UltimaSincronizacionFields.TableName, UltimaSincronizacionFields.IdTabla),
                reader => SqliteComando.Fecha(reader, UltimaSincronizacionFields.UltimaSincronizacion),
                out error,
                SqliteComando.Parametro(UltimaSincronizacionFields.IdTabla, (long)tabla));
            UltimoError = error;
            return valor.Count > 0 ? valor[0] : Constantes.DefaultDatetime;
        }

        /// <summary>
        /// Reads the stored times again, as they are now in the table. The itinerary download
        /// calls it before each of its tables, so a time it only changed in memory is not kept.
        /// </summary>
        public Dictionary<TablaEnum, DateTime> CargaUltimaSincronizacionRe()
        {
            return CargaUltimaSincronizacion();
        }

        /// <summary>
        /// Saves every table's time from the dictionary, adding the records that are missing.
        /// All are written or, on error, none.
        /// </summary>
        public bool UpdateFecha(Dictionary<TablaEnum, DateTime> fechas)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString,
                SqliteComando.InsertOrReplace(UltimaSincronizacionFields.TableName, UltimaSincronizacionFields.IdTabla, UltimaSincronizacionFields.UltimaSincronizacion),
                fechas,
                (command, fecha) =>
                {
                    command.Parameters.Add(SqliteComando.Parametro(UltimaSincronizacionFields.IdTabla, (long)fecha.Key));
                    command.Parameters.Add(SqliteComando.Parametro(UltimaSincronizacionFields.UltimaSincronizacion, fecha.Value));
                },
                out error);
            UltimoError = error;
            return ret;
        }

        #endregion
    }
}
