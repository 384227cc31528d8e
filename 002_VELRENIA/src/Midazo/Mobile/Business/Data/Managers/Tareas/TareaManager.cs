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
    /// Data access for the Tarea table: the tasks the server assigns (Id is the server’s).
    /// Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class TareaManager : VELRENIA.Data.Managers.IDataManager<Tarea>
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public TareaManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Maps one row of Tarea to a Tarea.
        /// </summary>
        private Tarea Get(SqliteDataReader reader)
        {
            var elemento = new Tarea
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
                Estatus = Convert.ToInt32(reader["Estatus"])
            };
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, Tarea elemento, bool conId)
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
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(Tarea elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23})", "Tarea", "Id", "IdParent", "IdCliente", "Descripcion", "DescripcionHTML", "Prioridad", "TaskStatus", "PctComplete", "EstStartDate", "EstEndDate", "ActStartDate", "ActEndDate", "IdUser", "CreateDay", "UpdateDay", "IdAsset", "IdCatalogo", "IdAnomalia", "IdRoute", "Tipo", "IdTypePercent", "IdRegistroGps", "Estatus");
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
        public bool Insertar(IList<Tarea> elemento)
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
                            command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23})", "Tarea", "Id", "IdParent", "IdCliente", "Descripcion", "DescripcionHTML", "Prioridad", "TaskStatus", "PctComplete", "EstStartDate", "EstEndDate", "ActStartDate", "ActEndDate", "IdUser", "CreateDay", "UpdateDay", "IdAsset", "IdCatalogo", "IdAnomalia", "IdRoute", "Tipo", "IdTypePercent", "IdRegistroGps", "Estatus");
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
        public bool Update(Tarea elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("UPDATE {0} SET {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11}, {12} = @{12}, {13} = @{13}, {14} = @{14}, {15} = @{15}, {16} = @{16}, {17} = @{17}, {18} = @{18}, {19} = @{19}, {20} = @{20}, {21} = @{21}, {22} = @{22}, {23} = @{23} WHERE {1} = @{1}", "Tarea", "Id", "IdParent", "IdCliente", "Descripcion", "DescripcionHTML", "Prioridad", "TaskStatus", "PctComplete", "EstStartDate", "EstEndDate", "ActStartDate", "ActEndDate", "IdUser", "CreateDay", "UpdateDay", "IdAsset", "IdCatalogo", "IdAnomalia", "IdRoute", "Tipo", "IdTypePercent", "IdRegistroGps", "Estatus");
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
        public bool UpdateFromServer(IList<Tarea> elemento)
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
                            command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18},@{19},@{20},@{21},@{22},@{23})", "Tarea", "Id", "IdParent", "IdCliente", "Descripcion", "DescripcionHTML", "Prioridad", "TaskStatus", "PctComplete", "EstStartDate", "EstEndDate", "ActStartDate", "ActEndDate", "IdUser", "CreateDay", "UpdateDay", "IdAsset", "IdCatalogo", "IdAnomalia", "IdRoute", "Tipo", "IdTypePercent", "IdRegistroGps", "Estatus");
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
                        command.CommandText = string.Format("DELETE FROM {0}", "Tarea");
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

        public bool Borrar(Tarea elemento)
        {
            bool ret = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", "Tarea", "Id");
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

        public bool Borrar(IList<Tarea> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Runs a SELECT already set on the command and maps every row.
        /// </summary>
        private List<Tarea> Leer(SqliteCommand command)
        {
            var listado = new List<Tarea>();
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    listado.Add(Get(reader));
            }
            return listado;
        }

        public IList<Tarea> Load()
        {
            List<Tarea> ret = new List<Tarea>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0}", "Tarea");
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
        public IList<Tarea> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<Tarea>();

            List<Tarea> ret = new List<Tarea>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", "Tarea", "Id", string.Join(",", ids.Select((id, i) => "@id" + i)));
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
        public Tarea Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public Tarea Load(Tarea elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion
    }
}
