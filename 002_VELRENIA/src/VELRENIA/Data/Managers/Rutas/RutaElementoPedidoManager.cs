using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers.Rutas
{
    /// <summary>
    /// Data access for the RutaElementoPedido table (the orders linked to route stops). Only the
    /// clean-up uses it. Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class RutaElementoPedidoManager
    {
        private string _connectionString = string.Empty;

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        public RutaElementoPedidoManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        /// <summary>
        /// Deletes every link; true when the statement ran.
        /// </summary>
        public bool Borrar()
        {
            string error;
            bool ret = SqliteComando.Ejecutar(_connectionString, string.Format("DELETE FROM {0}", RutaElementoPedidoFields.TableName), out error);
            if (error != null)
                UltimoError = error;
            return ret;
        }
    }
}
