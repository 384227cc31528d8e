using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Mono.Data.Sqlite;
using Midazo.Mobile.Business.Clases.Tareas;
using VELRENIA.Data.Managers;

namespace Midazo.Mobile.Business.Data.Managers.Tareas
{
    /// <summary>
    /// Data access for the TareaLocal table: tasks created on the device; IdServer stays -1 until
    /// the server takes them. Its columns are Tarea's (mapped by TareaManager) plus IdServer.
    /// Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class TareaLocalManager : VELRENIA.Data.Managers.IDataManager<TareaLocal>
    {
        private const string TABLA = "TareaLocal";

        /// <summary>
        /// The columns after Id: Tarea's, then IdServer.
        /// </summary>
        private static readonly string[] Columnas = TareaManager.Columnas.Concat(new[] { "IdServer" }).ToArray();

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
            var elemento = new TareaLocal();
            TareaManager.Leer(reader, elemento);
            elemento.IdServer = Convert.ToInt32(reader["IdServer"]);
            return elemento;
        }

        /// <summary>
        /// Adds one parameter per column, named as the column, and fills it from the element.
        /// </summary>
        private void SetParametros(SqliteCommand command, TareaLocal elemento, bool conId)
        {
            command.Parameters.Clear();
            command.Parameters.AddRange(TareaManager.Parametros(elemento, conId).ToArray());
            command.Parameters.Add(new SqliteParameter("IdServer", DbType.Int32) { Value = elemento.IdServer });
        }

        /// <summary>
        /// Keeps the error a SqliteComando call handed back, if any, and passes its result on.
        /// </summary>
        private TResultado Reportar<TResultado>(TResultado resultado, string error)
        {
            if (error != null)
                UltimoError = error;
            return resultado;
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element; SQLite assigns the Id, which is written back on the element.
        /// </summary>
        public bool Insertar(TareaLocal elemento)
        {
            string error;
            int id = SqliteComando.Insertar(_connectionString, TareaManager.SentenciaInsert(TABLA, Columnas), elemento, (c, e) => SetParametros(c, e, false), out error);
            if (error != null)
            {
                UltimoError = error;
                return false;
            }
            elemento.Id = id;
            return true;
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
                            foreach (var item in elemento)
                            {
                                command.CommandText = TareaManager.SentenciaInsert(TABLA, Columnas);
                                SetParametros(command, item, false);
                                command.ExecuteNonQuery();
                                command.CommandText = "SELECT last_insert_rowid()";
                                command.Parameters.Clear();
                                item.Id = Convert.ToInt32(command.ExecuteScalar());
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
            string error;
            int filas;
            return Reportar(SqliteComando.Ejecutar(_connectionString, TareaManager.SentenciaUpdate(TABLA, Columnas), out error, out filas, Parametros(elemento)) && filas > 0, error);
        }

        /// <summary>
        /// Stores the rows the server sent: a row whose Id is already here is replaced, a new one is
        /// added. All in one transaction, so a failure keeps the table as it was.
        /// </summary>
        public bool UpdateFromServer(IList<TareaLocal> elemento)
        {
            string error;
            return Reportar(SqliteComando.EjecutarLote(_connectionString, SqliteComando.InsertOrReplace(TABLA, new[] { "Id" }.Concat(Columnas).ToArray()), elemento, (c, e) => SetParametros(c, e, true), out error), error);
        }

        /// <summary>
        /// Deletes every row of the table.
        /// </summary>
        public bool Borrar()
        {
            string error;
            return Reportar(SqliteComando.Ejecutar(_connectionString, string.Format("DELETE FROM {0}", TABLA), out error), error);
        }

        public bool Borrar(TareaLocal elemento)
        {
            string error;
            int filas;
            return Reportar(SqliteComando.Ejecutar(_connectionString, string.Format("DELETE FROM {0} WHERE Id = @Id", TABLA), out error, out filas,
                new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id }) && filas > 0, error);
        }

        public bool Borrar(IList<TareaLocal> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        /// <summary>
        /// Every column of the element, Id included, as parameters.
        /// </summary>
        private SqliteParameter[] Parametros(TareaLocal elemento)
        {
            var parametros = TareaManager.Parametros(elemento, true);
            parametros.Add(new SqliteParameter("IdServer", DbType.Int32) { Value = elemento.IdServer });
            return parametros.ToArray();
        }

        /// <summary>
        /// Runs one SELECT with its parameters and maps every row; an error gives an empty list and
        /// is kept in UltimoError.
        /// </summary>
        private List<TareaLocal> Consultar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            return Reportar(TareaManager.Consultar(_connectionString, sql, Get, out error, parametros), error);
        }

        public IList<TareaLocal> Load()
        {
            return Consultar(string.Format("SELECT * FROM {0}", TABLA));
        }

        /// <summary>
        /// Loads the rows whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<TareaLocal> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<TareaLocal>();

            string lista;
            var parametros = SqliteComando.ParametrosLista("id", ids, out lista);
            return Consultar(string.Format("SELECT * FROM {0} WHERE Id IN ({1})", TABLA, lista), parametros);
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
            string error;
            object valor = SqliteComando.Escalar(_connectionString, "SELECT COUNT(*) FROM TareaLocal WHERE IdServer = -1", out error);
            return Reportar(error == null ? (int)Convert.ToInt64(valor) : -1, error);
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
            string error;
            Reportar(SqliteComando.Ejecutar(_connectionString, "UPDATE TareaLocal SET IdServer = @IdServer WHERE Id = @Id", out error,
                new SqliteParameter("IdServer", DbType.Int32) { Value = idServer },
                new SqliteParameter("Id", DbType.Int32) { Value = id }), error);
        }

        #endregion
    }
}
