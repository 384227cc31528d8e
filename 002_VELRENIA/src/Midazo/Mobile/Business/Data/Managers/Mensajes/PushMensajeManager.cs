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
    /// Data access for the PushMensaje table: the messages pushed to the device, with the state
    /// each has reached. Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class PushMensajeManager : VELRENIA.Data.Managers.IDataManager<PushMessage>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public PushMensajeManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of PushMensaje to a PushMessage.
        /// </summary>
        private PushMessage Get(SqliteDataReader reader)
        {
            var elemento = new PushMessage
            {
                Id = Convert.ToInt32(reader["Id"]),
                Clave = reader["Clave"].ToString(),
                TipoMensaje = Convert.ToInt32(reader["TipoMensaje"]),
                Descripcion = reader["Descripcion"].ToString(),
                FechaInicio = DateTime.ParseExact(reader["FechaInicio"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                FechaFin = DateTime.ParseExact(reader["FechaFin"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                FechaCreacion = DateTime.ParseExact(reader["FechaCreacion"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                MensajeHTML = reader["MensajeHTML"].ToString(),
                EstadosMsgTexto = reader["EstadosMsgTexto"].ToString(),
                FormatosMsgTexto = reader["FormatosMsgTexto"].ToString(),
                EstadoActual = Convert.ToInt32(reader["EstadoActual"]),
                Prioridad = Convert.ToInt32(reader["Prioridad"]),
                PolizasMsgTexto = reader["PolizasMsgTexto"].ToString(),
                CommandMsg = Convert.ToInt32(reader["CommandMsg"]),
                FormatosFechaMsgTexto = reader["FormatosFechaMsgTexto"].ToString(),
                Estatus = Convert.ToInt32(reader["Estatus"])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, PushMessage elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter("Clave", DbType.String) { Value = elemento.Clave ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("TipoMensaje", DbType.Int32) { Value = elemento.TipoMensaje });
            command.Parameters.Add(new SqliteParameter("Descripcion", DbType.String) { Value = elemento.Descripcion ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("FechaInicio", DbType.String) { Value = elemento.FechaInicio.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter("FechaFin", DbType.String) { Value = elemento.FechaFin.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter("FechaCreacion", DbType.String) { Value = elemento.FechaCreacion.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter("MensajeHTML", DbType.String) { Value = elemento.MensajeHTML ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("EstadosMsgTexto", DbType.String) { Value = elemento.EstadosMsgTexto ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("FormatosMsgTexto", DbType.String) { Value = elemento.FormatosMsgTexto ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("EstadoActual", DbType.Int32) { Value = elemento.EstadoActual });
            command.Parameters.Add(new SqliteParameter("Prioridad", DbType.Int32) { Value = elemento.Prioridad });
            command.Parameters.Add(new SqliteParameter("PolizasMsgTexto", DbType.String) { Value = elemento.PolizasMsgTexto ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("CommandMsg", DbType.Int32) { Value = elemento.CommandMsg });
            command.Parameters.Add(new SqliteParameter("FormatosFechaMsgTexto", DbType.String) { Value = elemento.FormatosFechaMsgTexto ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Estatus", DbType.Int32) { Value = elemento.Estatus });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(PushMessage elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16})", "PushMensaje", "Id", "Clave", "TipoMensaje", "Descripcion", "FechaInicio", "FechaFin", "FechaCreacion", "MensajeHTML", "EstadosMsgTexto", "FormatosMsgTexto", "EstadoActual", "Prioridad", "PolizasMsgTexto", "CommandMsg", "FormatosFechaMsgTexto", "Estatus");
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
        public bool Insertar(IList<PushMessage> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16})", "PushMensaje", "Id", "Clave", "TipoMensaje", "Descripcion", "FechaInicio", "FechaFin", "FechaCreacion", "MensajeHTML", "EstadosMsgTexto", "FormatosMsgTexto", "EstadoActual", "Prioridad", "PolizasMsgTexto", "CommandMsg", "FormatosFechaMsgTexto", "Estatus");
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
        public bool Update(PushMessage elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12}, {13} = @{13}, {14} = @{14}, {15} = @{15}, {16} = @{16} WHERE {1} = @{1}", "PushMensaje", "Id", "Clave", "TipoMensaje", "Descripcion", "FechaInicio", "FechaFin", "FechaCreacion", "MensajeHTML", "EstadosMsgTexto", "FormatosMsgTexto", "EstadoActual", "Prioridad", "PolizasMsgTexto", "CommandMsg", "FormatosFechaMsgTexto", "Estatus");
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
        public bool UpdateFromServer(IList<PushMessage> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16})", "PushMensaje", "Id", "Clave", "TipoMensaje", "Descripcion", "FechaInicio", "FechaFin", "FechaCreacion", "MensajeHTML", "EstadosMsgTexto", "FormatosMsgTexto", "EstadoActual", "Prioridad", "PolizasMsgTexto", "CommandMsg", "FormatosFechaMsgTexto", "Estatus");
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
                        command.CommandText = string.Format("DELETE FROM {0}", "PushMensaje");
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

        public bool Borrar(PushMessage elemento)
        {
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} = @{1}", "PushMensaje", "Id"), new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });
        }

        public bool Borrar(IList<PushMessage> elemento)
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
        private List<PushMessage> Consultar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            var ret = SqliteComando.Leer(_connectionString, sql, Get, out error, parametros);
            if (error == null)
                return ret;
            UltimoError = error;
            return new List<PushMessage>();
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

        public IList<PushMessage> Load()
        {
            return Consultar(string.Format("SELECT * FROM {0}", "PushMensaje"));
        }

        /// <summary>
        /// Loads the rows whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<PushMessage> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<PushMessage>();

            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", "PushMensaje", "Id", string.Join(",", ids.Select((id, i) => "@id" + i))),
                ids.Select((id, i) => new SqliteParameter("@id" + i, DbType.Int32) { Value = id }).ToArray());
        }

        /// <summary>
        /// The row with that Id, or null when there is none.
        /// </summary>
        public PushMessage Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public PushMessage Load(PushMessage elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// Sets the state a message has reached and its status.
        /// </summary>
        public void UpdateEstadoEstatus(int id, int estadoActual, int estatus)
        {
            Ejecutar("UPDATE PushMensaje SET EstadoActual = @EstadoActual, Estatus = @Estatus WHERE Id = @Id",
                new SqliteParameter("EstadoActual", DbType.Int32) { Value = estadoActual },
                new SqliteParameter("Estatus", DbType.Int32) { Value = estatus },
                new SqliteParameter("Id", DbType.Int32) { Value = id });
        }

        #endregion
    }
}
