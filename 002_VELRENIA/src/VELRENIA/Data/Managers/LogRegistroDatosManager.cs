using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Business;
using VELRENIA.Clases;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the LogRegistroDatos table: the log of each send of a captured record.
    /// Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class LogRegistroDatosManager : IDataManager<LogRegistroClase>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public LogRegistroDatosManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of LogRegistroDatos to a LogRegistroClase.
        /// </summary>
        private LogRegistroClase Get(SqliteDataReader reader)
        {
            var elemento = new LogRegistroClase
            {
                Id = Convert.ToInt32(reader[LogRegistroClaseFields.Id]),
                Accion = (LogAccion)Convert.ToInt32(reader[LogRegistroClaseFields.IdAccion]),
                Flags = (LogFlags)Convert.ToInt32(reader[LogRegistroClaseFields.IdFlags]),
                Mensaje = reader[LogRegistroClaseFields.Mensaje].ToString(),
                ServerId = Convert.ToInt32(reader[LogRegistroClaseFields.ServerId]),
                Estatus = Convert.ToInt32(reader[LogRegistroClaseFields.Estatus]),
                IdRegistroDatos = Convert.ToInt32(reader[LogRegistroClaseFields.IdRegistroDatos]),
                ServerIdRegistroDatos = Convert.ToInt32(reader[LogRegistroClaseFields.ServerIdRegistroDatos]),
                FechaCreacion = DateTime.ParseExact(reader[LogRegistroClaseFields.FechaCreacion].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                UniqueId = new Guid(reader[LogRegistroClaseFields.UniqueId].ToString())
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, LogRegistroClase elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(LogRegistroClaseFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(LogRegistroClaseFields.IdAccion, DbType.Int32) { Value = (int)elemento.Accion });
            command.Parameters.Add(new SqliteParameter(LogRegistroClaseFields.IdFlags, DbType.Int32) { Value = (int)elemento.Flags });
            command.Parameters.Add(new SqliteParameter(LogRegistroClaseFields.Mensaje, DbType.String) { Value = elemento.Mensaje ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(LogRegistroClaseFields.ServerId, DbType.Int32) { Value = elemento.ServerId });
            command.Parameters.Add(new SqliteParameter(LogRegistroClaseFields.Estatus, DbType.Int32) { Value = elemento.Estatus });
            command.Parameters.Add(new SqliteParameter(LogRegistroClaseFields.IdRegistroDatos, DbType.Int32) { Value = elemento.IdRegistroDatos });
            command.Parameters.Add(new SqliteParameter(LogRegistroClaseFields.ServerIdRegistroDatos, DbType.Int32) { Value = elemento.ServerIdRegistroDatos });
            command.Parameters.Add(new SqliteParameter(LogRegistroClaseFields.FechaCreacion, DbType.String) { Value = elemento.FechaCreacion.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(LogRegistroClaseFields.UniqueId, DbType.String) { Value = elemento.UniqueId.ToString() });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element; SQLite assigns the Id, which is written back on the element.
        /// </summary>
        public bool Insertar(LogRegistroClase elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9})", LogRegistroClaseFields.TableName, LogRegistroClaseFields.IdAccion, LogRegistroClaseFields.IdFlags, LogRegistroClaseFields.Mensaje, LogRegistroClaseFields.ServerId, LogRegistroClaseFields.Estatus, LogRegistroClaseFields.IdRegistroDatos, LogRegistroClaseFields.ServerIdRegistroDatos, LogRegistroClaseFields.FechaCreacion, LogRegistroClaseFields.UniqueId);
                        SetParametros(command, elemento, false);
                        command.ExecuteNonQuery();

                        command.CommandText = "SELECT last_insert_rowid()";
                        command.Parameters.Clear();
                        elemento.Id = Convert.ToInt32(command.ExecuteScalar());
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
        public bool Insertar(IList<LogRegistroClase> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9})", LogRegistroClaseFields.TableName, LogRegistroClaseFields.IdAccion, LogRegistroClaseFields.IdFlags, LogRegistroClaseFields.Mensaje, LogRegistroClaseFields.ServerId, LogRegistroClaseFields.Estatus, LogRegistroClaseFields.IdRegistroDatos, LogRegistroClaseFields.ServerIdRegistroDatos, LogRegistroClaseFields.FechaCreacion, LogRegistroClaseFields.UniqueId);
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, false);
                                command.ExecuteNonQuery();
                                command.CommandText = "SELECT last_insert_rowid()";
                                command.Parameters.Clear();
                                item.Id = Convert.ToInt32(command.ExecuteScalar());
                                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9})", LogRegistroClaseFields.TableName, LogRegistroClaseFields.IdAccion, LogRegistroClaseFields.IdFlags, LogRegistroClaseFields.Mensaje, LogRegistroClaseFields.ServerId, LogRegistroClaseFields.Estatus, LogRegistroClaseFields.IdRegistroDatos, LogRegistroClaseFields.ServerIdRegistroDatos, LogRegistroClaseFields.FechaCreacion, LogRegistroClaseFields.UniqueId);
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
        public bool Update(LogRegistroClase elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10} WHERE {1} = @{1}", LogRegistroClaseFields.TableName, LogRegistroClaseFields.Id, LogRegistroClaseFields.IdAccion, LogRegistroClaseFields.IdFlags, LogRegistroClaseFields.Mensaje, LogRegistroClaseFields.ServerId, LogRegistroClaseFields.Estatus, LogRegistroClaseFields.IdRegistroDatos, LogRegistroClaseFields.ServerIdRegistroDatos, LogRegistroClaseFields.FechaCreacion, LogRegistroClaseFields.UniqueId);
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
        public bool UpdateFromServer(IList<LogRegistroClase> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10})", LogRegistroClaseFields.TableName, LogRegistroClaseFields.Id, LogRegistroClaseFields.IdAccion, LogRegistroClaseFields.IdFlags, LogRegistroClaseFields.Mensaje, LogRegistroClaseFields.ServerId, LogRegistroClaseFields.Estatus, LogRegistroClaseFields.IdRegistroDatos, LogRegistroClaseFields.ServerIdRegistroDatos, LogRegistroClaseFields.FechaCreacion, LogRegistroClaseFields.UniqueId);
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
                        command.CommandText = string.Format("DELETE FROM {0}", LogRegistroClaseFields.TableName);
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

        public bool Borrar(LogRegistroClase elemento)
        {
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} = @{1}", LogRegistroClaseFields.TableName, LogRegistroClaseFields.Id),
                new SqliteParameter(LogRegistroClaseFields.Id, DbType.Int32) { Value = elemento.Id });
        }

        public bool Borrar(IList<LogRegistroClase> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<LogRegistroClase> Leer(SqliteCommand command)
        {
            var listado = new List<LogRegistroClase>();
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    listado.Add(Get(reader));
            }
            return listado;
        }

        /// <summary>
        /// Runs one statement with its parameters on a connection of its own; true when it changed
        /// at least one row.
        /// </summary>
        private bool Ejecutar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            int filas;
            if (SqliteComando.Ejecutar(_connectionString, sql, out error, out filas, parametros))
                return filas > 0;
            UltimoError = error;
            return false;
        }

        public IList<LogRegistroClase> Load()
        {
            List<LogRegistroClase> ret = new List<LogRegistroClase>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", LogRegistroClaseFields.TableName);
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
        public IList<LogRegistroClase> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<LogRegistroClase>();

            List<LogRegistroClase> ret = new List<LogRegistroClase>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", LogRegistroClaseFields.TableName, LogRegistroClaseFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public LogRegistroClase Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public LogRegistroClase Load(LogRegistroClase elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// Writes the server id the record got on the log rows of that local record.
        /// </summary>
        public void UpdateRegistroServerId(int serverIdRegistroDatos, int idRegistroDatos)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", LogRegistroClaseFields.TableName, LogRegistroClaseFields.ServerIdRegistroDatos, LogRegistroClaseFields.IdRegistroDatos),
                new SqliteParameter(LogRegistroClaseFields.ServerIdRegistroDatos, DbType.Int32) { Value = serverIdRegistroDatos },
                new SqliteParameter(LogRegistroClaseFields.IdRegistroDatos, DbType.Int32) { Value = idRegistroDatos });
        }

        #endregion
    }
}
