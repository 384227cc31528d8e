/*
 * Builds the SQLite connection that the data managers use. GetConnection returns an unopened
 * SqliteConnection whose connection string is "Data Source=" followed by the database file path.
 * That path is the database name from DatabaseHelper joined onto the Personal special folder.
 * Every call works the path out again and writes each step to the Android log.
 */
using System;
using Android.OS;
using Midazo.Mobile.Business.Data;
using Mono.Data.Sqlite;

namespace Midazo.Mobile.Business
{
    public class ConnectionStringManager
    {
        public static SqliteConnection GetConnection()
        {
            var conn = new SqliteConnection();
            conn.ConnectionString = GetConnectionString();
            return conn;
        }

        /// <summary>
        /// Returns the Personal special folder for the app. The folder is written to the log at
        /// error level even though nothing has failed.
        /// </summary>
        static string GetPathFiles()
        {
            //Se usa el almacenamiento interno del equipo, en lugar de la SD card
            //En el caso de que esta no exista
            string externalStorageDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            Android.Util.Log.Error("VELRENIA.ConnectionStringManager.GetPathFiles()", externalStorageDirectory);
            return externalStorageDirectory;
        }

        public static string GetDataBasePath()
        {
            var path = GetPathFiles();
            Android.Util.Log.Info("VELRENIA.ConnectionStringManager.GetDataBasePath()", path);
            var databaseName = DatabaseHelper.STR_DATABASE_NAME;
            Android.Util.Log.Info("VELRENIA.ConnectionStringManager.GetDataBasePath()", databaseName);
            var finalPath = System.IO.Path.Combine(path, databaseName);
            Android.Util.Log.Info("VELRENIA.ConnectionStringManager.GetDataBasePath()", finalPath);
            return finalPath;
        }
        public static string GetConnectionString()
        {
            return "Data Source=" + GetDataBasePath();
        }
    }
}
