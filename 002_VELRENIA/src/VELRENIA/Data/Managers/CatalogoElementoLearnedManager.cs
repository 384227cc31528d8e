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
    /// Data access for the CatalogoElementoLearned table: catalog entries typed on the device
    /// (auto-learn), kept until the server takes them (IdServer -1 until then). Each call opens
    /// its own connection; errors are kept in UltimoError.
    /// </summary>
    public class CatalogoElementoLearnedManager : IDataManager<CatalogoElementoLearned>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public CatalogoElementoLearnedManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of CatalogoElementoLearned to a CatalogoElementoLearned.
        /// </summary>
        private CatalogoElementoLearned Get(SqliteDataReader reader)
        {
            var elemento = new CatalogoElementoLearned
            {
                Id = Convert.ToInt32(reader[CatalogoElementoLearnedFields.Id]),
                Texto = reader[CatalogoElementoLearnedFields.Texto].ToString(),
                IdCatalogoElementoPadre = Convert.ToInt32(reader[CatalogoElementoLearnedFields.IdCatalogoElementoPadre]),
                Estatus = Convert.ToInt32(reader[CatalogoElementoLearnedFields.IdEstatus]),
                IdFormatoElemento = Convert.ToInt32(reader[CatalogoElementoLearnedFields.IdFormatoElemento]),
                IdServer = Convert.ToInt32(reader[CatalogoElementoLearnedFields.IdServer]),
                UniqueId = new Guid(reader[CatalogoElementoLearnedFields.UniqueId].ToString())
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, CatalogoElementoLearned elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(CatalogoElementoLearnedFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(CatalogoElementoLearnedFields.Texto, DbType.String) { Value = elemento.Texto ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CatalogoElementoLearnedFields.IdCatalogoElementoPadre, DbType.Int32) { Value = elemento.IdCatalogoElementoPadre });
            command.Parameters.Add(new SqliteParameter(CatalogoElementoLearnedFields.IdEstatus, DbType.Int32) { Value = elemento.Estatus });
            command.Parameters.Add(new SqliteParameter(CatalogoElementoLearnedFields.IdFormatoElemento, DbType.Int32) { Value = elemento.IdFormatoElemento });
            command.Parameters.Add(new SqliteParameter(CatalogoElementoLearnedFields.IdServer, DbType.Int32) { Value = elemento.IdServer });
            command.Parameters.Add(new SqliteParameter(CatalogoElementoLearnedFields.UniqueId, DbType.String) { Value = elemento.UniqueId.ToString() });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element; SQLite assigns the Id, which is written back on the element.
        /// </summary>
        public bool Insertar(CatalogoElementoLearned elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6})", CatalogoElementoLearnedFields.TableName, CatalogoElementoLearnedFields.Texto, CatalogoElementoLearnedFields.IdCatalogoElementoPadre, CatalogoElementoLearnedFields.IdEstatus, CatalogoElementoLearnedFields.IdFormatoElemento, CatalogoElementoLearnedFields.IdServer, CatalogoElementoLearnedFields.UniqueId);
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
        public bool Insertar(IList<CatalogoElementoLearned> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6})", CatalogoElementoLearnedFields.TableName, CatalogoElementoLearnedFields.Texto, CatalogoElementoLearnedFields.IdCatalogoElementoPadre, CatalogoElementoLearnedFields.IdEstatus, CatalogoElementoLearnedFields.IdFormatoElemento, CatalogoElementoLearnedFields.IdServer, CatalogoElementoLearnedFields.UniqueId);
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, false);
                                command.ExecuteNonQuery();
                                command.CommandText = "SELECT last_insert_rowid()";
                                command.Parameters.Clear();
                                item.Id = Convert.ToInt32(command.ExecuteScalar());
                                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6})", CatalogoElementoLearnedFields.TableName, CatalogoElementoLearnedFields.Texto, CatalogoElementoLearnedFields.IdCatalogoElementoPadre, CatalogoElementoLearnedFields.IdEstatus, CatalogoElementoLearnedFields.IdFormatoElemento, CatalogoElementoLearnedFields.IdServer, CatalogoElementoLearnedFields.UniqueId);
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
        public bool Update(CatalogoElementoLearned elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7} WHERE {1} = @{1}", CatalogoElementoLearnedFields.TableName, CatalogoElementoLearnedFields.Id, CatalogoElementoLearnedFields.Texto, CatalogoElementoLearnedFields.IdCatalogoElementoPadre, CatalogoElementoLearnedFields.IdEstatus, CatalogoElementoLearnedFields.IdFormatoElemento, CatalogoElementoLearnedFields.IdServer, CatalogoElementoLearnedFields.UniqueId);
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
        public bool UpdateFromServer(IList<CatalogoElementoLearned> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7})", CatalogoElementoLearnedFields.TableName, CatalogoElementoLearnedFields.Id, CatalogoElementoLearnedFields.Texto, CatalogoElementoLearnedFields.IdCatalogoElementoPadre, CatalogoElementoLearnedFields.IdEstatus, CatalogoElementoLearnedFields.IdFormatoElemento, CatalogoElementoLearnedFields.IdServer, CatalogoElementoLearnedFields.UniqueId);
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
                        command.CommandText = string.Format("DELETE FROM {0}", CatalogoElementoLearnedFields.TableName);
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

        public bool Borrar(CatalogoElementoLearned elemento)
        {
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} = @{1}", CatalogoElementoLearnedFields.TableName, CatalogoElementoLearnedFields.Id),
                new SqliteParameter(CatalogoElementoLearnedFields.Id, DbType.Int32) { Value = elemento.Id });
        }

        public bool Borrar(IList<CatalogoElementoLearned> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs one SELECT with its parameters on a connection of its own and maps every row; an
        /// error gives an empty list and is kept in UltimoError.
        /// </summary>
        private List<CatalogoElementoLearned> Consultar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            var ret = SqliteComando.Leer(_connectionString, sql, Get, out error, parametros);
            if (error == null)
                return ret;
            UltimoError = error;
            return new List<CatalogoElementoLearned>();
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

        public IList<CatalogoElementoLearned> Load()
        {
            return Consultar(string.Format("SELECT * FROM {0}", CatalogoElementoLearnedFields.TableName));
        }

        /// <summary>
        /// Loads the rows whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<CatalogoElementoLearned> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<CatalogoElementoLearned>();

            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", CatalogoElementoLearnedFields.TableName, CatalogoElementoLearnedFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i))),
                ids.Select((id, i) => new SqliteParameter("@id" + i, DbType.Int32) { Value = id }).ToArray());
        }

        /// <summary>
        /// The row with that Id, or null when there is none.
        /// </summary>
        public CatalogoElementoLearned Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public CatalogoElementoLearned Load(CatalogoElementoLearned elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The learned entries of a question.
        /// </summary>
        public IList<CatalogoElementoLearned> LoadByFormatoElemento(int idFormatoElemento)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} = @{1}", CatalogoElementoLearnedFields.TableName, CatalogoElementoLearnedFields.IdFormatoElemento),
                new SqliteParameter(CatalogoElementoLearnedFields.IdFormatoElemento, DbType.Int32) { Value = idFormatoElemento });
        }

        /// <summary>
        /// Writes back the state and server id of each entry.
        /// </summary>
        public void UpdateEstatus(List<CatalogoElementoLearned> elementos)
        {
            foreach (var elemento in elementos)
            {
                Ejecutar(string.Format("UPDATE {0} SET {1} = @{1}, {2} = @{2} WHERE {3} = @{3}", CatalogoElementoLearnedFields.TableName,
                    CatalogoElementoLearnedFields.IdEstatus, CatalogoElementoLearnedFields.IdServer, CatalogoElementoLearnedFields.Id),
                    new SqliteParameter(CatalogoElementoLearnedFields.IdEstatus, DbType.Int32) { Value = elemento.Estatus },
                    new SqliteParameter(CatalogoElementoLearnedFields.IdServer, DbType.Int32) { Value = elemento.IdServer },
                    new SqliteParameter(CatalogoElementoLearnedFields.Id, DbType.Int32) { Value = elemento.Id });
            }
        }

        #endregion
    }
}
