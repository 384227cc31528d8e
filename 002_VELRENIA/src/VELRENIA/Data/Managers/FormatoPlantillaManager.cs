using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using System.IO;
using VELRENIA.Clases;
using VELRENIA.Clases.Formatos;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the FormatoPlantilla table: the print templates of a format. The template
    /// text itself is kept as a file in WorkingFolder ({Id}.txt). Each call opens its own
    /// connection; errors are kept in UltimoError.
    /// </summary>
    public class FormatoPlantillaManager : IDataManager<FormatoPlantilla>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public FormatoPlantillaManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of FormatoPlantilla to a FormatoPlantilla.
        /// </summary>
        private FormatoPlantilla Get(SqliteDataReader reader)
        {
            var elemento = new FormatoPlantilla
            {
                Id = Convert.ToInt32(reader[FormatoPlantillaFields.Id]),
                Descripcion = reader[FormatoPlantillaFields.Descripcion].ToString(),
                Nombre = reader[FormatoPlantillaFields.Nombre].ToString(),
                IdTipo = Convert.ToInt32(reader[FormatoPlantillaFields.IdTipo]),
                IdFormato = Convert.ToInt32(reader[FormatoPlantillaFields.IdFormato]),
                Modificadores = Convert.ToInt32(reader[FormatoPlantillaFields.Modificadores])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, FormatoPlantilla elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(FormatoPlantillaFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(FormatoPlantillaFields.Descripcion, DbType.String) { Value = elemento.Descripcion ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(FormatoPlantillaFields.Nombre, DbType.String) { Value = elemento.Nombre ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(FormatoPlantillaFields.IdTipo, DbType.Int32) { Value = elemento.IdTipo });
            command.Parameters.Add(new SqliteParameter(FormatoPlantillaFields.IdFormato, DbType.Int32) { Value = elemento.IdFormato });
            command.Parameters.Add(new SqliteParameter(FormatoPlantillaFields.Modificadores, DbType.Int32) { Value = elemento.Modificadores });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(FormatoPlantilla elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6})", FormatoPlantillaFields.TableName, FormatoPlantillaFields.Id, FormatoPlantillaFields.Descripcion, FormatoPlantillaFields.Nombre, FormatoPlantillaFields.IdTipo, FormatoPlantillaFields.IdFormato, FormatoPlantillaFields.Modificadores);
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
        public bool Insertar(IList<FormatoPlantilla> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6})", FormatoPlantillaFields.TableName, FormatoPlantillaFields.Id, FormatoPlantillaFields.Descripcion, FormatoPlantillaFields.Nombre, FormatoPlantillaFields.IdTipo, FormatoPlantillaFields.IdFormato, FormatoPlantillaFields.Modificadores);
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
        public bool Update(FormatoPlantilla elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6} WHERE {1} = @{1}", FormatoPlantillaFields.TableName, FormatoPlantillaFields.Id, FormatoPlantillaFields.Descripcion, FormatoPlantillaFields.Nombre, FormatoPlantillaFields.IdTipo, FormatoPlantillaFields.IdFormato, FormatoPlantillaFields.Modificadores);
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
        private bool GuardarFromServer(IList<FormatoPlantilla> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6})", FormatoPlantillaFields.TableName, FormatoPlantillaFields.Id, FormatoPlantillaFields.Descripcion, FormatoPlantillaFields.Nombre, FormatoPlantillaFields.IdTipo, FormatoPlantillaFields.IdFormato, FormatoPlantillaFields.Modificadores);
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
                        command.CommandText = string.Format("DELETE FROM {0}", FormatoPlantillaFields.TableName);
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

        public bool Borrar(FormatoPlantilla elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", FormatoPlantillaFields.TableName, FormatoPlantillaFields.Id);
                        command.Parameters.Add(new SqliteParameter(FormatoPlantillaFields.Id, DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<FormatoPlantilla> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<FormatoPlantilla> Leer(SqliteCommand command)
        {
            var listado = new List<FormatoPlantilla>();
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
        private List<FormatoPlantilla> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<FormatoPlantilla> ret = new List<FormatoPlantilla>();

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

        public IList<FormatoPlantilla> Load()
        {
            List<FormatoPlantilla> ret = new List<FormatoPlantilla>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", FormatoPlantillaFields.TableName);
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
        public IList<FormatoPlantilla> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<FormatoPlantilla>();

            List<FormatoPlantilla> ret = new List<FormatoPlantilla>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", FormatoPlantillaFields.TableName, FormatoPlantillaFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public FormatoPlantilla Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public FormatoPlantilla Load(FormatoPlantilla elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// Folder where the Plantilla text of each row is kept, one file per row named by its Id.
        /// </summary>
        public string WorkingFolder { get; set; }

        /// <summary>
        /// Stores the rows the server sent (a row with a known Id is replaced) and writes each
        /// Plantilla text to its file in WorkingFolder.
        /// </summary>
        public bool UpdateFromServer(IList<FormatoPlantilla> elemento)
        {
            if (!GuardarFromServer(elemento))
                return false;
            try
            {
                Directory.CreateDirectory(WorkingFolder);
                foreach (var item in elemento)
                    File.WriteAllText(Path.Combine(WorkingFolder, item.Id + ".txt"), item.Plantilla ?? string.Empty);
                return true;
            }
            catch (Exception e)
            {
                UltimoError = e.Message;
                return false;
            }
        }

        /// <summary>
        /// The templates of a format.
        /// </summary>
        public List<FormatoPlantilla> LoadByFormato(int idFormato)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} = @{1}", FormatoPlantillaFields.TableName, FormatoPlantillaFields.IdFormato),
                new SqliteParameter(FormatoPlantillaFields.IdFormato, DbType.Int32) { Value = idFormato });
        }

        #endregion
    }
}
