using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Clases.Formatos;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers.Formatos
{
    /// <summary>
    /// Data access for the FormatoElementoFlujo table: the flow rules of the questions. Each
    /// call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class FormatoElementoFlujoManager : IDataManager<FormatoElementoFlujo>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public FormatoElementoFlujoManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of FormatoElementoFlujo to a FormatoElementoFlujo.
        /// </summary>
        private FormatoElementoFlujo Get(SqliteDataReader reader)
        {
            var elemento = new FormatoElementoFlujo
            {
                Id = Convert.ToInt32(reader[FormatoElementoFlujoFields.Id]),
                IdFormatoElemento = Convert.ToInt32(reader[FormatoElementoFlujoFields.IdFormatoElemento]),
                IdRespuesta = Convert.ToInt32(reader[FormatoElementoFlujoFields.IdRespuesta]),
                IdFormatoElementoAccion = Convert.ToInt32(reader[FormatoElementoFlujoFields.IdFormatoElementoAccion]),
                Accion = (Accion)Convert.ToInt32(reader[FormatoElementoFlujoFields.Accion])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, FormatoElementoFlujo elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(FormatoElementoFlujoFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFlujoFields.IdFormatoElemento, DbType.Int32) { Value = elemento.IdFormatoElemento });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFlujoFields.IdRespuesta, DbType.Int32) { Value = elemento.IdRespuesta });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFlujoFields.IdFormatoElementoAccion, DbType.Int32) { Value = elemento.IdFormatoElementoAccion });
            command.Parameters.Add(new SqliteParameter(FormatoElementoFlujoFields.Accion, DbType.Int32) { Value = (int)elemento.Accion });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(FormatoElementoFlujo elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5}) VALUES (@{1},@{2},@{3},@{4},@{5})", FormatoElementoFlujoFields.TableName, FormatoElementoFlujoFields.Id, FormatoElementoFlujoFields.IdFormatoElemento, FormatoElementoFlujoFields.IdRespuesta, FormatoElementoFlujoFields.IdFormatoElementoAccion, FormatoElementoFlujoFields.Accion);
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
        public bool Insertar(IList<FormatoElementoFlujo> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5}) VALUES (@{1},@{2},@{3},@{4},@{5})", FormatoElementoFlujoFields.TableName, FormatoElementoFlujoFields.Id, FormatoElementoFlujoFields.IdFormatoElemento, FormatoElementoFlujoFields.IdRespuesta, FormatoElementoFlujoFields.IdFormatoElementoAccion, FormatoElementoFlujoFields.Accion);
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
        public bool Update(FormatoElementoFlujo elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5} WHERE {1} = @{1}", FormatoElementoFlujoFields.TableName, FormatoElementoFlujoFields.Id, FormatoElementoFlujoFields.IdFormatoElemento, FormatoElementoFlujoFields.IdRespuesta, FormatoElementoFlujoFields.IdFormatoElementoAccion, FormatoElementoFlujoFields.Accion);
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
        public bool UpdateFromServer(IList<FormatoElementoFlujo> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5}) VALUES (@{1},@{2},@{3},@{4},@{5})", FormatoElementoFlujoFields.TableName, FormatoElementoFlujoFields.Id, FormatoElementoFlujoFields.IdFormatoElemento, FormatoElementoFlujoFields.IdRespuesta, FormatoElementoFlujoFields.IdFormatoElementoAccion, FormatoElementoFlujoFields.Accion);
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
                        command.CommandText = string.Format("DELETE FROM {0}", FormatoElementoFlujoFields.TableName);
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

        public bool Borrar(FormatoElementoFlujo elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", FormatoElementoFlujoFields.TableName, FormatoElementoFlujoFields.Id);
                        command.Parameters.Add(new SqliteParameter(FormatoElementoFlujoFields.Id, DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<FormatoElementoFlujo> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<FormatoElementoFlujo> Leer(SqliteCommand command)
        {
            var listado = new List<FormatoElementoFlujo>();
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
        private List<FormatoElementoFlujo> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<FormatoElementoFlujo> ret = new List<FormatoElementoFlujo>();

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

        public IList<FormatoElementoFlujo> Load()
        {
            List<FormatoElementoFlujo> ret = new List<FormatoElementoFlujo>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", FormatoElementoFlujoFields.TableName);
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
        public IList<FormatoElementoFlujo> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<FormatoElementoFlujo>();

            List<FormatoElementoFlujo> ret = new List<FormatoElementoFlujo>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", FormatoElementoFlujoFields.TableName, FormatoElementoFlujoFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public FormatoElementoFlujo Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public FormatoElementoFlujo Load(FormatoElementoFlujo elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The rules of the given questions.
        /// </summary>
        internal List<FormatoElementoFlujo> LoadByFormatoElementos(List<int> idsFormatoElemento)
        {
            if (idsFormatoElemento == null || idsFormatoElemento.Count == 0)
                return new List<FormatoElementoFlujo>();
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", FormatoElementoFlujoFields.TableName, FormatoElementoFlujoFields.IdFormatoElemento,
                string.Join(",", idsFormatoElemento.Select((id, i) => "@fe" + i))),
                idsFormatoElemento.Select((id, i) => new SqliteParameter("@fe" + i, DbType.Int32) { Value = id }).ToArray());
        }

        #endregion
    }
}
