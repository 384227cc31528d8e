using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the FormatoElementoComentario table: the comments offered on each
    /// question. Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class FormatoElementoComentarioManager : IDataManager<FormatoElementoComentario>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public FormatoElementoComentarioManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of FormatoElementoComentario to a FormatoElementoComentario.
        /// </summary>
        private FormatoElementoComentario Get(SqliteDataReader reader)
        {
            var elemento = new FormatoElementoComentario
            {
                Id = Convert.ToInt32(reader[FormatoElementoComentarioFields.Id]),
                IdCometario = Convert.ToInt32(reader[FormatoElementoComentarioFields.IdComentario]),
                IdFormatoElemento = Convert.ToInt32(reader[FormatoElementoComentarioFields.IdFormatoElemento])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, FormatoElementoComentario elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(FormatoElementoComentarioFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(FormatoElementoComentarioFields.IdComentario, DbType.Int32) { Value = elemento.IdCometario });
            command.Parameters.Add(new SqliteParameter(FormatoElementoComentarioFields.IdFormatoElemento, DbType.Int32) { Value = elemento.IdFormatoElemento });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(FormatoElementoComentario elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3}) VALUES (@{1},@{2},@{3})", FormatoElementoComentarioFields.TableName, FormatoElementoComentarioFields.Id, FormatoElementoComentarioFields.IdComentario, FormatoElementoComentarioFields.IdFormatoElemento);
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
        public bool Insertar(IList<FormatoElementoComentario> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3}) VALUES (@{1},@{2},@{3})", FormatoElementoComentarioFields.TableName, FormatoElementoComentarioFields.Id, FormatoElementoComentarioFields.IdComentario, FormatoElementoComentarioFields.IdFormatoElemento);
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
        public bool Update(FormatoElementoComentario elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3} WHERE {1} = @{1}", FormatoElementoComentarioFields.TableName, FormatoElementoComentarioFields.Id, FormatoElementoComentarioFields.IdComentario, FormatoElementoComentarioFields.IdFormatoElemento);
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
        public bool UpdateFromServer(IList<FormatoElementoComentario> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3}) VALUES (@{1},@{2},@{3})", FormatoElementoComentarioFields.TableName, FormatoElementoComentarioFields.Id, FormatoElementoComentarioFields.IdComentario, FormatoElementoComentarioFields.IdFormatoElemento);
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
                        command.CommandText = string.Format("DELETE FROM {0}", FormatoElementoComentarioFields.TableName);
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

        public bool Borrar(FormatoElementoComentario elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", FormatoElementoComentarioFields.TableName, FormatoElementoComentarioFields.Id);
                        command.Parameters.Add(new SqliteParameter(FormatoElementoComentarioFields.Id, DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<FormatoElementoComentario> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<FormatoElementoComentario> Leer(SqliteCommand command)
        {
            var listado = new List<FormatoElementoComentario>();
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    listado.Add(Get(reader));
            }
            return listado;
        }

        public IList<FormatoElementoComentario> Load()
        {
            List<FormatoElementoComentario> ret = new List<FormatoElementoComentario>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", FormatoElementoComentarioFields.TableName);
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
        public IList<FormatoElementoComentario> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<FormatoElementoComentario>();

            List<FormatoElementoComentario> ret = new List<FormatoElementoComentario>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", FormatoElementoComentarioFields.TableName, FormatoElementoComentarioFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public FormatoElementoComentario Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public FormatoElementoComentario Load(FormatoElementoComentario elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion
    }
}
