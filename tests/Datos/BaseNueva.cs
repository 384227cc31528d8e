using System;
using System.IO;
using Mono.Data.Sqlite;

namespace VELRENIA.Tests.Datos
{
    /// <summary>
    /// A new SQLite database in a temp folder, made as DatabaseHelper makes the app's: the file is
    /// created and MobileDataCF.sql runs on it in one ExecuteNonQuery. (The app's own path puts
    /// the file in the personal folder, which a test can't point elsewhere.) Each test class
    /// instance, so each test, gets its own.
    /// </summary>
    public abstract class BaseNueva : IDisposable
    {
        private readonly string _carpeta;

        /// <summary>The connection string the managers are built with, as ConnectionStringManager writes it.</summary>
        protected string Conexion { get; private set; }

        protected BaseNueva()
        {
            _carpeta = Path.Combine(Path.GetTempPath(), "velrenia-base-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_carpeta);
            string archivo = Path.Combine(_carpeta, "MobileDataCF4.sdf");
            SqliteConnection.CreateFile(archivo);
            Conexion = "Data Source=" + archivo;
            using (var conexion = new SqliteConnection(Conexion))
            using (var comando = conexion.CreateCommand())
            {
                comando.CommandText = File.ReadAllText(Esquema());
                conexion.Open();
                comando.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            SqliteConnection.ClearAllPools();
            try { Directory.Delete(_carpeta, true); }
            catch (IOException) { }
        }

        private static string Esquema()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string esquema = Path.Combine(dir.FullName, "004_VELRENIA", "Assets", "MobileDataCF.sql");
                if (File.Exists(esquema))
                    return esquema;
            }
            throw new FileNotFoundException("004_VELRENIA/Assets/MobileDataCF.sql");
        }
    }
}
