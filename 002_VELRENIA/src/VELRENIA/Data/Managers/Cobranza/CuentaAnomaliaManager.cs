using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Data.Fields;
using VELRENIA.Data.Fields.Cobranza;

namespace VELRENIA.Data.Managers.Cobranza
{
    /// <summary>
    /// Data access for the CuentaAnomalia table: the non-payment reasons offered per account.
    /// Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class CuentaAnomaliaManager : IDataManager<CuentaAnomalia>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public CuentaAnomaliaManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of CuentaAnomalia to a CuentaAnomalia.
        /// </summary>
        private CuentaAnomalia Get(SqliteDataReader reader)
        {
            var elemento = new CuentaAnomalia
            {
                Id = Convert.ToInt32(reader[CuentaAnomaliaFields.Id]),
                Estatus = Convert.ToInt32(reader[CuentaAnomaliaFields.Estatus]),
                Descripcion = reader[CuentaAnomaliaFields.Descripcion].ToString(),
                Clave = reader[CuentaAnomaliaFields.Clave].ToString(),
                IdCuenta = Convert.ToInt32(reader[CuentaAnomaliaFields.IdCuenta]),
                IdAnomalia = Convert.ToInt32(reader[CuentaAnomaliaFields.IdAnomalia]),
                Referencia = reader[CuentaAnomaliaFields.Referencia].ToString()
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, CuentaAnomalia elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(CuentaAnomaliaFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(CuentaAnomaliaFields.Estatus, DbType.Int32) { Value = elemento.Estatus });
            command.Parameters.Add(new SqliteParameter(CuentaAnomaliaFields.Descripcion, DbType.String) { Value = elemento.Descripcion ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CuentaAnomaliaFields.Clave, DbType.String) { Value = elemento.Clave ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CuentaAnomaliaFields.IdCuenta, DbType.Int32) { Value = elemento.IdCuenta });
            command.Parameters.Add(new SqliteParameter(CuentaAnomaliaFields.IdAnomalia, DbType.Int32) { Value = elemento.IdAnomalia });
            command.Parameters.Add(new SqliteParameter(CuentaAnomaliaFields.Referencia, DbType.String) { Value = elemento.Referencia ?? string.Empty });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(CuentaAnomalia elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7})", CuentaAnomaliaFields.TableName, CuentaAnomaliaFields.Id, CuentaAnomaliaFields.Estatus, CuentaAnomaliaFields.Descripcion, CuentaAnomaliaFields.Clave, CuentaAnomaliaFields.IdCuenta, CuentaAnomaliaFields.IdAnomalia, CuentaAnomaliaFields.Referencia);
                        SetParametros(command, elemento, true);
                        command.ExecuteNonQuery();
                        ret = true;
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        /// <summary>
        /// Inserts the elements in one transaction; nothing is kept when one of them fails.
        /// </summary>
        public bool Insertar(IList<CuentaAnomalia> elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        using (var transaction = connection.BeginTransaction())
                        {
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7})", CuentaAnomaliaFields.TableName, CuentaAnomaliaFields.Id, CuentaAnomaliaFields.Estatus, CuentaAnomaliaFields.Descripcion, CuentaAnomaliaFields.Clave, CuentaAnomaliaFields.IdCuenta, CuentaAnomaliaFields.IdAnomalia, CuentaAnomaliaFields.Referencia);
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, true);
                                command.ExecuteNonQuery();
                            }
                            transaction.Commit();
                        }
                        ret = true;
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes every column of the element over the row with its Id.
        /// </summary>
        public bool Update(CuentaAnomalia elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7} WHERE {1} = @{1}", CuentaAnomaliaFields.TableName, CuentaAnomaliaFields.Id, CuentaAnomaliaFields.Estatus, CuentaAnomaliaFields.Descripcion, CuentaAnomaliaFields.Clave, CuentaAnomaliaFields.IdCuenta, CuentaAnomaliaFields.IdAnomalia, CuentaAnomaliaFields.Referencia);
                        SetParametros(command, elemento, true);
                        ret = command.ExecuteNonQuery() > 0;
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        /// <summary>
        /// Stores the rows the server sent: a row whose Id is already here is replaced, a new one is
        /// added. All in one transaction, so a failure keeps the table as it was.
        /// </summary>
        public bool UpdateFromServer(IList<CuentaAnomalia> elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        using (var transaction = connection.BeginTransaction())
                        {
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7})", CuentaAnomaliaFields.TableName, CuentaAnomaliaFields.Id, CuentaAnomaliaFields.Estatus, CuentaAnomaliaFields.Descripcion, CuentaAnomaliaFields.Clave, CuentaAnomaliaFields.IdCuenta, CuentaAnomaliaFields.IdAnomalia, CuentaAnomaliaFields.Referencia);
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, true);
                                command.ExecuteNonQuery();
                            }
                            transaction.Commit();
                        }
                        ret = true;
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        /// <summary>
        /// Deletes every row of the table.
        /// </summary>
        public bool Borrar()
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0}", CuentaAnomaliaFields.TableName);
                        command.ExecuteNonQuery();
                        ret = true;
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        public bool Borrar(CuentaAnomalia elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", CuentaAnomaliaFields.TableName, CuentaAnomaliaFields.Id);
                        command.Parameters.Add(new SqliteParameter(CuentaAnomaliaFields.Id, DbType.Int32) { Value = elemento.Id });
                        ret = command.ExecuteNonQuery() > 0;
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        public bool Borrar(IList<CuentaAnomalia> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<CuentaAnomalia> Leer(SqliteCommand command)
        {
            var listado = new List<CuentaAnomalia>();
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    listado.Add(Get(reader));
            }
            return listado;
        }

        /// <summary>
        /// Runs one SELECT with its parameters on a connection of its own and maps every row; an
        /// error gives an empty list and is kept in UltimoError.
        /// </summary>
        private List<CuentaAnomalia> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<CuentaAnomalia> ret = new List<CuentaAnomalia>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        command.Parameters.AddRange(parametros);
                        ret = Leer(command);
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        public IList<CuentaAnomalia> Load()
        {
            List<CuentaAnomalia> ret = new List<CuentaAnomalia>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", CuentaAnomaliaFields.TableName);
                        ret = Leer(command);
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        /// <summary>
        /// Loads the rows whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<CuentaAnomalia> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<CuentaAnomalia>();

            List<CuentaAnomalia> ret = new List<CuentaAnomalia>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", CuentaAnomaliaFields.TableName, CuentaAnomaliaFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
                        for (int i = 0; i < ids.Count; i++)
                            command.Parameters.Add(new SqliteParameter("@id" + i, DbType.Int32) { Value = ids[i] });
                        ret = Leer(command);
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        /// <summary>
        /// The row with that Id, or null when there is none.
        /// </summary>
        public CuentaAnomalia Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public CuentaAnomalia Load(CuentaAnomalia elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The anomalies with that key.
        /// </summary>
        public List<CuentaAnomalia> LoadByClave(string clave)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} = @{1}", CuentaAnomaliaFields.TableName, CuentaAnomaliaFields.Clave),
                new SqliteParameter(CuentaAnomaliaFields.Clave, DbType.String) { Value = clave });
        }

        #endregion
    }
}
