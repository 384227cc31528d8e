using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using Midazo.Mobile.Business.Clases.Tareas;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;

namespace Midazo.Mobile.Business.Data.Managers.Tareas
{
    /// <summary>
    /// Data access for the Tarea table: the tasks the server assigns (Id is the server’s).
    /// Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public class TareaManager : VELRENIA.Data.Managers.IDataManager<Tarea>
    {
        private const string TABLA = "Tarea";

        /// <summary>
        /// The Tarea columns after Id, in table order; TareaLocal has them too.
        /// </summary>
        internal static readonly string[] Columnas = { "IdParent", "IdCliente", "Descripcion", "DescripcionHTML", "Prioridad", "TaskStatus", "PctComplete", "EstStartDate", "EstEndDate", "ActStartDate", "ActEndDate", "IdUser", "CreateDay", "UpdateDay", "IdAsset", "IdCatalogo", "IdAnomalia", "IdRoute", "Tipo", "IdTypePercent", "IdRegistroGps", "Estatus" };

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

        #region Tarea columns

        /// <summary>
        /// "INSERT INTO table (c1,c2) VALUES (@c1,@c2)".
        /// </summary>
        internal static string SentenciaInsert(string tabla, IEnumerable<string> columnas)
        {
            return string.Format("INSERT INTO {0} ({1}) VALUES ({2})", tabla, string.Join(",", columnas), string.Join(",", columnas.Select(c => "@" + c)));
        }

        /// <summary>
        /// "UPDATE table SET c1=@c1,... WHERE Id = @Id".
        /// </summary>
        internal static string SentenciaUpdate(string tabla, IEnumerable<string> columnas)
        {
            return string.Format("UPDATE {0} SET {1} WHERE Id = @Id", tabla, SqliteComando.Asignaciones(columnas.ToArray()));
        }

        /// <summary>
        /// Fills the element from the Tarea columns of one row.
        /// </summary>
        internal static void Leer(SqliteDataReader reader, Tarea elemento)
        {
            elemento.Id = Convert.ToInt32(reader["Id"]);
            elemento.IdParent = Convert.ToInt32(reader["IdParent"]);
            elemento.IdCliente = Convert.ToInt32(reader["IdCliente"]);
            elemento.Descripcion = reader["Descripcion"].ToString();
            elemento.DescripcionHTML = reader["DescripcionHTML"].ToString();
            elemento.Prioridad = Convert.ToInt32(reader["Prioridad"]);
            elemento.TaskStatus = Convert.ToInt32(reader["TaskStatus"]);
            elemento.PctComplete = Convert.ToDouble(reader["PctComplete"]);
            elemento.EstStartDate = DateTime.ParseExact(reader["EstStartDate"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime));
            elemento.EstEndDate = DateTime.ParseExact(reader["EstEndDate"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime));
            elemento.ActStartDate = DateTime.ParseExact(reader["ActStartDate"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime));
            elemento.ActEndDate = DateTime.ParseExact(reader["ActEndDate"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime));
            elemento.IdUser = reader["IdUser"].ToString();
            elemento.CreateDay = DateTime.ParseExact(reader["CreateDay"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime));
            elemento.UpdateDay = DateTime.ParseExact(reader["UpdateDay"].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime));
            elemento.IdAsset = Convert.ToInt32(reader["IdAsset"]);
            elemento.IdCatalogo = Convert.ToInt32(reader["IdCatalogo"]);
            elemento.IdAnomalia = Convert.ToInt32(reader["IdAnomalia"]);
            elemento.IdRoute = Convert.ToInt32(reader["IdRoute"]);
            elemento.Tipo = Convert.ToInt32(reader["Tipo"]);
            elemento.IdTypePercent = Convert.ToInt32(reader["IdTypePercent"]);
            elemento.IdRegistroGps = Convert.ToInt32(reader["IdRegistroGps"]);
            elemento.Estatus = Convert.ToInt32(reader["Estatus"]);
        }

