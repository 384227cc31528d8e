using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using Midazo.Mobile.Business.Clases.Tareas;
using VELRENIA.Clases;

namespace Midazo.Mobile.Business.Data.Managers.Tareas
{
    /// <summary>
    /// Data access for the TareaLocal table: tasks created on the device; IdServer stays -1 until
    /// the server takes them. Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class TareaLocalManager : VELRENIA.Data.Managers.IDataManager<TareaLocal>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public TareaLocalManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of TareaLocal to a TareaLocal.
        /// </summary>
        private TareaLocal Get(SqliteDataReader reader)
        {
            var elemento = new TareaLocal
            {
                Id = Convert.ToInt32(reader["Id"]),
                IdParent = Convert.ToInt32(reader["IdParent"]),
                IdCliente = Convert.ToInt32(reader["IdCliente"]),
                Descripcion = reader["Descripcion"].ToString(),
                DescripcionHTML = reader["DescripcionHTML"].ToString(),
                Prioridad = Convert.ToInt32(reader["Prioridad"]),
                TaskStatus = Convert.ToInt32(reader["TaskStatus"]),
                PctComplete = Convert.ToDouble(reader["PctComplete"]),
                EstStartDate = DateTime.ParseExact(reader["EstStartDate"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                EstEndDate = DateTime.ParseExact(reader["EstEndDate"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                ActStartDate = DateTime.ParseExact(reader["ActStartDate"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                ActEndDate = DateTime.ParseExact(reader["ActEndDate"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                IdUser = reader["IdUser"].ToString(),
                CreateDay = DateTime.ParseExact(reader["CreateDay"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                UpdateDay = DateTime.ParseExact(reader["UpdateDay"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)),
                IdAsset = Convert.ToInt32(reader["IdAsset"]),
                IdCatalogo = Convert.ToInt32(reader["IdCatalogo"]),
                IdAnomalia = Convert.ToInt32(reader["IdAnomalia"]),
                IdRoute = Convert.ToInt32(reader["IdRoute"]),
                Tipo = Convert.ToInt32(reader["Tipo"]),
                IdTypePercent = Convert.ToInt32(reader["IdTypePercent"]),
                IdRegistroGps = Convert.ToInt32(reader["IdRegistroGps"]),
                Estatus = Convert.ToInt32(reader["Estatus"]),
                IdServer = Convert.ToInt32(reader["IdServer"])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, TareaLocal elemento, bool conId)
        {
            command.Parameters.Clear();
            if (conId)
                command.Parameters.Add(new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });
            command.Parameters.Add(new SqliteParameter("IdParent", DbType.Int32) { Value = elemento.IdParent });
            command.Parameters.Add(new SqliteParameter("IdCliente", DbType.Int32) { Value = elemento.IdCliente });
            command.Parameters.Add(new SqliteParameter("Descripcion", DbType.String) { Value = elemento.Descripcion ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("DescripcionHTML", DbType.String) { Value = elemento.DescripcionHTML ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("Prioridad", DbType.Int32) { Value = elemento.Prioridad });
            command.Parameters.Add(new SqliteParameter("TaskStatus", DbType.Int32) { Value = elemento.TaskStatus });
            command.Parameters.Add(new SqliteParameter("PctComplete", DbType.Double) { Value = elemento.PctComplete });
            command.Parameters.Add(new SqliteParameter("EstStartDate", DbType.String) { Value = elemento.EstStartDate.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter("EstEndDate", DbType.String) { Value = elemento.EstEndDate.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter("ActStartDate", DbType.String) { Value = elemento.ActStartDate.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter("ActEndDate", DbType.String) { Value = elemento.ActEndDate.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter("IdUser", DbType.String) { Value = elemento.IdUser ?? string.Empty });
            command.Parameters.Add(new SqliteParameter("CreateDay", DbType.String) { Value = elemento.CreateDay.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter("UpdateDay", DbType.String) { Value = elemento.UpdateDay.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            command.Parameters.Add(new SqliteParameter("IdAsset", DbType.Int32) { Value = elemento.IdAsset });
            command.Parameters.Add(new SqliteParameter("IdCatalogo", DbType.Int32) { Value = elemento.IdCatalogo });
            command.Parameters.Add(new SqliteParameter("IdAnomalia", DbType.Int32) { Value = elemento.IdAnomalia });
            command.Parameters.Add(new SqliteParameter("IdRoute", DbType.Int32) { Value = elemento.IdRoute });
            command.Parameters.Add(new SqliteParameter("Tipo", DbType.Int32) { Value = elemento.Tipo });
            command.Parameters.Add(new SqliteParameter("IdTypePercent", DbType.Int32) { Value = elemento.IdTypePercent });
            command.Parameters.Add(new SqliteParameter("IdRegistroGps", DbType.Int32) { Value = elemento.IdRegistroGps });
            command.Parameters.Add(new SqliteParameter("Estatus", DbType.Int32) { Value = elemento.Estatus });
            command.Parameters.Add(new SqliteParameter("IdServer", DbType.Int32) { Value = elemento.IdServer });
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element; SQLite assigns the Id, which is written back on the element.
        /// </summary>
        public bool Insertar(TareaLocal elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23})", "TareaLocal", "IdParent", "IdCliente", "Descripcion", "DescripcionHTML", "Prioridad", "TaskStatus", "PctComplete", "EstStartDate", "EstEndDate", "ActStartDate", "ActEndDate", "IdUser", "CreateDay", "UpdateDay", "IdAsset", "IdCatalogo", "IdAnomalia", "IdRoute", "Tipo", "IdTypePercent", "IdRegistroGps", "Estatus", "IdServer");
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
        public bool Insertar(IList<TareaLocal> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23})", "TareaLocal", "IdParent", "IdCliente", "Descripcion", "DescripcionHTML", "Prioridad", "TaskStatus", "PctComplete", "EstStartDate", "EstEndDate", "ActStartDate", "ActEndDate", "IdUser", "CreateDay", "UpdateDay", "IdAsset", "IdCatalogo", "IdAnomalia", "IdRoute", "Tipo", "IdTypePercent", "IdRegistroGps", "Estatus", "IdServer");
                            foreach (var item in elemento)
                            {
                                SetParametros(command, item, false);
                                command.ExecuteNonQuery();
                                command.CommandText = "SELECT last_insert_rowid()";
                                command.Parameters.Clear();
                                item.Id = Convert.ToInt32(command.ExecuteScalar());
                                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23})", "TareaLocal", "IdParent", "IdCliente", "Descripcion", "DescripcionHTML", "Prioridad", "TaskStatus", "PctComplete", "EstStartDate", "EstEndDate", "ActStartDate", "ActEndDate", "IdUser", "CreateDay", "UpdateDay", "IdAsset", "IdCatalogo", "IdAnomalia", "IdRoute", "Tipo", "IdTypePercent", "IdRegistroGps", "Estatus", "IdServer");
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
        public bool Update(TareaLocal elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12}, {13} = @{13}, {14} = @{14}, {15} = @{15}, {16} = @{16}, {17} = @{17}, {18} = @{18}, {19} = @{19}, {20} = @{20}, {21} = @{21}, {22} = @{22}, {23} = @{23}, {24} = @{24} WHERE {1} = @{1}", "TareaLocal", "Id", "IdParent", "IdCliente", "Descripcion", "DescripcionHTML", "Prioridad", "TaskStatus", "PctComplete", "EstStartDate", "EstEndDate", "ActStartDate", "ActEndDate", "IdUser", "CreateDay", "UpdateDay", "IdAsset", "IdCatalogo", "IdAnomalia", "IdRoute", "Tipo", "IdTypePercent", "IdRegistroGps", "Estatus", "IdServer");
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
        public bool UpdateFromServer(IList<TareaLocal> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23},@{24})", "TareaLocal", "Id", "IdParent", "IdCliente", "Descripcion", "DescripcionHTML", "Prioridad", "TaskStatus", "PctComplete", "EstStartDate", "EstEndDate", "ActStartDate", "ActEndDate", "IdUser", "CreateDay", "UpdateDay", "IdAsset", "IdCatalogo", "IdAnomalia", "IdRoute", "Tipo", "IdTypePercent", "IdRegistroGps", "Estatus", "IdServer");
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
                        command.CommandText = string.Format("DELETE FROM {0}", "TareaLocal");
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

        public bool Borrar(TareaLocal elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", "TareaLocal", "Id");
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

        public bool Borrar(IList<TareaLocal> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<TareaLocal> Leer(SqliteCommand command)
        {
            var listado = new List<TareaLocal>();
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
        private List<TareaLocal> Consultar(string sql, params SqliteParameter[] parametros)
        {
            List<TareaLocal> ret = new List<TareaLocal>();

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

        /// <summary>
        /// Runs one statement with its parameters on a connection of its own; true when it changed
        /// at least one row.
        /// </summary>
        private bool Ejecutar(string sql, params SqliteParameter[] parametros)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        command.Parameters.AddRange(parametros);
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
        /// Runs one scalar query (a COUNT) with its parameters; -1 when it fails.
        /// </summary>
        private long Contar(string sql, params SqliteParameter[] parametros)
        {
            long ret = -1;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        command.Parameters.AddRange(parametros);
                        ret = Convert.ToInt64(command.ExecuteScalar());
                    }
                }
                catch (Exception e)
                {
                    UltimoError = e.Message;
                }
            }
            return ret;
        }

        public IList<TareaLocal> Load()
        {
            List<TareaLocal> ret = new List<TareaLocal>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", "TareaLocal");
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
        public IList<TareaLocal> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<TareaLocal>();

            List<TareaLocal> ret = new List<TareaLocal>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", "TareaLocal", "Id", string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public TareaLocal Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public TareaLocal Load(TareaLocal elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// How many local tasks the server has not taken yet.
        /// </summary>
        public int NumeroTareaPendientes()
        {
            return (int)Contar("SELECT COUNT(*) FROM TareaLocal WHERE IdServer = -1");
        }

        /// <summary>
        /// The local tasks the server has not taken yet, oldest first.
        /// </summary>
        public List<Tarea> TareaPendientes()
        {
            return Consultar("SELECT * FROM TareaLocal WHERE IdServer = -1 ORDER BY Id").Cast<Tarea>().ToList();
        }

        /// <summary>
        /// Keeps the id the server gave the task.
        /// </summary>
        public void UpdateServerId(int id, int idServer)
        {
            Ejecutar("UPDATE TareaLocal SET IdServer = @IdServer WHERE Id = @Id",
                new SqliteParameter("IdServer", DbType.Int32) { Value = idServer },
                new SqliteParameter("Id", DbType.Int32) { Value = id });
        }

        #endregion
    }
}
