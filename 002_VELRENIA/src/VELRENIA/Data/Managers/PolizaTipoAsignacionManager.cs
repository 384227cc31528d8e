using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using Midazo.Mobile.Business.Clases.Polizas;
using VELRENIA.Clases;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the PolizaTipoAsignacion table: which kinds of póliza a company, route or
    /// route element may use. Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class PolizaTipoAsignacionManager : IDataManager<PolizaTipoAsignacion>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public PolizaTipoAsignacionManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of PolizaTipoAsignacion to a PolizaTipoAsignacion.
        /// </summary>
        private PolizaTipoAsignacion Get(SqliteDataReader reader)
        {
            var elemento = new PolizaTipoAsignacion
            {
                Id = Convert.ToInt32(reader["Id"]),
                IdEmpresa = Convert.ToInt32(reader["IdEmpresa"]),
                IdPolizaTipo = Convert.ToInt32(reader["IdPolizaTipo"]),
                IdRuta = Convert.ToInt32(reader["IdRuta"]),
                IdRutaElemento = Convert.ToInt32(reader["IdRutaElemento"]),
                Estatus = Convert.ToInt32(reader["Estatus"])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, PolizaTipoAsignacion elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter("IdEmpresa", DbType.Int32) { Value = elemento.IdEmpresa });
            command.Parameters.Add(new SqliteParameter("IdPolizaTipo", DbType.Int32) { Value = elemento.IdPolizaTipo });
            command.Parameters.Add(new SqliteParameter("IdRuta", DbType.Int32) { Value = elemento.IdRuta });
            command.Parameters.Add(new SqliteParameter("IdRutaElemento", DbType.Int32) { Value = elemento.IdRutaElemento });
            command.Parameters.Add(new SqliteParameter("Estatus", DbType.Int32) { Value = elemento.Estatus });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(PolizaTipoAsignacion elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6})", "PolizaTipoAsignacion", "Id", "IdEmpresa", "IdPolizaTipo", "IdRuta", "IdRutaElemento", "Estatus");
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
        public bool Insertar(IList<PolizaTipoAsignacion> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6})", "PolizaTipoAsignacion", "Id", "IdEmpresa", "IdPolizaTipo", "IdRuta", "IdRutaElemento", "Estatus");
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
        public bool Update(PolizaTipoAsignacion elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6} WHERE {1} = @{1}", "PolizaTipoAsignacion", "Id", "IdEmpresa", "IdPolizaTipo", "IdRuta", "IdRutaElemento", "Estatus");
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
        public bool UpdateFromServer(IList<PolizaTipoAsignacion> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6})", "PolizaTipoAsignacion", "Id", "IdEmpresa", "IdPolizaTipo", "IdRuta", "IdRutaElemento", "Estatus");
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
                        command.CommandText = string.Format("DELETE FROM {0}", "PolizaTipoAsignacion");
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

        public bool Borrar(PolizaTipoAsignacion elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", "PolizaTipoAsignacion", "Id");
                        command.Parameters.Add(new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });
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

        public bool Borrar(IList<PolizaTipoAsignacion> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<PolizaTipoAsignacion> Leer(SqliteCommand command)
        {
            var listado = new List<PolizaTipoAsignacion>();
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    listado.Add(Get(reader));
            }
            return listado;
        }

        public IList<PolizaTipoAsignacion> Load()
        {
            List<PolizaTipoAsignacion> ret = new List<PolizaTipoAsignacion>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", "PolizaTipoAsignacion");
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
        public IList<PolizaTipoAsignacion> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<PolizaTipoAsignacion>();

            List<PolizaTipoAsignacion> ret = new List<PolizaTipoAsignacion>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", "PolizaTipoAsignacion", "Id", string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public PolizaTipoAsignacion Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public PolizaTipoAsignacion Load(PolizaTipoAsignacion elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion
    }
}
