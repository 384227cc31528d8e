using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// The statement runners the table managers share. Each call opens its own connection from the
    /// connection string it is given and closes it before returning; an exception is caught and
    /// its message handed back in the error argument, so callers report it as false or an empty
    /// result. Values always travel as parameters.
    /// </summary>
    internal static class SqliteComando
    {
        #region Ejecucion

        /// <summary>
        /// Runs one statement. Returns true when it ran, whatever the number of rows it touched.
        /// </summary>
        internal static bool Ejecutar(string connectionString, string sql, out string error, params SqliteParameter[] parametros)
        {
            int filas;
            return Ejecutar(connectionString, sql, out error, out filas, parametros);
        }

        /// <summary>
        /// Runs one statement and gives the number of rows it changed.
        /// </summary>
        internal static bool Ejecutar(string connectionString, string sql, out string error, out int filas, params SqliteParameter[] parametros)
        {
            error = null;
            filas = 0;
            using (var connection = new SqliteConnection(connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = sql;
                        command.Parameters.AddRange(parametros);
                        filas = command.ExecuteNonQuery();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    Console.WriteLine(string.Format("{0} SQLite {1}", DateTime.Now, ex.Message));
                }
            }
            return false;
        }

        /// <summary>
        /// Runs one statement for every item inside a single transaction, the parameters of each
        /// item filled by <paramref name="llenar"/>. Either every item is written or, on the first
        /// error, none is.
        /// </summary>
        internal static bool EjecutarLote<T>(string connectionString, string sql, IEnumerable<T> elementos, Action<SqliteCommand, T> llenar, out string error)
        {
            error = null;
            using (var connection = new SqliteConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    using (var transaction = connection.BeginTransaction())
                    using (var command = connection.CreateCommand())
                    {
                        command.Transaction = transaction;
                        command.CommandText = sql;
                        foreach (var elemento in elementos)
                        {
                            command.Parameters.Clear();
                            llenar(command, elemento);
                            command.ExecuteNonQuery();
                        }
                        transaction.Commit();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    Console.WriteLine(string.Format("{0} SQLite {1}", DateTime.Now, ex.Message));
                }
            }
            return false;
        }

        /// <summary>
        /// Runs an INSERT for one item, its parameters filled by <paramref name="llenar"/>, and
        /// gives the rowid SQLite assigned to the new row, or -1 on error.
        /// </summary>
        internal static int Insertar<T>(string connectionString, string sql, T elemento, Action<SqliteCommand, T> llenar, out string error)
        {
            error = null;
            using (var connection = new SqliteConnection(connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = sql;
                        llenar(command, elemento);
                        command.ExecuteNonQuery();
                        command.Parameters.Clear();
                        command.CommandText = "SELECT last_insert_rowid()";
                        return Convert.ToInt32(command.ExecuteScalar());
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    Console.WriteLine(string.Format("{0} SQLite {1}", DateTime.Now, ex.Message));
                }
            }
            return -1;
        }

        /// <summary>
        /// First column of the first row, or null when there is none or on error.
        /// </summary>
        internal static object Escalar(string connectionString, string sql, out string error, params SqliteParameter[] parametros)
        {
            error = null;
            using (var connection = new SqliteConnection(connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = sql;
                        command.Parameters.AddRange(parametros);
                        return command.ExecuteScalar();
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    Console.WriteLine(string.Format("{0} SQLite {1}", DateTime.Now, ex.Message));
                }
            }
            return null;
        }

        /// <summary>
        /// Maps every row the query returns. On error the rows read so far are returned.
        /// </summary>
        internal static List<T> Leer<T>(string connectionString, string sql, Func<SqliteDataReader, T> get, out string error, params SqliteParameter[] parametros)
        {
            error = null;
            var lista = new List<T>();
            using (var connection = new SqliteConnection(connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = sql;
                        command.Parameters.AddRange(parametros);
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                lista.Add(get(reader));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    Console.WriteLine(string.Format("{0} SQLite {1}", DateTime.Now, ex.Message));
                }
            }
            return lista;
        }

        #endregion

        #region Parametros

        internal static SqliteParameter Parametro(string nombre, object valor)
        {
            return new SqliteParameter("@" + nombre, valor ?? DBNull.Value);
        }

        /// <summary>
        /// One parameter per value for an IN (...) list: gives "@Id0,@Id1,..." in
        /// <paramref name="lista"/> and the parameters to bind.
        /// </summary>
        internal static SqliteParameter[] ParametrosLista<T>(string prefijo, IEnumerable<T> valores, out string lista)
        {
            var parametros = valores.Select((v, i) => new SqliteParameter("@" + prefijo + i, v)).ToArray();
            lista = string.Join(",", parametros.Select(p => p.ParameterName).ToArray());
            return parametros;
        }

        /// <summary>
        /// "INSERT OR REPLACE INTO table (c1,c2) VALUES (@c1,@c2)": the row with the same key is
        /// replaced, any other row is added.
        /// </summary>
        internal static string InsertOrReplace(string tabla, params string[] columnas)
        {
            return string.Format("INSERT OR REPLACE INTO {0} ({1}) VALUES ({2})", tabla,
                string.Join(",", columnas), string.Join(",", columnas.Select(c => "@" + c).ToArray()));
        }

        /// <summary>
        /// "SET c1=@c1,c2=@c2" for an UPDATE.
        /// </summary>
        internal static string Asignaciones(params string[] columnas)
        {
            return string.Join(",", columnas.Select(c => c + "=@" + c).ToArray());
        }

        /// <summary>
        /// A Guid is stored as its text form.
        /// </summary>
        internal static string TextoGuid(Guid valor)
        {
            return valor.ToString();
        }

        /// <summary>
        /// An Id of zero or less goes in as NULL, so SQLite gives the row the next rowid.
        /// </summary>
        internal static object IdNuevo(int id)
        {
            return id > 0 ? (object)id : DBNull.Value;
        }

        #endregion

        #region Lectura

        internal static int Entero(SqliteDataReader reader, string columna)
        {
            var valor = reader[columna];
            return valor == null || valor == DBNull.Value ? 0 : Convert.ToInt32(valor, CultureInfo.InvariantCulture);
        }

        internal static long Largo(SqliteDataReader reader, string columna)
        {
            var valor = reader[columna];
            return valor == null || valor == DBNull.Value ? 0 : Convert.ToInt64(valor, CultureInfo.InvariantCulture);
        }

        internal static double Doble(SqliteDataReader reader, string columna)
        {
            var valor = reader[columna];
            return valor == null || valor == DBNull.Value ? 0 : Convert.ToDouble(valor, CultureInfo.InvariantCulture);
        }

        internal static string Texto(SqliteDataReader reader, string columna)
        {
            var valor = reader[columna];
            return valor == null || valor == DBNull.Value ? string.Empty : valor.ToString();
        }

        /// <summary>
        /// A NULL date reads as Constantes.DefaultDatetime.
        /// </summary>
        internal static DateTime Fecha(SqliteDataReader reader, string columna)
        {
            var valor = reader[columna];
            if (valor == null || valor == DBNull.Value)
                return VELRENIA.Clases.Constantes.DefaultDatetime;
            if (valor is DateTime)
                return (DateTime)valor;
            return DateTime.Parse(valor.ToString(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// NULL or unreadable text reads as Guid.Empty.
        /// </summary>
        internal static Guid Guid(SqliteDataReader reader, string columna)
        {
            var valor = reader[columna];
            if (valor is Guid)
                return (Guid)valor;
            System.Guid guid;
            return valor != null && valor != DBNull.Value && System.Guid.TryParse(valor.ToString(), out guid) ? guid : System.Guid.Empty;
        }

        #endregion
    }
}
