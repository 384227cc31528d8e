using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Clases.FormatoPrecargado;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers.FormatoPrecargado
{
    /// <summary>
    /// Data access for the FormatoPrecargadoRespuestaCatalogo table: the catalog choices of the
    /// preloaded answers. Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class FormatoPrecargadoRespuestaCatalogoManager : IDataManager<FormatoPrecargadoRespuestaCatalogo>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public FormatoPrecargadoRespuestaCatalogoManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of FormatoPrecargadoRespuestaCatalogo to a FormatoPrecargadoRespuestaCatalogo.
        /// </summary>
        private FormatoPrecargadoRespuestaCatalogo Get(SqliteDataReader reader)
        {
            var elemento = new FormatoPrecargadoRespuestaCatalogo
            {
                Id = Convert.ToInt32(reader[FormatoPrecargadoRespuestaCatalogoFields.Id]),
                IdCatalogoElemento = Convert.ToInt32(reader[FormatoPrecargadoRespuestaCatalogoFields.IdCatalogoElemento]),
                IdFormatoPrecargadoElemento = Convert.ToInt32(reader[FormatoPrecargadoRespuestaCatalogoFields.IdFormatoPrecargadoElemento]),
                FechaCreacion = DateTime.ParseExact(reader[FormatoPrecargadoRespuestaCatalogoFields.FechaCreacion].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                Estatus = Convert.ToInt32(reader[FormatoPrecargadoRespuestaCatalogoFields.IdEstatus])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, FormatoPrecargadoRespuestaCatalogo elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(FormatoPrecargadoRespuestaCatalogoFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoRespuestaCatalogoFields.IdCatalogoElemento, DbType.Int32) { Value = elemento.IdCatalogoElemento });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoRespuestaCatalogoFields.IdFormatoPrecargadoElemento, DbType.Int32) { Value = elemento.IdFormatoPrecargadoElemento });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoRespuestaCatalogoFields.FechaCreacion, DbType.String) { Value = elemento.FechaCreacion.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoRespuestaCatalogoFields.IdEstatus, DbType.Int32) { Value = elemento.Estatus });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(FormatoPrecargadoRespuestaCatalogo elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5}) VALUES (@{1},@{2},@{3},@{4},@{5})", FormatoPrecargadoRespuestaCatalogoFields.TableName, FormatoPrecargadoRespuestaCatalogoFields.Id, FormatoPrecargadoRespuestaCatalogoFields.IdCatalogoElemento, FormatoPrecargadoRespuestaCatalogoFields.IdFormatoPrecargadoElemento, FormatoPrecargadoRespuestaCatalogoFields.FechaCreacion, FormatoPrecargadoRespuestaCatalogoFields.IdEstatus);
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
        public bool Insertar(IList<FormatoPrecargadoRespuestaCatalogo> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5}) VALUES (@{1},@{2},@{3},@{4},@{5})", FormatoPrecargadoRespuestaCatalogoFields.TableName, FormatoPrecargadoRespuestaCatalogoFields.Id, FormatoPrecargadoRespuestaCatalogoFields.IdCatalogoElemento, FormatoPrecargadoRespuestaCatalogoFields.IdFormatoPrecargadoElemento, FormatoPrecargadoRespuestaCatalogoFields.FechaCreacion, FormatoPrecargadoRespuestaCatalogoFields.IdEstatus);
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
        public bool Update(FormatoPrecargadoRespuestaCatalogo elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5} WHERE {1} = @{1}", FormatoPrecargadoRespuestaCatalogoFields.TableName, FormatoPrecargadoRespuestaCatalogoFields.Id, FormatoPrecargadoRespuestaCatalogoFields.IdCatalogoElemento, FormatoPrecargadoRespuestaCatalogoFields.IdFormatoPrecargadoElemento, FormatoPrecargadoRespuestaCatalogoFields.FechaCreacion, FormatoPrecargadoRespuestaCatalogoFields.IdEstatus);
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
        public bool UpdateFromServer(IList<FormatoPrecargadoRespuestaCatalogo> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5}) VALUES (@{1},@{2},@{3},@{4},@{5})", FormatoPrecargadoRespuestaCatalogoFields.TableName, FormatoPrecargadoRespuestaCatalogoFields.Id, FormatoPrecargadoRespuestaCatalogoFields.IdCatalogoElemento, FormatoPrecargadoRespuestaCatalogoFields.IdFormatoPrecargadoElemento, FormatoPrecargadoRespuestaCatalogoFields.FechaCreacion, FormatoPrecargadoRespuestaCatalogoFields.IdEstatus);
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
                        command.CommandText = string.Format("DELETE FROM {0}", FormatoPrecargadoRespuestaCatalogoFields.TableName);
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

        public bool Borrar(FormatoPrecargadoRespuestaCatalogo elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", FormatoPrecargadoRespuestaCatalogoFields.TableName, FormatoPrecargadoRespuestaCatalogoFields.Id);
                        command.Parameters.Add(new SqliteParameter(FormatoPrecargadoRespuestaCatalogoFields.Id, DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<FormatoPrecargadoRespuestaCatalogo> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<FormatoPrecargadoRespuestaCatalogo> Leer(SqliteCommand command)
        {
            var listado = new List<FormatoPrecargadoRespuestaCatalogo>();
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
        private List<FormatoPrecargadoRespuestaCatalogo> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<FormatoPrecargadoRespuestaCatalogo> ret = new List<FormatoPrecargadoRespuestaCatalogo>();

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

        public IList<FormatoPrecargadoRespuestaCatalogo> Load()
        {
            List<FormatoPrecargadoRespuestaCatalogo> ret = new List<FormatoPrecargadoRespuestaCatalogo>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", FormatoPrecargadoRespuestaCatalogoFields.TableName);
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
        public IList<FormatoPrecargadoRespuestaCatalogo> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<FormatoPrecargadoRespuestaCatalogo>();

            List<FormatoPrecargadoRespuestaCatalogo> ret = new List<FormatoPrecargadoRespuestaCatalogo>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", FormatoPrecargadoRespuestaCatalogoFields.TableName, FormatoPrecargadoRespuestaCatalogoFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public FormatoPrecargadoRespuestaCatalogo Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public FormatoPrecargadoRespuestaCatalogo Load(FormatoPrecargadoRespuestaCatalogo elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        internal List<FormatoPrecargadoRespuestaCatalogo> LoadByElementos(List<int> idsElemento)
        {
            if (idsElemento.Count == 0)
                return new List<FormatoPrecargadoRespuestaCatalogo>();
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", FormatoPrecargadoRespuestaCatalogoFields.TableName, FormatoPrecargadoRespuestaCatalogoFields.IdFormatoPrecargadoElemento,
                string.Join(",", idsElemento.Select((id, i) => "@pe" + i))),
                idsElemento.Select((id, i) => new SqliteParameter("@pe" + i, DbType.Int32) { Value = id }).ToArray());
        }

        #endregion
    }
}
