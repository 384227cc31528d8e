using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using Midazo.Mobile.Business.Clases.Mensajes;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;

namespace Midazo.Mobile.Business.Data.Managers.Mensajes
{
    /// <summary>
    /// Data access for the PushMensajeLog table: each state change of a pushed message, to send.
    /// Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class PushMensajeLogManager : VELRENIA.Data.Managers.IDataManager<PushMessageLog>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public PushMensajeLogManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of PushMensajeLog to a PushMessageLog.
        /// </summary>
        private PushMessageLog Get(SqliteDataReader reader)
        {
            var elemento = new PushMessageLog
            {
                Id = Convert.ToInt32(reader["Id"]),
                IdMensaje = Convert.ToInt32(reader["IdMensaje"]),
                EstadoMensaje = Convert.ToInt32(reader["EstadoMensaje"]),
                Comentario = reader["Comentario"].ToString(),
                GpsMsg = new RegistroGps { Id = Convert.ToInt32(reader["IdRegistroGps"]) },
                FechaCreacionEquipo = DateTime.ParseExact(reader["FechaCreacionEquipo"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                UniqueId = new Guid(reader["UniqueId"].ToString()),
                Estatus = Convert.ToInt32(reader["Estatus"])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, PushMessageLog elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter("IdMensaje", DbType.Int32) { Value = elemento.IdMensaje });
            command.Parameters.Add(new SqliteParameter("EstadoMensaje", DbType.Int32) { Value = elemento.EstadoMensaje });
            command.Parameters.Add(new SqliteParameter("Comentario", DbType.String) { Value = elemento.Comentario ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("IdRegistroGps", DbType.Int32) { Value = elemento.GpsMsg != null ? elemento.GpsMsg.Id : -1 });
            command.Parameters.Add(new SqliteParameter("FechaCreacionEquipo", DbType.String) { Value = elemento.FechaCreacionEquipo.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter("UniqueId", DbType.String) { Value = elemento.UniqueId.ToString() });
            command.Parameters.Add(new SqliteParameter("Estatus", DbType.Int32) { Value = elemento.Estatus });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element; SQLite assigns the Id, which is written back on the element.
        /// </summary>
        public bool Insertar(PushMessageLog elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7})", "PushMensajeLog", "IdMensaje", "EstadoMensaje", "Comentario", "IdRegistroGps", "FechaCreacionEquipo", "UniqueId", "Estatus");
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
        public bool Insertar(IList<PushMessageLog> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7})", "PushMensajeLog", "IdMensaje", "EstadoMensaje", "Comentario", "IdRegistroGps", "FechaCreacionEquipo", "UniqueId", "Estatus");
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, false);
                                command.ExecuteNonQuery();
                                command.CommandText = "SELECT last_insert_rowid()";
                                command.Parameters.Clear();
                                item.Id = Convert.ToInt32(command.ExecuteScalar());
                                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7})", "PushMensajeLog", "IdMensaje", "EstadoMensaje", "Comentario", "IdRegistroGps", "FechaCreacionEquipo", "UniqueId", "Estatus");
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
        public bool Update(PushMessageLog elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8} WHERE {1} = @{1}", "PushMensajeLog", "Id", "IdMensaje", "EstadoMensaje", "Comentario", "IdRegistroGps", "FechaCreacionEquipo", "UniqueId", "Estatus");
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
        public bool UpdateFromServer(IList<PushMessageLog> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8})", "PushMensajeLog", "Id", "IdMensaje", "EstadoMensaje", "Comentario", "IdRegistroGps", "FechaCreacionEquipo", "UniqueId", "Estatus");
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
                        command.CommandText = string.Format("DELETE FROM {0}", "PushMensajeLog");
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

        public bool Borrar(PushMessageLog elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", "PushMensajeLog", "Id");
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

        public bool Borrar(IList<PushMessageLog> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<PushMessageLog> Leer(SqliteCommand command)
        {
            var listado = new List<PushMessageLog>();
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    listado.Add(Get(reader));
            }
            return listado;
        }

        public IList<PushMessageLog> Load()
        {
            List<PushMessageLog> ret = new List<PushMessageLog>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", "PushMensajeLog");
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
        public IList<PushMessageLog> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<PushMessageLog>();

            List<PushMessageLog> ret = new List<PushMessageLog>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", "PushMensajeLog", "Id", string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public PushMessageLog Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public PushMessageLog Load(PushMessageLog elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// Stores a log entry with its GPS reading (written first, through RegistroGpsManager);
        /// true when the entry was written.
        /// </summary>
        public bool InsertarRecursivo(PushMessageLog elemento)
        {
            if (elemento.GpsMsg != null && elemento.GpsMsg.Id <= 0)
                new RegistroGpsManager(_connectionString).InsertarRefetch(elemento.GpsMsg);
            return Insertar(elemento);
        }

        #endregion
    }
}
