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
    /// Data access for the CatalogoGruposElementos table: which elements make up each catalog
    /// and in which order. Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class CatalogoGruposElementosManager : IDataManager<CatalogoGruposElementos>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public CatalogoGruposElementosManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of CatalogoGruposElementos to a CatalogoGruposElementos.
        /// </summary>
        private CatalogoGruposElementos Get(SqliteDataReader reader)
        {
            var elemento = new CatalogoGruposElementos
            {
                Id = Convert.ToInt32(reader[CatalogoGruposElementosFields.Id]),
                IdCatalogo = Convert.ToInt32(reader[CatalogoGruposElementosFields.IdCatalogo]),
                IdCatalogoElemento = Convert.ToInt32(reader[CatalogoGruposElementosFields.IdCatalogoElemento]),
                Orden = Convert.ToInt32(reader[CatalogoGruposElementosFields.Orden])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, CatalogoGruposElementos elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(CatalogoGruposElementosFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(CatalogoGruposElementosFields.IdCatalogo, DbType.Int32) { Value = elemento.IdCatalogo });
            command.Parameters.Add(new SqliteParameter(CatalogoGruposElementosFields.IdCatalogoElemento, DbType.Int32) { Value = elemento.IdCatalogoElemento });
            command.Parameters.Add(new SqliteParameter(CatalogoGruposElementosFields.Orden, DbType.Int32) { Value = elemento.Orden });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(CatalogoGruposElementos elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4}) VALUES (@{1},@{2},@{3},@{4})", CatalogoGruposElementosFields.TableName, CatalogoGruposElementosFields.Id, CatalogoGruposElementosFields.IdCatalogo, CatalogoGruposElementosFields.IdCatalogoElemento, CatalogoGruposElementosFields.Orden);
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
        public bool Insertar(IList<CatalogoGruposElementos> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4}) VALUES (@{1},@{2},@{3},@{4})", CatalogoGruposElementosFields.TableName, CatalogoGruposElementosFields.Id, CatalogoGruposElementosFields.IdCatalogo, CatalogoGruposElementosFields.IdCatalogoElemento, CatalogoGruposElementosFields.Orden);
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
        public bool Update(CatalogoGruposElementos elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4} WHERE {1} = @{1}", CatalogoGruposElementosFields.TableName, CatalogoGruposElementosFields.Id, CatalogoGruposElementosFields.IdCatalogo, CatalogoGruposElementosFields.IdCatalogoElemento, CatalogoGruposElementosFields.Orden);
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
        public bool UpdateFromServer(IList<CatalogoGruposElementos> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4}) VALUES (@{1},@{2},@{3},@{4})", CatalogoGruposElementosFields.TableName, CatalogoGruposElementosFields.Id, CatalogoGruposElementosFields.IdCatalogo, CatalogoGruposElementosFields.IdCatalogoElemento, CatalogoGruposElementosFields.Orden);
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
                        command.CommandText = string.Format("DELETE FROM {0}", CatalogoGruposElementosFields.TableName);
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

        public bool Borrar(CatalogoGruposElementos elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", CatalogoGruposElementosFields.TableName, CatalogoGruposElementosFields.Id);
                        command.Parameters.Add(new SqliteParameter(CatalogoGruposElementosFields.Id, DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<CatalogoGruposElementos> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<CatalogoGruposElementos> Leer(SqliteCommand command)
        {
            var listado = new List<CatalogoGruposElementos>();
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
        private List<CatalogoGruposElementos> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<CatalogoGruposElementos> ret = new List<CatalogoGruposElementos>();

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

        public IList<CatalogoGruposElementos> Load()
        {
            List<CatalogoGruposElementos> ret = new List<CatalogoGruposElementos>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", CatalogoGruposElementosFields.TableName);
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
        public IList<CatalogoGruposElementos> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<CatalogoGruposElementos>();

            List<CatalogoGruposElementos> ret = new List<CatalogoGruposElementos>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", CatalogoGruposElementosFields.TableName, CatalogoGruposElementosFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public CatalogoGruposElementos Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public CatalogoGruposElementos Load(CatalogoGruposElementos elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The element rows of the given catalogs, in their Orden.
        /// </summary>
        public IList<CatalogoGruposElementos> LoadByCatalogoIds(List<int> idsCatalogo)
        {
            if (idsCatalogo == null || idsCatalogo.Count == 0)
                return new List<CatalogoGruposElementos>();
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2}) ORDER BY {3}", CatalogoGruposElementosFields.TableName, CatalogoGruposElementosFields.IdCatalogo,
                string.Join(",", idsCatalogo.Select((id, i) => "@c" + i)), CatalogoGruposElementosFields.Orden),
                idsCatalogo.Select((id, i) => new SqliteParameter("@c" + i, DbType.Int32) { Value = id }).ToArray());
        }

        #endregion
    }
}
