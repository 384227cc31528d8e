using System;
using Mono.Data.Sqlite;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers.Mensajes
{
    /// <summary>
    /// Data access for the Mensaje table (the device's messages). Only the clean-up uses it. Each
    /// call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class MensajeManager
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public MensajeManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Deletes every message; true when the statement ran.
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
                        command.CommandText = string.Format("DELETE FROM {0}", MensajeFields.TableName);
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
    }
}
