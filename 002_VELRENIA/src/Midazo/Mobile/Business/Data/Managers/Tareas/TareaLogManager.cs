/*
 * Keeps a local SQLite table of task log entries (TaskLog) and tracks which entries still have to
 * be sent and which still lack a task id. Every method opens its own connection from the stored
 * connection string, runs one statement or one prepared statement in a loop, and closes the
 * connection again, so calls can come in any order and no connection state is shared. Reads all go
 * through Get, which turns one row into a TareaLog. Writes store EventDate as text in
 * Constantes.Formato_Datetime, which is the format Get parses back. Every database method catches
 * any exception and returns its default: false, -1 or a list holding the rows read so far.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Midazo.Mobile.Business.Clases.Tareas;
using Mono.Data.Sqlite;
using VELRENIA.Clases;

namespace Midazo.Mobile.Business.Data.Managers.Tareas
{
    /// <summary>
    /// Data manager for TareaLog rows; the only instance state is the connection string, so one
    /// instance can serve every caller.
    /// </summary>
    public class TareaLogManager : VELRENIA.Data.Managers.IDataManager<TareaLog>
    {
        /// <summary>
        /// Connection string used to open a fresh SqliteConnection in every method; no connection
        /// is kept open between calls.
        /// </summary>
        string _connectionString = string.Empty;

        public TareaLogManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Builds one TareaLog from the reader's current row, reading columns by name. Integer
        /// columns are turned into text and parsed with int.Parse, so a NULL integer column becomes
        /// an empty string and throws; the calling Load or query method then catches it and returns
        /// only the rows it had already read. The text columns use "as string", so a NULL there
        /// becomes null instead of throwing.
        /// </summary>
        private TareaLog Get(SqliteDataReader reader)
        {
            // EventDate has to match Formato_Datetime exactly under the Cultura_Datetime culture.
            // Every write in this class produces that text with ToString(Formato_Datetime).
            var res = new TareaLog
            {
                Id = int.Parse (reader["Id"].ToString()),
                IdTask = int.Parse(reader["IdTask"].ToString()),
                EventType = int.Parse(reader["EventType"].ToString()),
                EventDate = DateTime.ParseExact(reader["EventDate"].ToString(), VELRENIA.Clases.Constantes.Formato_Datetime, System.Globalization.CultureInfo.CreateSpecificCulture(VELRENIA.Clases.Constantes.Cultura_Datetime)),
                Comments = reader["Comments"] as string,
                IdUser = reader["IdUser"] as string,
                IdFile = reader["IdFile"] as string,
                IdSource = int.Parse(reader["IdSource"].ToString()),
                SourceObject = reader["SourceObject"] as string,
				IdTaskLocal = int.Parse(reader["IdTaskLocal"].ToString()),
				IsSend = int.Parse(reader["IsSend"].ToString()),
                IdRegistroGps = int.Parse(reader["IdRegistroGps"].ToString()),
            };

            return res;
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one entry and returns true only when the INSERT ran without an exception. Any
        /// failure, such as a missing table or an open error, leaves the result false.
        /// </summary>
        public bool Insertar(TareaLog item)
        {
            var res = false;

            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {

                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        SqliteParameter param = null;

                        connection.Open();

                        // Id is not in the column list, so the row's Id comes from the table
                        // itself and the item's own Id is ignored. LastInsert reads the highest Id
                        // afterwards.
                        command.CommandText = string.Format(
                            "INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11})",
                            "TaskLog",
                            "IdTask",
                            "EventType",
                            "EventDate",
                            "Comments",
                            "IdUser",
                            "IdFile",
                            "IdSource",
                            "SourceObject",
                            "IdTaskLocal",
							"IsSend",
                            "IdRegistroGps"
                        );

                        param = new SqliteParameter ("IdTask", DbType.Int32);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("EventType", DbType.Int32);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("EventDate", DbType.String);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("Comments", DbType.String);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("IdUser", DbType.String);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("IdFile", DbType.String);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("IdSource", DbType.Int32);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("SourceObject", DbType.String);

                        command.Parameters.Add(param);
                        param = new SqliteParameter("IdTaskLocal", DbType.Int32);

                        command.Parameters.Add(param);

						param = new SqliteParameter("IsSend", DbType.Int32);

						command.Parameters.Add(param);
                        param = new SqliteParameter("IdRegistroGps", DbType.Int32);

                        command.Parameters.Add(param);

                        // The parameters are declared and the command is prepared before any value
                        // is set. The values are read when ExecuteNonQuery runs, so setting them
                        // after Prepare works.
                        command.Prepare();

						command.Parameters["IdTask"].Value = item.IdTask;
						command.Parameters["EventType"].Value = item.EventType;
						// Stored as text in Formato_Datetime so that Get's ParseExact can read it
						// back.
						command.Parameters["EventDate"].Value = item.EventDate.ToString(VELRENIA.Clases.Constantes.Formato_Datetime);
						command.Parameters["Comments"].Value = item.Comments;
						command.Parameters["IdUser"].Value = item.IdUser;
						command.Parameters["IdFile"].Value = item.IdFile;
						command.Parameters["IdSource"].Value = item.IdSource;
						command.Parameters["SourceObject"].Value = item.SourceObject;
						command.Parameters["IdTaskLocal"].Value = item.IdTaskLocal;
						command.Parameters["IsSend"].Value = item.IsSend;
                        command.Parameters["IdRegistroGps"].Value = item.IdRegistroGps;

						command.ExecuteNonQuery();

                        // Reached only if ExecuteNonQuery did not throw; the number of affected
                        // rows is not checked.
                        res = true;
                    }
                }
                catch (Exception ex)
                {
                }

                connection.Dispose();
                connection.Close();
            }

            return res;
        }

        /// <summary>
        /// Inserts many entries through one prepared command, changing only the parameter values
        /// for each item. This is the same statement as the single-item Insertar, so both must
        /// change together if a column is added.
        /// </summary>
        public bool Insertar (IList<TareaLog> elemento)
        {
            var res = false;

            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {

                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        SqliteParameter param = null;

                        connection.Open();

                        command.CommandText = string.Format(
                            "INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}) VALUES (@{1},@{2},@{3},@{4},@{5},@{6},@{7},@{8},@{9},@{10},@{11})",
                            "TaskLog",
                            "IdTask",
                            "EventType",
                            "EventDate",
                            "Comments",
                            "IdUser",
                            "IdFile",
                            "IdSource",
                            "SourceObject",
                            "IdTaskLocal",
                            "IsSend",
                            "IdRegistroGps"
                        );

                        param = new SqliteParameter("IdTask", DbType.Int32);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("EventType", DbType.Int32);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("EventDate", DbType.String);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("Comments", DbType.String);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("IdUser", DbType.String);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("IdFile", DbType.String);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("IdSource", DbType.Int32);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("SourceObject", DbType.String);

                        command.Parameters.Add(param);
                        param = new SqliteParameter("IdTaskLocal", DbType.Int32);

                        command.Parameters.Add(param);

                        param = new SqliteParameter("IsSend", DbType.Int32);

                        command.Parameters.Add(param);
                        param = new SqliteParameter("IdRegistroGps", DbType.Int32);

                        command.Parameters.Add(param);


                        command.Prepare();


                        // There is no transaction. If item 3 of 5 fails, items 1 and 2 stay in the
                        // table, the remaining items are skipped, and the method returns false.
                        foreach (var item in elemento)
                        {

                            command.Parameters["IdTask"].Value = item.IdTask;
                            command.Parameters["EventType"].Value = item.EventType;
                            command.Parameters["EventDate"].Value = item.EventDate.ToString(VELRENIA.Clases.Constantes.Formato_Datetime);
                            command.Parameters["Comments"].Value = item.Comments;
                            command.Parameters["IdUser"].Value = item.IdUser;
                            command.Parameters["IdFile"].Value = item.IdFile;
                            command.Parameters["IdSource"].Value = item.IdSource;
                            command.Parameters["SourceObject"].Value = item.SourceObject;
                            command.Parameters["IdTaskLocal"].Value = item.IdTaskLocal;
                            command.Parameters["IsSend"].Value = item.IsSend;
                            command.Parameters["IdRegistroGps"].Value = item.IdRegistroGps;

                            command.ExecuteNonQuery();

                        }

                        // An empty list runs no INSERT and still returns true.
                        res = true;
                    }
                }
                catch (Exception ex)
                {
                }

                connection.Dispose();
                connection.Close();
            }

            return res;
        }

        /// <summary>
        /// Marks the entry with this Id as sent by setting IsSend to 1. TareasLogPendientes,
        /// HayPendientes and NumeroTareaLogPendientes no longer see it after that.
        /// </summary>
        public bool UpdateSendId (int id)
        {
            var res = false;

            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {

                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        SqliteParameter param = null;

                        connection.Open();

                        command.CommandText = string.Format(
                            "UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}",
                            "TaskLog",
                            "IsSend",
                            "Id"
                        );

                        param = new SqliteParameter("IsSend", DbType.Int32);

                        command.Parameters.Add(param);
                        param = new SqliteParameter("Id", DbType.Int32);

                        command.Parameters.Add(param);

                        command.Parameters["IsSend"].Value = 1; 
                        command.Parameters["Id"].Value = id; 

                        var value = command.ExecuteNonQuery();
                        // True only when exactly one row changed. An Id that does not exist
                        // changes 0 rows and gives false.
                        res = value == 1 ? true : false;
                    }
                }
                catch (Exception ex)
                {
                }

                connection.Dispose();
                connection.Close();
            }

            return res;
        }

        /// <summary>
        /// Writes serverId into the IdTask column of the entry whose local Id is id. An entry
        /// updated this way stops showing up in TareasLogIdTaskPendientes, which looks for IdTask =
        /// -1.
        /// </summary>
        public bool UpdateIdTask (int id, int serverId)
        {
            var res = false;

            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {
                
            try
            {
                using (var command = connection.CreateCommand())
                {
                    SqliteParameter param = null;

                    connection.Open();

                    command.CommandText = string.Format(
                        "UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}",
                        "TaskLog",
                        "IdTask",
                        "Id"
                    );

                    param = new SqliteParameter("IdTask", DbType.Int32);

                    command.Parameters.Add(param);
                    param = new SqliteParameter("Id", DbType.Int32);

                    command.Parameters.Add(param);

                    command.Parameters["IdTask"].Value = serverId; 
                    command.Parameters["Id"].Value = id; 

                    // Returns true only for exactly one affected row, the same rule as
                    // UpdateSendId.
                    var value = command.ExecuteNonQuery();
                    res = value == 1 ? true : false;
                }
            }
            catch (Exception ex)
            {
            }

                connection.Dispose();
                connection.Close();
            }

            return res;
        }

        /// <summary>
        /// Returns every row of TaskLog in the order SQLite yields them. On any error the list
        /// holds the rows read before the failure, and it may be empty.
        /// </summary>
        public IList<TareaLog> Load()
        {
            var res = new List<TareaLog>();

            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {

                try
                {
                    using (var command = connection.CreateCommand())
                    {

                        connection.Open();

                        command.CommandText = string.Format("SELECT * FROM {0}", 
                                                            "TaskLog");

                        var reader = command.ExecuteReader();

                        // If Get throws partway through, the exception leaves this loop, and the
                        // close calls below it are skipped. The connection's using block still
                        // disposes the connection.
                        while (reader.Read())
                        {
                            var item = Get(reader);
                            res.Add(item);
                        }

                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                }

                connection.Dispose();
                connection.Close();
            }

            return res;

        }

        /// <summary>
        /// Returns the rows whose Id is in ids. Ids with no matching row are simply absent, so the
        /// result can be shorter than the input.
        /// </summary>
        public IList<TareaLog> Load(IList<int> ids)
        {
            var res = new List<TareaLog>();

            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {

                try
                {
                    // An empty list returns at once without opening a connection, which also
                    // avoids building an empty IN () clause. A null list throws here, and the
                    // catch turns that into an empty result.
                    if (ids.Count == 0)
                    {
                        return res;
                    }

                    using (var command = connection.CreateCommand())
                    {

                        connection.Open();

                        // The IN list is the text returned by Utils.GetString and is placed
                        // straight into the SQL, not bound as a parameter.
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE Id IN ({1})",
                                                            "TaskLog",
                                                            Utils.GetString(ids));

                        var reader = command.ExecuteReader();

                        while (reader.Read())
                        {
                            var item = Get(reader);
                            res.Add(item);
                        }

                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                }

                connection.Dispose();
                connection.Close();
            }

            return res;
        }

        /// <summary>
        /// Takes only the Id of each element and delegates to the id-list overload. Each TareaLog
        /// in the result is a new object read from the table.
        /// </summary>
        public IList<TareaLog> Load(IList<TareaLog> ids)
        {
            return Load(ids.Select(z => z.Id).ToList());
        }

        /// <summary>
        /// Wraps the id in a TareaLog holding only an Id. When no row matches, that placeholder is
        /// what comes back, so the caller gets an object instead of null.
        /// </summary>
        public TareaLog Load(int id)
        {
            return Load(new TareaLog { Id = id });
        }

        /// <summary>
        /// Loads one entry through the list path. If no row has this Id, or the query fails, the
        /// same instance that was passed in is returned unchanged.
        /// </summary>
        public TareaLog Load(TareaLog elemento)
        {
            var elemento2 = new List<TareaLog>();
            elemento2.Add(elemento);

            return Load(elemento2).FirstOrDefault() ?? elemento;
        }

        /// <summary>
        /// Rewrites every column of the entry with this Id. It returns true only when exactly one
        /// row changed.
        /// </summary>
        public bool Update(TareaLog elemento)
        {
            var res = false;

            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();

                        command.CommandText = string.Format(
                            "UPDATE {0} SET {1} = @{1}, {2} = @{2}, {3} = @{3}, {4} = @{4}, {5} = @{5}, {6} = @{6}, {7} = @{7}, {8} = @{8}, {9} = @{9}, {10} = @{10}, {11} = @{11} WHERE {12} = @{12}",
                            "TaskLog",
                            "IdTask",
                            "EventType",
                            "EventDate",
                            "Comments",
                            "IdUser",
                            "IdFile",
                            "IdSource",
                            "SourceObject",
                            "IdTaskLocal",
                            "IsSend",
                            "IdRegistroGps",
                            "Id"
                        );

                        command.Parameters.Add(new SqliteParameter("IdTask", DbType.Int32) { Value = elemento.IdTask });
                        command.Parameters.Add(new SqliteParameter("EventType", DbType.Int32) { Value = elemento.EventType });
                        // Same text format as Insertar, so Get can read it back.
                        command.Parameters.Add(new SqliteParameter("EventDate", DbType.String) { Value = elemento.EventDate.ToString(VELRENIA.Clases.Constantes.Formato_Datetime) });
                        command.Parameters.Add(new SqliteParameter("Comments", DbType.String) { Value = elemento.Comments });
                        command.Parameters.Add(new SqliteParameter("IdUser", DbType.String) { Value = elemento.IdUser });
                        command.Parameters.Add(new SqliteParameter("IdFile", DbType.String) { Value = elemento.IdFile });
                        command.Parameters.Add(new SqliteParameter("IdSource", DbType.Int32) { Value = elemento.IdSource });
                        command.Parameters.Add(new SqliteParameter("SourceObject", DbType.String) { Value = elemento.SourceObject });
                        command.Parameters.Add(new SqliteParameter("IdTaskLocal", DbType.Int32) { Value = elemento.IdTaskLocal });
                        command.Parameters.Add(new SqliteParameter("IsSend", DbType.Int32) { Value = elemento.IsSend });
                        command.Parameters.Add(new SqliteParameter("IdRegistroGps", DbType.Int32) { Value = elemento.IdRegistroGps });
                        // Id is bound last and feeds only the WHERE clause. Every other column is
                        // overwritten, including IsSend, so an entry already marked as sent
                        // becomes pending again if elemento.IsSend is 0.
                        command.Parameters.Add(new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });

                        res = command.ExecuteNonQuery() == 1;
                    }
                }
                catch (Exception ex)
                {
                }
            }

            return res;
        }

        /// <summary>
        /// Replaces the whole table with the given list. The delete is not undone if the insert
        /// fails, so a failure can leave the table empty.
        /// </summary>
        public bool UpdateFromServer(IList<TareaLog> elemento)
        {
            var res = false;
            try
            {
                // Borrar's result is not checked. If the delete fails, Insertar still runs, and
                // the new rows are added next to the old ones.
                Borrar();
                res = Insertar(elemento);
            }
            catch (Exception ex)
            {
            }
            return res;
        }

        /// <summary>
        /// Deletes every entry; true when the statement ran.
        /// </summary>
        public bool Borrar()
        {
            var res = false;

            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        // Removes every row. IsSend is not looked at, so entries still pending are
                        // deleted too.
                        command.CommandText = string.Format("DELETE FROM {0}", "TaskLog");
                        command.ExecuteNonQuery();
                        res = true;
                    }
                }
                catch (Exception ex)
                {
                }
            }

            return res;
        }

        /// <summary>
        /// Deletes the entry with the element's Id; true when a row was deleted.
        /// </summary>
        public bool Borrar(TareaLog elemento)
        {
            return Borrar(new List<TareaLog> { elemento });
        }

        /// <summary>
        /// Deletes the entries with the elements' ids with one prepared command; true when every
        /// statement ran and at least one row was deleted.
        /// </summary>
        public bool Borrar(IList<TareaLog> elemento)
        {
            var res = false;

            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        // One prepared DELETE is reused for every item, and only the Id value
                        // changes between executions.
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @{1}", "TaskLog", "Id");
                        command.Parameters.Add(new SqliteParameter("Id", DbType.Int32));
                        command.Prepare();

                        int borrados = 0;
                        foreach (TareaLog item in elemento)
                        {
                            command.Parameters["Id"].Value = item.Id;
                            borrados += command.ExecuteNonQuery();
                        }
                        // borrados sums the rows affected by each delete. For example, ids {4, 9}
                        // where only 4 exists gives 1 + 0 = 1, which is true. An empty list gives
                        // 0, which is false.
                        res = borrados > 0;
                    }
                }
                catch (Exception ex)
                {
                }
            }

            return res;
        }

        #endregion
        #region metodos propios

        /// <summary>
        /// Returns the highest Id in TaskLog, or -1. It is usually read right after Insertar to
        /// find the Id the table gave the new row.
        /// </summary>
        public int LastInsert()
        {
            var res = -1;

            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {

                try
                {
                    using (var command = connection.CreateCommand())
                    {

                        connection.Open();

                        command.CommandText = string.Format("SELECT MAX({1}) FROM {0}", 
                                                            "TaskLog",
                                                            "Id");

                        var value = command.ExecuteScalar();
                        // MAX over an empty table returns DBNull rather than null, so "?? -1" does
                        // not apply. Its text is empty, int.Parse throws, and the catch leaves res
                        // at -1. With Ids 1, 2 and 7 present the result is 7.
                        res = int.Parse((value ?? -1).ToString());

                        connection.Dispose();
                        connection.Close();
                    }
                }
                catch (Exception ex)
                {
                }

                connection.Dispose();
                connection.Close();
            }

            return res;
        }

		/// <summary>
		/// Comprobamos si hay registros del task log pendiente de enviar al servidor
		/// </summary>
		public bool HayPendientes ()
		{
			// Reads every pending row (IsSend = 0) in full through Get only to test whether the
			// list is non-empty. The result agrees with NumeroTareaLogPendientes() > 0.
			List<TareaLog> res = new List<TareaLog> ();

			using (SqliteConnection connection = new SqliteConnection(_connectionString))
			{

				try
				{
					using (var command = connection.CreateCommand())
					{
						SqliteParameter param = null;

						connection.Open();

						command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} = @{1}",
							"TaskLog",
							"IsSend");

						param = new SqliteParameter("IsSend", DbType.Int32);

						command.Parameters.Add(param);
                        
						// 0 means not yet sent. UpdateSendId sets the value to 1, and the Insert
						// methods store whatever IsSend the item carries.
						command.Parameters["IsSend"].Value = 0;

						var reader = command.ExecuteReader();

						while (reader.Read())
						{
							var item = Get(reader);
							res.Add(item);
						}

						reader.Dispose();
						reader.Close();
					}
				}
				catch (Exception ex)
				{
				}

				connection.Dispose();
				connection.Close();
			}

            // If the query fails, res is still empty and the method reports that nothing is
            // pending.
            if (res.Count > 0)
            {
                return true;
            }

            return false;
		}

        /// <summary>
        /// Counts the entries with IsSend = 0 by reading and parsing each one. A failure partway
        /// through returns only the count reached so far, and 0 if the query could not run.
        /// </summary>
        public int NumeroTareaLogPendientes ()
        {
            var res = new List<TareaLog>();

            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {

                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        SqliteParameter param = null;

                        connection.Open();

                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} = @{1}",
                                                            "TaskLog",
                                                            "IsSend");

                        param = new SqliteParameter("IsSend", DbType.Int32);

                        command.Parameters.Add(param);

                        command.Parameters["IsSend"].Value = 0;

                        var reader = command.ExecuteReader();

                        while (reader.Read())
                        {
                            var item = Get(reader);
                            res.Add(item);
                        }

                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                }

                connection.Dispose();
                connection.Close();
            }

            return res.Count;
        }

        /// <summary>
        /// Método que obtiene los registros del task log pendientes de enviar al servidor
        /// </summary>
        /// <returns>Devuelve lista de registros</returns>
        public List<TareaLog> TareasLogPendientes ()
        {
            // Same query as HayPendientes. The caller gets the entries themselves, which can be
            // sent and then marked one by one with UpdateSendId.
            var res = new List<TareaLog>();

            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {
                
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        SqliteParameter param = null;

                        connection.Open();

                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} = @{1}",
                                                                   "TaskLog",
                                                                   "IsSend");

                        param = new SqliteParameter("IsSend", DbType.Int32);

                        command.Parameters.Add(param);

                        command.Parameters["IsSend"].Value = 0;

                        var reader = command.ExecuteReader();

                        while (reader.Read())
                        {
                            var item = Get(reader);
                            res.Add(item);
                        }

                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                }

                connection.Dispose();
                connection.Close();
            }

            return res;
        }

        /// <summary>
        /// Returns the entries whose IdTask is -1. These are the ones UpdateIdTask can later give a
        /// serverId.
        /// </summary>
        public List<TareaLog> TareasLogIdTaskPendientes ()
        {
            var res = new List<TareaLog>();

            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {

                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        SqliteParameter param = null;

                        connection.Open();

                        command.CommandText = string.Format("SELECT * FROM {0} WHERE {1} = @{1}",
                                                                   "TaskLog",
                                                                   "IdTask");

                        param = new SqliteParameter("IdTask", DbType.Int32);

                        command.Parameters.Add(param);

                        // Only rows with IdTask exactly -1 match; 0 or any other value does not.
                        command.Parameters["IdTask"].Value = -1;

                        var reader = command.ExecuteReader();

                        while (reader.Read())
                        {
                            var item = Get(reader);
                            res.Add(item);
                        }

                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                }

                connection.Dispose();
                connection.Close();
            }

            return res;
        }

        #endregion
    }
}
