using System;
using System.IO;
using Mono.Data.Sqlite;

namespace Midazo.Mobile.Business.Data
{
    /// <summary>
    /// Creates the on-device SQLite database file and runs the schema script the first time it is
    /// missing.
    /// </summary>
    public class DatabaseHelper
    {
        public static string STR_DATABASE_NAME = "MobileDataCF4.sdf";
        public static string STR_SQL_SCRIPT_NAME = "MobileDataCF.sql";
        public static int DATABASE_VERSION = 1;

        public bool InitDatabase()
        {
            bool isValid = false;
            string sqlScriptPath = Path.Combine("./" + STR_SQL_SCRIPT_NAME);
            //Check to see if this is the first time our application has run
            string dataBasePath = ConnectionStringManager.GetDataBasePath();
            // True when the file already exists, so the script runs only when the file was just
            // created; an existing database is never altered.
            bool isNewDataBase = File.Exists(dataBasePath);

            //If the database doesn't exist we need to create it
            if (!isNewDataBase)
            {
                SqliteConnection.CreateFile(dataBasePath);

            }
            SqliteConnection myConnToCreateDb = new SqliteConnection(ConnectionStringManager.GetConnectionString());
            if (!isNewDataBase)
            {
                // A missing or unreadable script yields an empty string; the new file is then
                // removed so the next run creates it again.
                string sqlScriptContent = ReadSqlScript(sqlScriptPath);
                if (string.IsNullOrEmpty(sqlScriptContent))
                {
                    File.Delete(dataBasePath);
                    return isValid;
                }

                using (SqliteCommand myCmdCreateDfTb = myConnToCreateDb.CreateCommand())
                {
                    myCmdCreateDfTb.CommandText = sqlScriptContent;
                    myCmdCreateDfTb.CommandType = System.Data.CommandType.Text;

                    myConnToCreateDb.Open();
                    myCmdCreateDfTb.ExecuteNonQuery();
                    myConnToCreateDb.Close();
                }
            }

            // Always returns false; callers cannot use the result to detect success.
            return isValid;
        }

        /// <summary>
        /// Same as InitDatabase() but takes the script text directly instead of reading it from a
        /// file.
        /// </summary>
        public bool InitDatabase(string sqlScriptContent)
        {
            bool isValid = false;
            string dataBasePath = ConnectionStringManager.GetDataBasePath();
            bool isNewDataBase = File.Exists(dataBasePath);

            //If the database doesn't exist we need to create it
            if (!isNewDataBase)
            {
                SqliteConnection.CreateFile(dataBasePath);

            }
            // The connection string must point at the same file as GetDataBasePath, or the script
            // runs against a different database.
            SqliteConnection myConnToCreateDb = new SqliteConnection(ConnectionStringManager.GetConnectionString());
            if (!isNewDataBase)
            {
                using (SqliteCommand myCmdCreateDfTb = myConnToCreateDb.CreateCommand())
                {
                    myCmdCreateDfTb.CommandText = sqlScriptContent;
                    myCmdCreateDfTb.CommandType = System.Data.CommandType.Text;

                    myConnToCreateDb.Open();
                    myCmdCreateDfTb.ExecuteNonQuery();
                    myConnToCreateDb.Close();
                }
            }

            return isValid;
        }

        //General function for reading script files
        public string ReadSqlScript(string scriptName)
        {
            string scriptFile = string.Empty;

            try
            {
                scriptFile = System.IO.File.ReadAllText(scriptName);
            }
            catch (Exception)
            {
                //do nothing
            }

            return scriptFile;
        }

    }
}
