/*
 * Keeps the FireBaseToken rows of a local SQLite database in step with FirebaseToken objects: it
 * counts, reads, inserts, updates and deletes them, and checks whether the table or any row
 * exists. Each operation opens its own connection from the stored connection string, so that
 * string is the only state shared between calls. All reads go through GetFirebaseToken, which maps
 * the current reader row onto a new object. Most methods catch every exception, log it to the
 * console and report failure through a false, -1 or partial-list result instead of throwing.
 * UpdateFromServer calls Borrar and then the list Insertar to replace the table's whole contents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Midazo.Mobile.Business.Clases.Firebase;
using VELRENIA.Data.Managers;
using Mono.Data.Sqlite;

namespace Midazo.Mobile.Business.Data.Managers.Firebase
{
    /// <summary>
    /// Callers learn of failures only through return values. Exception details go to the console,
    /// except in CuentaRegistros, which logs nothing, and in Load(FirebaseToken), where a null
    /// argument throws before any try block is reached.
    /// </summary>
    public class FirebaseTokenManager : IDataManager<FirebaseToken>
    {
        /// <summary>
        /// This name is formatted straight into every SQL text, so renaming the table means
        /// changing only this constant. ExisteTabla matches on it as a substring.
        /// </summary>
        private const string TABLE_NAME = "FireBaseToken";

        /// <summary>
        /// Set once by the constructor and read by every method to open a fresh connection.
        /// </summary>
        private string _connectionString = string.Empty;

        public FirebaseTokenManager(string connectionString)
        {
            // Only stores the string; nothing is opened yet, so a bad connection string first
            // shows up as a logged failure on the first call.
            _connectionString = connectionString;
        }

        /// <summary>
        /// Maps the reader's current row onto a new token; the caller must already have advanced
        /// the reader with Read. Id and Estatus go through ToString and int.Parse, so a stored 3
        /// gives 3, while a NULL there becomes an empty string and throws FormatException. The
        /// three text columns are cast directly, so a NULL in any of them throws
        /// InvalidCastException. In the Load methods that exception is caught and the rows read
        /// before it are returned.
        /// </summary>
        public FirebaseToken GetFirebaseToken(SqliteDataReader reader)
        {
            var app = new FirebaseToken();
            app.Id = int.Parse(reader["Id"].ToString());
            app.FireToken = (string)reader["FireToken"];
            app.FireRegID = (string)reader["FireRegID"];
            app.Fecha = (string)reader["Fecha"];
            app.Estatus = int.Parse(reader["Estatus"].ToString());

            return app;
        }

        /// <summary>
        /// Deletes every row. True only says the statement ran, so it is also true on an already
        /// empty table. It is false when opening or running fails, for example if the table does
        /// not exist.
        /// </summary>
        public bool Borrar()
        {
            var resultado = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = string.Format("DELETE FROM {0}", TABLE_NAME);


                        var n = command.ExecuteNonQuery();

                        resultado = true;
                    }
                }
                catch (Exception ex)
                {

                    Console.WriteLine(ex);
                }
            }
            return resultado;
        }

        /// <summary>
        /// Writes each element as a new row with one prepared command whose four parameters are
        /// created once and only get new values per element. Id is not in the column list, so the
        /// elements' Id values are ignored. There is no transaction: if the third of five inserts
        /// fails, the first two rows stay, the rest are skipped and the method returns false. An
        /// empty list inserts nothing and returns true; a null list throws inside the try and
        /// returns false.
        /// </summary>
        public bool Insertar(IList<FirebaseToken> elemento)
        {
            var resultado = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        SqliteParameter parameter = null;
                        connection.Open();
                        command.CommandText =
                            string.Format(@"INSERT INTO {0} ({1},{2},{3},{4}) VALUES (@{1},@{2},@{3},@{4})", TABLE_NAME,
                                    "FireToken","FireRegID","Fecha","Estatus");
                        parameter = new SqliteParameter("FireToken", DbType.String);
                        command.Parameters.Add(parameter);
                        parameter = new SqliteParameter("FireRegID", DbType.String);
                        command.Parameters.Add(parameter);
                        parameter = new SqliteParameter("Fecha", DbType.String);
                        command.Parameters.Add(parameter);
                        parameter = new SqliteParameter("Estatus", DbType.Int32);
                        command.Parameters.Add(parameter);
                       
                        command.Prepare();

                        foreach (FirebaseToken app in elemento)
                        {

                            command.Parameters["FireToken"].Value = app.FireToken;
                            command.Parameters["FireRegID"].Value = app.FireRegID;
                            command.Parameters["Fecha"].Value = app.Fecha;
                            command.Parameters["Estatus"].Value = app.Estatus;
                          
                            command.ExecuteNonQuery();
                        }
                        resultado = true;
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is logged, without a stack trace, and resultado stays
                    // false.
                    Console.WriteLine(string.Format("{0} Insertar FirebaseToken  {1}", DateTime.Now, ex.Message));
                }
                connection.Dispose();
                connection.Close();
            }
            return resultado;
        }

        /// <summary>
        /// Returns the row count, or -1 when anything fails, such as a missing table. The exception
        /// is swallowed without any logging.
        /// </summary>
        public int CuentaRegistros()
        {
            var resultado = -1;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText =
                            string.Format(@"SELECT COUNT(*) FROM {0}", TABLE_NAME);


                        var result = command.ExecuteScalar();

                        // ExecuteScalar gives null when there is no result row, and the ?? keeps
                        // the -1 failure value in that case. COUNT(*) itself always yields one
                        // row.
                        resultado = Convert.ToInt32(result ?? -1);
                    }
                }
                catch (Exception)
                {
                }
                connection.Dispose();
                connection.Close();
            }
            return resultado;
        }

        /// <summary>
        /// Returns all rows in the order SQLite yields them. After an error, such as a missing
        /// table or a row GetFirebaseToken cannot map, the list holds only the rows read before it.
        /// An empty result can therefore mean either no rows or an early failure.
        /// </summary>
        public IList<FirebaseToken> Load()
        {
            var resultado = new List<FirebaseToken>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText =
                            string.Format(@"SELECT * FROM {0}", TABLE_NAME);



                        var reader = command.ExecuteReader();
                        while (reader.Read())
                        {

                            FirebaseToken app = GetFirebaseToken(reader);
                            resultado.Add(app);
                        }


                        //finalizar la lectura
                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {

                    Console.WriteLine(string.Format("{0} Load FirebaseToken {1}", DateTime.Now, ex.Message));
                }

                connection.Dispose();
                connection.Close();
            }

            return resultado;
        }

        /// <summary>
        /// Same as Load, but only rows whose Estatus is 0. The 0 is written into the SQL text
        /// rather than passed as a parameter. UpdateEstatus is the method here that changes a row's
        /// Estatus on its own.
        /// </summary>
        public IList<FirebaseToken> LoadPendientes()
        {
            var resultado = new List<FirebaseToken>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = string.Format(@"SELECT * FROM {0} WHERE {1} = {2}", TABLE_NAME, "Estatus", 0);


                        var reader = command.ExecuteReader();
                        while (reader.Read())
                        {

                            FirebaseToken app = GetFirebaseToken(reader);
                            resultado.Add(app);
                        }


                        //finalizar la lectura
                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {

                    Console.WriteLine(string.Format("{0} Load FirebaseToken {1}", DateTime.Now, ex.Message));
                }

                connection.Dispose();
                connection.Close();
            }

            return resultado;
        }
        /// <summary>
        /// Overwrites the four data columns of each row whose Id matches an element, reusing one
        /// prepared command for every element. An element whose Id has no row changes nothing and
        /// still counts as success, so true means every statement ran, not that every row existed.
        /// As with the list Insertar, earlier updates stay if a later one fails.
        /// </summary>
        public bool Update(IList<FirebaseToken> elemento)
        {
            var resultado = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        SqliteParameter parameter = null;
                        connection.Open();
                        command.CommandText =
                            string.Format(@"UPDATE  {0} SET {2}=@{2},{3}=@{3},{4}=@{4},{5}=@{5} WHERE {1}=@{1}", TABLE_NAME,
                                    "Id", "FireToken","FireRegID", "Fecha", "Estatus");
                        parameter = new SqliteParameter("Id", DbType.Int32);
                        command.Parameters.Add(parameter);
                        parameter = new SqliteParameter("FireToken", DbType.String);
                        command.Parameters.Add(parameter);
                        parameter = new SqliteParameter("FireRegID", DbType.String);
                        command.Parameters.Add(parameter);
                        parameter = new SqliteParameter("Fecha", DbType.String);
                        command.Parameters.Add(parameter);
                        parameter = new SqliteParameter("Estatus", DbType.Int32);
                        command.Parameters.Add(parameter);
                       
                        command.Prepare();

                        foreach (FirebaseToken app in elemento)
                        {

                            command.Parameters["Id"].Value = app.Id;
                            command.Parameters["FireToken"].Value = app.FireToken;
                            command.Parameters["FireRegID"].Value = app.FireRegID;
                            command.Parameters["Fecha"].Value = app.Fecha;
                            command.Parameters["Estatus"].Value = app.Estatus;
                           
                            command.ExecuteNonQuery();
                        }
                        resultado = true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(string.Format("{0} Update FirebaseToken {1}", DateTime.Now, ex.Message));
                }
                connection.Dispose();
                connection.Close();
            }
            return resultado;
        }

        /// <summary>
        /// Sets Estatus for one Id. Both ints are formatted into the SQL text, so idToken 5 and
        /// estatus 1 give UPDATE FireBaseToken SET Estatus=1 WHERE Id=5. Returns true when the
        /// statement ran, even if no row had that Id.
        /// </summary>
        public bool UpdateEstatus(int idToken, int estatus)
        {
            var resultado = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {

                        connection.Open();
                        command.CommandText =
                            string.Format(@"UPDATE {0} SET {1}={2} WHERE {3}={4}", TABLE_NAME, 
                            "Estatus",estatus, "Id", idToken);
                       
                        command.Prepare();


                        var n = command.ExecuteNonQuery();

                        resultado = true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(string.Format("{0} Update FirebaseTokenEstatus {1}", DateTime.Now, ex.Message));
                }
                connection.Dispose();
                connection.Close();
            }
            return resultado;
        }

        /// <summary>
        /// Replaces the table's contents by deleting all rows and then inserting the given list.
        /// The &amp;= operator on bool does not short-circuit, so Insertar runs even after Borrar
        /// returns false, and the result is true only if both are true. Example: Borrar true and
        /// Insertar false give false, and the table may then be empty or hold only the rows
        /// inserted before the failure.
        /// </summary>
        public bool UpdateFromServer(IList<FirebaseToken> elemento)
        {
            var resultado = true;
            resultado &= Borrar();
            resultado &= Insertar(elemento);

            return resultado;
        }

        /// <summary>
        /// Single-row form of the list Insertar. The element's Id is likewise ignored, and a null
        /// element ends in the catch with false.
        /// </summary>
        public bool Insertar(FirebaseToken elemento)
        {
            var resultado = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {


                        SqliteParameter parameter = null;
                        connection.Open();
                        command.CommandText =
                            string.Format(@"INSERT INTO {0} ({1},{2},{3},{4}) VALUES (@{1},@{2},@{3},@{4})", TABLE_NAME,
                                    "FireToken", "FireRegID", "Fecha", "Estatus");
                        parameter = new SqliteParameter("FireToken", DbType.String);
                        command.Parameters.Add(parameter);
                        parameter = new SqliteParameter("FireRegID", DbType.String);
                        command.Parameters.Add(parameter);
                        parameter = new SqliteParameter("Fecha", DbType.String);
                        command.Parameters.Add(parameter);
                        parameter = new SqliteParameter("Estatus", DbType.Int32);
                        command.Parameters.Add(parameter);
                      
                        command.Prepare();


                        command.Parameters["FireToken"].Value = elemento.FireToken;
                        command.Parameters["FireRegID"].Value = elemento.FireRegID;
                        command.Parameters["Fecha"].Value = elemento.Fecha;
                        command.Parameters["Estatus"].Value = elemento.Estatus;
                       
                        command.ExecuteNonQuery();

                        resultado = true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(string.Format("{0} Insertar FirebaseToken  {1}", DateTime.Now, ex.Message));
                }
                connection.Dispose();
                connection.Close();
            }
            return resultado;
        }

        /// <summary>
        /// True when sqlite_master has any entry whose name contains FireBaseToken. LIKE with
        /// wildcards on both sides matches substrings, and SQLite's LIKE ignores ASCII case by
        /// default. An index, or another table whose name merely contains this one, therefore also
        /// counts.
        /// </summary>
        public bool ExisteTabla()
        {
            var resultado = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = string.Format(@"SELECT * FROM sqlite_master WHERE name LIKE '%{0}%'",
                                TABLE_NAME);

                        var reader = command.ExecuteReader();

                        // Only whether a first row exists matters; its contents are not read.
                        if (reader.Read())
                        {
                            resultado = true;
                        }
                        else
                        {
                            resultado = false;
                        }
                    }
                }
                catch (Exception vEx)
                {
                    Console.WriteLine(string.Format("{0} Error al leer existe {1}", DateTime.Now, vEx.Message));
                }
                connection.Dispose();
                connection.Close();
            }

            return resultado;
        }

        /// <summary>
        /// Single-element form of the list Update. It is true when the statement ran, whether or
        /// not a row had the element's Id.
        /// </summary>
        public bool Update(FirebaseToken elemento)
        {
            var resultado = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        SqliteParameter parameter = null;
                        connection.Open();
                        command.CommandText =
                            string.Format(@"UPDATE  {0} SET {2}=@{2},{3}=@{3},{4}=@{4},{5}=@{5} WHERE {1}=@{1}", TABLE_NAME,
                                    "Id", "FireToken", "FireRegID", "Fecha", "Estatus");
                        parameter = new SqliteParameter("Id", DbType.Int32);
                        command.Parameters.Add(parameter);
                        parameter = new SqliteParameter("FireToken", DbType.String);
                        command.Parameters.Add(parameter);
                        parameter = new SqliteParameter("FireRegID", DbType.String);
                        command.Parameters.Add(parameter);
                        parameter = new SqliteParameter("Fecha", DbType.String);
                        command.Parameters.Add(parameter);
                        parameter = new SqliteParameter("Estatus", DbType.Int32);
                        command.Parameters.Add(parameter);

                        command.Prepare();

                        command.Parameters["Id"].Value = elemento.Id;
                        command.Parameters["FireToken"].Value = elemento.FireToken;
                        command.Parameters["FireRegID"].Value = elemento.FireRegID;
                        command.Parameters["Fecha"].Value = elemento.Fecha;
                        command.Parameters["Estatus"].Value = elemento.Estatus;

                        command.ExecuteNonQuery();

                        resultado = true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(string.Format("{0} Update FirebaseTokenEstatus {1}", DateTime.Now, ex.Message));
                }
            }
            return resultado;
        }

        /// <summary>
        /// Reads every row into a list only to test whether the list is non-empty. A failure before
        /// the first row gives false, but a failure after some rows were read still gives true.
        /// </summary>
        public bool ExisteToken()
        {
            var resultado = new List<FirebaseToken>();

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText =
                            string.Format(@"SELECT * FROM {0}", TABLE_NAME);

                        var reader = command.ExecuteReader();
                        while (reader.Read())
                        {

                            FirebaseToken app = GetFirebaseToken(reader);
                            resultado.Add(app);
                        }

                        //finalizar la lectura
                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception vEx)
                {
                    Console.WriteLine(string.Format("{0} Error al leer existe {1}", DateTime.Now, vEx.Message));
                }

                connection.Dispose();
                connection.Close();
            }
            if (resultado.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Deletes the row with the token's Id. Returns true when the statement ran, even if no
        /// row had that Id.
        /// </summary>
        public bool Borrar(FirebaseToken elemento)
        {
            var resultado = false;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        command.CommandText = string.Format("DELETE FROM {0} WHERE {1}=@{1}", TABLE_NAME, "Id");
                        // The Id is bound as a parameter and no other column of the element is
                        // used, so only Id needs to be set.
                        command.Parameters.Add(new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });
                        command.ExecuteNonQuery();

                        resultado = true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(string.Format("{0} Borrar FirebaseToken {1}", DateTime.Now, ex.Message));
                }
            }
            return resultado;
        }

        /// <summary>
        /// Deletes each token by Id; true only when every delete ran.
        /// </summary>
        public bool Borrar(IList<FirebaseToken> elemento)
        {
            // Starting at true makes an empty list succeed. &= keeps deleting after a failed
            // delete, each on its own connection, and the result turns false if any of them
            // failed.
            var resultado = true;
            foreach (FirebaseToken token in elemento)
                resultado &= Borrar(token);
            return resultado;
        }

        /// <summary>
        /// Loads the tokens whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<FirebaseToken> Load(IList<int> ids)
        {
            var resultado = new List<FirebaseToken>();
            // A null or empty list returns at once, without opening a connection.
            if (ids == null || ids.Count == 0)
                return resultado;

            using (var connection = new SqliteConnection(_connectionString))
            {
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        connection.Open();
                        var nombres = new List<string>();
                        // Adds one parameter per Id. For ids [4, 9] the text becomes WHERE Id IN
                        // (@Id0,@Id1), with @Id0=4 and @Id1=9. Duplicate Ids still yield the row
                        // once, and rows come in SQLite's order, not the order of ids.
                        for (int i = 0; i < ids.Count; i++)
                        {
                            nombres.Add("@Id" + i);
                            command.Parameters.Add(new SqliteParameter("Id" + i, DbType.Int32) { Value = ids[i] });
                        }
                        command.CommandText = string.Format("SELECT * FROM {0} WHERE Id IN ({1})", TABLE_NAME, string.Join(",", nombres));

                        var reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            resultado.Add(GetFirebaseToken(reader));
                        }
                        reader.Dispose();
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(string.Format("{0} Load FirebaseToken {1}", DateTime.Now, ex.Message));
                }
            }
            return resultado;
        }

        /// <summary>
        /// If no row has that Id, the result is a new token with only Id set, because
        /// Load(FirebaseToken) falls back to its argument.
        /// </summary>
        public FirebaseToken Load(int id)
        {
            return Load(new FirebaseToken { Id = id });
        }

        /// <summary>
        /// Reloads the token by Id; when no row has that Id the given token is returned.
        /// </summary>
        public FirebaseToken Load(FirebaseToken elemento)
        {
            var lista = Load(new List<int> { elemento.Id });
            // When several rows share the Id, only the first one returned is used. A query that
            // fails before any row is read also leads to the fallback, because Load(IList<int>)
            // then returns an empty list. A null elemento throws at the line above, outside any
            // catch.
            return lista.Count > 0 ? lista[0] : elemento;
        }
    }
}
