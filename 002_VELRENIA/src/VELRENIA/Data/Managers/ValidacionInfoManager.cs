using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Runs the validation queries the server sends as device parameters over the local
    /// database. Each call opens its own connection; errors are caught and reported as an empty
    /// list, with the message in UltimoError.
    /// </summary>
    public class ValidacionInfoManager
    {
        private string _connectionString = string.Empty;

        public ValidacionInfoManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The message of the last error, or null when the last call succeeded.
        /// </summary>
        public string UltimoError { get; private set; }

        /// <summary>
        /// Reads the columns ValorInt1, ValorInt2 and ValorString1 of the current row; a column
        /// the query does not return keeps its default.
        /// </summary>
        private ValidacionInfo Get(SqliteDataReader reader)
        {
            var info = new ValidacionInfo();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                var valor = reader.GetValue(i);
                if (valor == DBNull.Value)
                    continue;
                switch (reader.GetName(i))
                {
                    case "ValorInt1":
                        info.ValorInt1 = Convert.ToInt32(valor);
                        break;
                    case "ValorInt2":
                        info.ValorInt2 = Convert.ToInt32(valor);
                        break;
                    case "ValorString1":
                        info.ValorString1 = valor.ToString();
                        break;
                }
            }
            return info;
        }

        #region metodos propios

        /// <summary>
        /// Runs the query as it was given, binding the arguments in order to its "?" placeholders
        /// (e.g. the stop's Id), and gives one ValidacionInfo per row.
        /// </summary>
        public IList<ValidacionInfo> ExecuteQuery(string query, params object[] parametros)
        {
            if (string.IsNullOrWhiteSpace(query))
                return new List<ValidacionInfo>();

            var valores = (parametros ?? new object[0])
                .Select(p => new SqliteParameter { Value = p ?? DBNull.Value })
                .ToArray();

            string error;
            var lista = SqliteComando.Leer(_connectionString, query, Get, out error, valores);
            UltimoError = error;
            return lista;
        }

        #endregion
    }
}
