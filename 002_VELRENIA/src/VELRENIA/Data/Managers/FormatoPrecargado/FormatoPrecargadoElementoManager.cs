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
    /// Data access for the FormatoPrecargadoElemento table: the preloaded answers. Each call
    /// opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class FormatoPrecargadoElementoManager : IDataManager<FormatoPrecargadoElemento>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public FormatoPrecargadoElementoManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of FormatoPrecargadoElemento to a FormatoPrecargadoElemento.
        /// </summary>
        private FormatoPrecargadoElemento Get(SqliteDataReader reader)
        {
            var elemento = new FormatoPrecargadoElemento
            {
                Id = Convert.ToInt32(reader[FormatoPrecargadoElementoFields.Id]),
                IdFormatoPrecargado = Convert.ToInt32(reader[FormatoPrecargadoElementoFields.IdFormatoPrecargado]),
                IdFormatoElemento = Convert.ToInt32(reader[FormatoPrecargadoElementoFields.IdFormatoElemento]),
                ValorNumerico = Convert.ToDouble(reader[FormatoPrecargadoElementoFields.ValorNumerico]),
                ValorString = reader[FormatoPrecargadoElementoFields.ValorString].ToString(),
                ValorFecha = DateTime.ParseExact(reader[FormatoPrecargadoElementoFields.ValorFecha].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                ValorRespuesta = Convert.ToInt32(reader[FormatoPrecargadoElementoFields.ValorRespuesta]),
                FechaCreacion = DateTime.ParseExact(reader[FormatoPrecargadoElementoFields.FechaCreacion].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                Estatus = Convert.ToInt32(reader[FormatoPrecargadoElementoFields.IdEstatus])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, FormatoPrecargadoElemento elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(FormatoPrecargadoElementoFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoElementoFields.IdFormatoPrecargado, DbType.Int32) { Value = elemento.IdFormatoPrecargado });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoElementoFields.IdFormatoElemento, DbType.Int32) { Value = elemento.IdFormatoElemento });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoElementoFields.ValorNumerico, DbType.Double) { Value = elemento.ValorNumerico });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoElementoFields.ValorString, DbType.String) { Value = elemento.ValorString ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoElementoFields.ValorFecha, DbType.String) { Value = elemento.ValorFecha.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoElementoFields.ValorRespuesta, DbType.Int32) { Value = elemento.ValorRespuesta });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoElementoFields.FechaCreacion, DbType.String) { Value = elemento.FechaCreacion.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter(FormatoPrecargadoElementoFields.IdEstatus, DbType.Int32) { Value = elemento.Estatus });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(FormatoPrecargadoElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9})", FormatoPrecargadoElementoFields.TableName, FormatoPrecargadoElementoFields.Id, FormatoPrecargadoElementoFields.IdFormatoPrecargado, FormatoPrecargadoElementoFields.IdFormatoElemento, FormatoPrecargadoElementoFields.ValorNumerico, FormatoPrecargadoElementoFields.ValorString, FormatoPrecargadoElementoFields.ValorFecha, FormatoPrecargadoElementoFields.ValorRespuesta, FormatoPrecargadoElementoFields.FechaCreacion, FormatoPrecargadoElementoFields.IdEstatus);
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
        public bool Insertar(IList<FormatoPrecargadoElemento> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9})", FormatoPrecargadoElementoFields.TableName, FormatoPrecargadoElementoFields.Id, FormatoPrecargadoElementoFields.IdFormatoPrecargado, FormatoPrecargadoElementoFields.IdFormatoElemento, FormatoPrecargadoElementoFields.ValorNumerico, FormatoPrecargadoElementoFields.ValorString, FormatoPrecargadoElementoFields.ValorFecha, FormatoPrecargadoElementoFields.ValorRespuesta, FormatoPrecargadoElementoFields.FechaCreacion, FormatoPrecargadoElementoFields.IdEstatus);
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
        public bool Update(FormatoPrecargadoElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9} WHERE {1} = @{1}", FormatoPrecargadoElementoFields.TableName, FormatoPrecargadoElementoFields.Id, FormatoPrecargadoElementoFields.IdFormatoPrecargado, FormatoPrecargadoElementoFields.IdFormatoElemento, FormatoPrecargadoElementoFields.ValorNumerico, FormatoPrecargadoElementoFields.ValorString, FormatoPrecargadoElementoFields.ValorFecha, FormatoPrecargadoElementoFields.ValorRespuesta, FormatoPrecargadoElementoFields.FechaCreacion, FormatoPrecargadoElementoFields.IdEstatus);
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
        public bool UpdateFromServer(IList<FormatoPrecargadoElemento> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9})", FormatoPrecargadoElementoFields.TableName, FormatoPrecargadoElementoFields.Id, FormatoPrecargadoElementoFields.IdFormatoPrecargado, FormatoPrecargadoElementoFields.IdFormatoElemento, FormatoPrecargadoElementoFields.ValorNumerico, FormatoPrecargadoElementoFields.ValorString, FormatoPrecargadoElementoFields.ValorFecha, FormatoPrecargadoElementoFields.ValorRespuesta, FormatoPrecargadoElementoFields.FechaCreacion, FormatoPrecargadoElementoFields.IdEstatus);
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
                        command.CommandText = string.Format("DELETE FROM {0}", FormatoPrecargadoElementoFields.TableName);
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

        public bool Borrar(FormatoPrecargadoElemento elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", FormatoPrecargadoElementoFields.TableName, FormatoPrecargadoElementoFields.Id);
                        command.Parameters.Add(new SqliteParameter(FormatoPrecargadoElementoFields.Id, DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<FormatoPrecargadoElemento> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<FormatoPrecargadoElemento> Leer(SqliteCommand command)
        {
            var listado = new List<FormatoPrecargadoElemento>();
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
        private List<FormatoPrecargadoElemento> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<FormatoPrecargadoElemento> ret = new List<FormatoPrecargadoElemento>();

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

        public IList<FormatoPrecargadoElemento> Load()
        {
            List<FormatoPrecargadoElemento> ret = new List<FormatoPrecargadoElemento>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", FormatoPrecargadoElementoFields.TableName);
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
        public IList<FormatoPrecargadoElemento> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<FormatoPrecargadoElemento>();

            List<FormatoPrecargadoElemento> ret = new List<FormatoPrecargadoElemento>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", FormatoPrecargadoElementoFields.TableName, FormatoPrecargadoElementoFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public FormatoPrecargadoElemento Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public FormatoPrecargadoElemento Load(FormatoPrecargadoElemento elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        internal List<FormatoPrecargadoElemento> LoadByFormatoPrecargado(int idFormatoPrecargado)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} = @{1}", FormatoPrecargadoElementoFields.TableName, FormatoPrecargadoElementoFields.IdFormatoPrecargado),
                new SqliteParameter(FormatoPrecargadoElementoFields.IdFormatoPrecargado, DbType.Int32) { Value = idFormatoPrecargado });
        }

        #endregion
    }
}
