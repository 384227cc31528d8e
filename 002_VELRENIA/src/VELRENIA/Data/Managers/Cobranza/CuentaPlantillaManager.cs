using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using System.IO;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Data.Fields;
using VELRENIA.Data.Fields.Cobranza;

namespace VELRENIA.Data.Managers.Cobranza
{
    /// <summary>
    /// Data access for the CuentaPlantilla table: the receipt templates. The template text itself
    /// is kept as a file in WorkingFolder ({Id}.txt). Each call opens its own connection; errors
    /// are kept in UltimoError.
    /// </summary>
    public class CuentaPlantillaManager : IDataManager<CuentaPlantilla>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public CuentaPlantillaManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of CuentaPlantilla to a CuentaPlantilla.
        /// </summary>
        private CuentaPlantilla Get(SqliteDataReader reader)
        {
            var elemento = new CuentaPlantilla
            {
                Id = Convert.ToInt32(reader[CuentaPlantillaFields.Id]),
                Descripcion = reader[CuentaPlantillaFields.Descripcion].ToString(),
                Nombre = reader[CuentaPlantillaFields.Nombre].ToString(),
                IdTipo = Convert.ToInt32(reader[CuentaPlantillaFields.IdTipo]),
                IdCuenta = Convert.ToInt32(reader[CuentaPlantillaFields.IdCuenta]),
                Modificadores = Convert.ToInt32(reader[CuentaPlantillaFields.Modificadores])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, CuentaPlantilla elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter(CuentaPlantillaFields.Id, DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter(CuentaPlantillaFields.Descripcion, DbType.String) { Value = elemento.Descripcion ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CuentaPlantillaFields.Nombre, DbType.String) { Value = elemento.Nombre ?? string.Empty });
            command.Parameters.Add(new SqliteParameter(CuentaPlantillaFields.IdTipo, DbType.Int32) { Value = elemento.IdTipo });
            command.Parameters.Add(new SqliteParameter(CuentaPlantillaFields.IdCuenta, DbType.Int32) { Value = elemento.IdCuenta });
            command.Parameters.Add(new SqliteParameter(CuentaPlantillaFields.Modificadores, DbType.Int32) { Value = elemento.Modificadores });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(CuentaPlantilla elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6})", CuentaPlantillaFields.TableName, CuentaPlantillaFields.Id, CuentaPlantillaFields.Descripcion, CuentaPlantillaFields.Nombre, CuentaPlantillaFields.IdTipo, CuentaPlantillaFields.IdCuenta, CuentaPlantillaFields.Modificadores);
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
        public bool Insertar(IList<CuentaPlantilla> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6})", CuentaPlantillaFields.TableName, CuentaPlantillaFields.Id, CuentaPlantillaFields.Descripcion, CuentaPlantillaFields.Nombre, CuentaPlantillaFields.IdTipo, CuentaPlantillaFields.IdCuenta, CuentaPlantillaFields.Modificadores);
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
        public bool Update(CuentaPlantilla elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6} WHERE {1} = @{1}", CuentaPlantillaFields.TableName, CuentaPlantillaFields.Id, CuentaPlantillaFields.Descripcion, CuentaPlantillaFields.Nombre, CuentaPlantillaFields.IdTipo, CuentaPlantillaFields.IdCuenta, CuentaPlantillaFields.Modificadores);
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
        private bool GuardarFromServer(IList<CuentaPlantilla> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6})", CuentaPlantillaFields.TableName, CuentaPlantillaFields.Id, CuentaPlantillaFields.Descripcion, CuentaPlantillaFields.Nombre, CuentaPlantillaFields.IdTipo, CuentaPlantillaFields.IdCuenta, CuentaPlantillaFields.Modificadores);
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
                        command.CommandText = string.Format("DELETE FROM {0}", CuentaPlantillaFields.TableName);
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

        public bool Borrar(CuentaPlantilla elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", CuentaPlantillaFields.TableName, CuentaPlantillaFields.Id);
                        command.Parameters.Add(new SqliteParameter(CuentaPlantillaFields.Id, DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<CuentaPlantilla> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<CuentaPlantilla> Leer(SqliteCommand command)
        {
            var listado = new List<CuentaPlantilla>();
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    listado.Add(Get(reader));
            }
            return listado;
        }

        public IList<CuentaPlantilla> Load()
        {
            List<CuentaPlantilla> ret = new List<CuentaPlantilla>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", CuentaPlantillaFields.TableName);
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
        public IList<CuentaPlantilla> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<CuentaPlantilla>();

            List<CuentaPlantilla> ret = new List<CuentaPlantilla>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", CuentaPlantillaFields.TableName, CuentaPlantillaFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public CuentaPlantilla Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public CuentaPlantilla Load(CuentaPlantilla elemento)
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
        public bool UpdateFromServer(IList<CuentaPlantilla> elemento)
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

        #endregion
    }
}