        /// <summary>
        /// One parameter per Tarea column, named as the column, filled from the element.
        /// </summary>
        internal static List<SqliteParameter> Parametros(Tarea elemento, bool conId)
        {
            var parametros = new List<SqliteParameter>();
            if (conId)
                parametros.Add(new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id });
            parametros.Add(new SqliteParameter("IdParent", DbType.Int32) { Value = elemento.IdParent });
            parametros.Add(new SqliteParameter("IdCliente", DbType.Int32) { Value = elemento.IdCliente });
            parametros.Add(new SqliteParameter("Descripcion", DbType.String) { Value = elemento.Descripcion ?? string.Empty });
            parametros.Add(new SqliteParameter("DescripcionHTML", DbType.String) { Value = elemento.DescripcionHTML ?? string.Empty });
            parametros.Add(new SqliteParameter("Prioridad", DbType.Int32) { Value = elemento.Prioridad });
            parametros.Add(new SqliteParameter("TaskStatus", DbType.Int32) { Value = elemento.TaskStatus });
            parametros.Add(new SqliteParameter("PctComplete", DbType.Double) { Value = elemento.PctComplete });
            parametros.Add(new SqliteParameter("EstStartDate", DbType.String) { Value = elemento.EstStartDate.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            parametros.Add(new SqliteParameter("EstEndDate", DbType.String) { Value = elemento.EstEndDate.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            parametros.Add(new SqliteParameter("ActStartDate", DbType.String) { Value = elemento.ActStartDate.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            parametros.Add(new SqliteParameter("ActEndDate", DbType.String) { Value = elemento.ActEndDate.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            parametros.Add(new SqliteParameter("IdUser", DbType.String) { Value = elemento.IdUser ?? string.Empty });
            parametros.Add(new SqliteParameter("CreateDay", DbType.String) { Value = elemento.CreateDay.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            parametros.Add(new SqliteParameter("UpdateDay", DbType.String) { Value = elemento.UpdateDay.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime)) });
            parametros.Add(new SqliteParameter("IdAsset", DbType.Int32) { Value = elemento.IdAsset });
            parametros.Add(new SqliteParameter("IdCatalogo", DbType.Int32) { Value = elemento.IdCatalogo });
            parametros.Add(new SqliteParameter("IdAnomalia", DbType.Int32) { Value = elemento.IdAnomalia });
            parametros.Add(new SqliteParameter("IdRoute", DbType.Int32) { Value = elemento.IdRoute });
            parametros.Add(new SqliteParameter("Tipo", DbType.Int32) { Value = elemento.Tipo });
            parametros.Add(new SqliteParameter("IdTypePercent", DbType.Int32) { Value = elemento.IdTypePercent });
            parametros.Add(new SqliteParameter("IdRegistroGps", DbType.Int32) { Value = elemento.IdRegistroGps });
            parametros.Add(new SqliteParameter("Estatus", DbType.Int32) { Value = elemento.Estatus });
            return parametros;
        }

        /// <summary>
        /// Runs a SELECT through SqliteComando; an error gives an empty list and its message.
        /// </summary>
        internal static List<T> Consultar<T>(string connectionString, string sql, Func<SqliteDataReader, T> get, out string error, params SqliteParameter[] parametros)
        {
            var lista = SqliteComando.Leer(connectionString, sql, get, out error, parametros);
            return error == null ? lista : new List<T>();
        }

        #endregion

        private Tarea Get(SqliteDataReader reader)
        {
            var elemento = new Tarea();
            Leer(reader, elemento);
            return elemento;
        }

        private void SetParametros(SqliteCommand command, Tarea elemento)
        {
            command.Parameters.AddRange(Parametros(elemento, true).ToArray());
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
        /// Inserts one element with its own Id.
        /// </summary>
        public bool Insertar(Tarea elemento)
        {
            string error;
            return Reportar(SqliteComando.Ejecutar(_connectionString, SentenciaInsert(TABLA, new[] { "Id" }.Concat(Columnas)), out error, Parametros(elemento, true).ToArray()), error);
        }

        /// <summary>
        /// Inserts the elements in one transaction; nothing is kept when one of them fails.
        /// </summary>
        public bool Insertar(IList<Tarea> elemento)
        {
            string error;
            return Reportar(SqliteComando.EjecutarLote(_connectionString, SentenciaInsert(TABLA, new[] { "Id" }.Concat(Columnas)), elemento, SetParametros, out error), error);
        }

        /// <summary>
        /// Writes every column of the element over the row with its Id.
        /// </summary>
        public bool Update(Tarea elemento)
        {
            string error;
            int filas;
            return Reportar(SqliteComando.Ejecutar(_connectionString, SentenciaUpdate(TABLA, Columnas), out error, out filas, Parametros(elemento, true).ToArray()) && filas > 0, error);
        }

        /// <summary>
        /// Stores the rows the server sent: a row whose Id is already here is replaced, a new one is
        /// added. All in one transaction, so a failure keeps the table as it was.
        /// </summary>
        public bool UpdateFromServer(IList<Tarea> elemento)
        {
            string error;
            return Reportar(SqliteComando.EjecutarLote(_connectionString, SqliteComando.InsertOrReplace(TABLA, new[] { "Id" }.Concat(Columnas).ToArray()), elemento, SetParametros, out error), error);
        }

        /// <summary>
        /// Deletes every row of the table.
        /// </summary>
        public bool Borrar()
        {
            string error;
            return Reportar(SqliteComando.Ejecutar(_connectionString, string.Format("DELETE FROM {0}", TABLA), out error), error);
        }

        public bool Borrar(Tarea elemento)
        {
            string error;
            int filas;
            return Reportar(SqliteComando.Ejecutar(_connectionString, string.Format("DELETE FROM {0} WHERE Id = @Id", TABLA), out error, out filas,
                new SqliteParameter("Id", DbType.Int32) { Value = elemento.Id }) && filas > 0, error);
        }

        public bool Borrar(IList<Tarea> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        public IList<Tarea> Load()
        {
            string error;
            return Reportar(Consultar(_connectionString, string.Format("SELECT * FROM {0}", TABLA), Get, out error), error);
        }

        /// <summary>
        /// Loads the rows whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<Tarea> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<Tarea>();

            string error, lista;
            var parametros = SqliteComando.ParametrosLista("id", ids, out lista);
            return Reportar(Consultar(_connectionString, string.Format("SELECT * FROM {0} WHERE Id IN ({1})", TABLA, lista), Get, out error, parametros), error);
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
