using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Data.Fields.Cobranza;

namespace VELRENIA.Data.Managers.Cobranza
{
    /// <summary>
    /// Data access shared by the cut tables (Cierre, Parcial): their CorteBase columns, the mapping
    /// of a row and the statements. Cierre and Parcial bear the same column names (CierreFields,
    /// ParcialFields); a subclass gives its table, maps the columns its class declares itself and
    /// adds its own columns. Each call opens its own connection; errors are kept in UltimoError.
    /// </summary>
    public abstract class CorteBaseManager<T> : IDataManager<T> where T : CorteBase, new()
    {
        protected readonly string _connectionString = string.Empty;

        /// <summary>
        /// The columns every cut table has, Id aside, in table order.
        /// </summary>
        private static readonly string[] ColumnasComunes =
        {
            CierreFields.FechaCreacion, CierreFields.FechaInicio, CierreFields.IdTipo, CierreFields.IdEstatus, CierreFields.Observaciones, CierreFields.IdRegistroGps, CierreFields.UniqueId, CierreFields.IdServer, CierreFields.IdUsuario, CierreFields.SaldoResultante, CierreFields.Eficiencia, CierreFields.EficienciaDia, CierreFields.NumeroVisitas, CierreFields.NumeroVisitasAtraso, CierreFields.NumeroVisitasAtrasoCobradas, CierreFields.NumeroVisitasProgramadas, CierreFields.NumeroGestiones, CierreFields.NumeroCobros, CierreFields.AdicionalesCobrados, CierreFields.MontoTotal, CierreFields.MontoRegular, CierreFields.MontoAdicional, CierreFields.MontoAtrasado, CierreFields.RutaNombre, CierreFields.IdRuta, CierreFields.NumeroClienteSinGestion, CierreFields.NumeroRecibosCuentaNormalCobrados, CierreFields.NumeroRecibosCuentaNuevaCobrados, CierreFields.NumeroVisitasClientesAtraso
        };

        /// <summary>
        /// Message of the last error caught by a call of this manager; empty while none failed.
        /// </summary>
        public string UltimoError { get; private set; }

        protected CorteBaseManager(string connectionString)
        {
            _connectionString = connectionString;
            UltimoError = string.Empty;
        }

        #region hooks

        /// <summary>
        /// The table the manager reads and writes.
        /// </summary>
        protected abstract string Tabla { get; }

        /// <summary>
        /// The subclass's own columns, written after the common ones; none by default.
        /// </summary>
        protected virtual string[] ColumnasPropias
        {
            get { return new string[0]; }
        }

        /// <summary>
        /// Sets, from the row, the members the element's class declares itself (FechaCreacion,
        /// FechaInicio, IdTipo, Observaciones, RegistroGps) and those of its own columns.
        /// </summary>
        protected abstract void GetPropios(SqliteDataReader reader, T elemento);

        /// <summary>
        /// One parameter, named as its column, for each member GetPropios reads.
        /// </summary>
        protected abstract IEnumerable<SqliteParameter> ParametrosPropios(T elemento);

        /// <summary>
        /// Reads a date column written in Constantes.Formato_Datetime.
        /// </summary>
        protected static DateTime Fecha(SqliteDataReader reader, string columna)
        {
            return DateTime.ParseExact(reader[columna].ToString(), Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime));
        }

        /// <summary>
        /// A date as its column stores it, in Constantes.Formato_Datetime.
        /// </summary>
        protected static string TextoFecha(DateTime fecha)
        {
            return fecha.ToString(Constantes.Formato_Datetime, CultureInfo.CreateSpecificCulture(Constantes.Cultura_Datetime));
        }

        #endregion

        /// <summary>
        /// Every column but Id: the common ones, then the subclass's own.
        /// </summary>
        private string[] Columnas()
        {
            return ColumnasComunes.Concat(ColumnasPropias).ToArray();
        }

        private string SentenciaInsert()
        {
            var columnas = Columnas();
            return string.Format("INSERT INTO {0} ({1}) VALUES ({2})", Tabla, string.Join(",", columnas), string.Join(",", columnas.Select(c => "@" + c)));
        }

        /// <summary>
        /// Maps one row of the table to an element.
        /// </summary>
        private T Get(SqliteDataReader reader)
        {
            var elemento = new T
            {
                Id = Convert.ToInt32(reader[CierreFields.Id]),
                Estatus = Convert.ToInt32(reader[CierreFields.IdEstatus]),
                UniqueId = new Guid(reader[CierreFields.UniqueId].ToString()),
                IdServer = Convert.ToInt32(reader[CierreFields.IdServer]),
                IdUsuario = new Guid(reader[CierreFields.IdUsuario].ToString()),
                SaldoResultante = Convert.ToDouble(reader[CierreFields.SaldoResultante]),
                Eficiencia = Convert.ToDouble(reader[CierreFields.Eficiencia]),
                EficienciaDia = Convert.ToDouble(reader[CierreFields.EficienciaDia]),
                NumeroVisitas = Convert.ToInt32(reader[CierreFields.NumeroVisitas]),
                NumeroVisitasAtraso = Convert.ToInt32(reader[CierreFields.NumeroVisitasAtraso]),
                NumeroVisitasAtrasoCobradas = Convert.ToInt32(reader[CierreFields.NumeroVisitasAtrasoCobradas]),
                NumeroVisitasProgramadas = Convert.ToInt32(reader[CierreFields.NumeroVisitasProgramadas]),
                NumeroGestiones = Convert.ToInt32(reader[CierreFields.NumeroGestiones]),
                NumeroTotalCobros = Convert.ToInt32(reader[CierreFields.NumeroCobros]),
                RecibosAdicionalesCobrados = Convert.ToInt32(reader[CierreFields.AdicionalesCobrados]),
                MontoTotal = Convert.ToDouble(reader[CierreFields.MontoTotal]),
                MontoRegular = Convert.ToDouble(reader[CierreFields.MontoRegular]),
                MontoAdicional = Convert.ToDouble(reader[CierreFields.MontoAdicional]),
                MontoAtrasado = Convert.ToDouble(reader[CierreFields.MontoAtrasado]),
                RutaNombre = reader[CierreFields.RutaNombre].ToString(),
                IdRuta = Convert.ToInt32(reader[CierreFields.IdRuta]),
                NumeroClienteSinGestion = Convert.ToInt32(reader[CierreFields.NumeroClienteSinGestion]),
                NumeroRecibosCuentaNormalCobrados = Convert.ToInt32(reader[CierreFields.NumeroRecibosCuentaNormalCobrados]),
                NumeroRecibosCuentaNuevaCobrados = Convert.ToInt32(reader[CierreFields.NumeroRecibosCuentaNuevaCobrados]),
                NumeroVisitasClientesAtraso = Convert.ToInt32(reader[CierreFields.NumeroVisitasClientesAtraso])
            };
            GetPropios(reader, elemento);
            return elemento;
        }

        /// <summary>
        /// One parameter per column, named as the column, filled from the element.
        /// </summary>
        private SqliteParameter[] Parametros(T elemento, bool conId)
        {
            var parametros = new List<SqliteParameter>();
            if (conId)
                parametros.Add(new SqliteParameter(CierreFields.Id, DbType.Int32) { Value = elemento.Id });
            parametros.Add(new SqliteParameter(CierreFields.IdEstatus, DbType.Int32) { Value = elemento.Estatus });
            parametros.Add(new SqliteParameter(CierreFields.UniqueId, DbType.String) { Value = elemento.UniqueId.ToString() });
            parametros.Add(new SqliteParameter(CierreFields.IdServer, DbType.Int32) { Value = elemento.IdServer });
            parametros.Add(new SqliteParameter(CierreFields.IdUsuario, DbType.String) { Value = elemento.IdUsuario.ToString() });
            parametros.Add(new SqliteParameter(CierreFields.SaldoResultante, DbType.Double) { Value = elemento.SaldoResultante });
            parametros.Add(new SqliteParameter(CierreFields.Eficiencia, DbType.Double) { Value = elemento.Eficiencia });
            parametros.Add(new SqliteParameter(CierreFields.EficienciaDia, DbType.Double) { Value = elemento.EficienciaDia });
            parametros.Add(new SqliteParameter(CierreFields.NumeroVisitas, DbType.Int32) { Value = elemento.NumeroVisitas });
            parametros.Add(new SqliteParameter(CierreFields.NumeroVisitasAtraso, DbType.Int32) { Value = elemento.NumeroVisitasAtraso });
            parametros.Add(new SqliteParameter(CierreFields.NumeroVisitasAtrasoCobradas, DbType.Int32) { Value = elemento.NumeroVisitasAtrasoCobradas });
            parametros.Add(new SqliteParameter(CierreFields.NumeroVisitasProgramadas, DbType.Int32) { Value = elemento.NumeroVisitasProgramadas });
            parametros.Add(new SqliteParameter(CierreFields.NumeroGestiones, DbType.Int32) { Value = elemento.NumeroGestiones });
            parametros.Add(new SqliteParameter(CierreFields.NumeroCobros, DbType.Int32) { Value = elemento.NumeroTotalCobros });
            parametros.Add(new SqliteParameter(CierreFields.AdicionalesCobrados, DbType.Int32) { Value = elemento.RecibosAdicionalesCobrados });
            parametros.Add(new SqliteParameter(CierreFields.MontoTotal, DbType.Double) { Value = elemento.MontoTotal });
            parametros.Add(new SqliteParameter(CierreFields.MontoRegular, DbType.Double) { Value = elemento.MontoRegular });
            parametros.Add(new SqliteParameter(CierreFields.MontoAdicional, DbType.Double) { Value = elemento.MontoAdicional });
            parametros.Add(new SqliteParameter(CierreFields.MontoAtrasado, DbType.Double) { Value = elemento.MontoAtrasado });
            parametros.Add(new SqliteParameter(CierreFields.RutaNombre, DbType.String) { Value = elemento.RutaNombre ?? string.Empty });
            parametros.Add(new SqliteParameter(CierreFields.IdRuta, DbType.Int32) { Value = elemento.IdRuta });
            parametros.Add(new SqliteParameter(CierreFields.NumeroClienteSinGestion, DbType.Int32) { Value = elemento.NumeroClienteSinGestion });
            parametros.Add(new SqliteParameter(CierreFields.NumeroRecibosCuentaNormalCobrados, DbType.Int32) { Value = elemento.NumeroRecibosCuentaNormalCobrados });
            parametros.Add(new SqliteParameter(CierreFields.NumeroRecibosCuentaNuevaCobrados, DbType.Int32) { Value = elemento.NumeroRecibosCuentaNuevaCobrados });
            parametros.Add(new SqliteParameter(CierreFields.NumeroVisitasClientesAtraso, DbType.Int32) { Value = elemento.NumeroVisitasClientesAtraso });
            parametros.AddRange(ParametrosPropios(elemento));
            return parametros.ToArray();
        }

        private void SetParametros(SqliteCommand command, T elemento, bool conId)
        {
            command.Parameters.Clear();
            command.Parameters.AddRange(Parametros(elemento, conId));
        }

        #region IDataManager impl

        /// <summary>
        /// Inserts one element; SQLite assigns the Id, which is written back on the element.
        /// </summary>
        public bool Insertar(T elemento)
        {
            string error;
            int id = SqliteComando.Insertar(_connectionString, SentenciaInsert(), elemento, (command, item) => SetParametros(command, item, false), out error);
            if (error != null)
            {
                UltimoError = error;
                return false;
            }
            elemento.Id = id;
            return true;
        }

        /// <summary>
        /// Inserts the elements in one transaction, writing back each one's new Id; nothing is kept
        /// when one of them fails.
        /// </summary>
        public bool Insertar(IList<T> elemento)
        {
            bool ret = false;
            string sql = SentenciaInsert();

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
                                command.CommandText = sql;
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
        public bool Update(T elemento)
        {
            string sql = string.Format("UPDATE {0} SET {1} WHERE {2} = @{2}", Tabla, SqliteComando.Asignaciones(Columnas()), CierreFields.Id);
            return Ejecutar(sql, Parametros(elemento, true));
        }

        /// <summary>
        /// Stores the rows the server sent: a row whose Id is already here is replaced, a new one is
        /// added. All in one transaction, so a failure keeps the table as it was.
        /// </summary>
        public bool UpdateFromServer(IList<T> elemento)
        {
            string error;
            string sql = SqliteComando.InsertOrReplace(Tabla, new[] { CierreFields.Id }.Concat(Columnas()).ToArray());
            if (SqliteComando.EjecutarLote(_connectionString, sql, elemento, (command, item) => SetParametros(command, item, true), out error))
                return true;
            UltimoError = error;
            return false;
        }

        /// <summary>
        /// Deletes every row of the table.
        /// </summary>
        public bool Borrar()
        {
            string error;
            if (SqliteComando.Ejecutar(_connectionString, string.Format("DELETE FROM {0}", Tabla), out error))
                return true;
            UltimoError = error;
            return false;
        }

        public bool Borrar(T elemento)
        {
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} = @{1}", Tabla, CierreFields.Id),
                new SqliteParameter(CierreFields.Id, DbType.Int32) { Value = elemento.Id });
        }

        public bool Borrar(IList<T> elemento)
        {
            bool ret = true;
            foreach (var item in elemento)
                ret &= Borrar(item);
            return ret;
        }

        public IList<T> Load()
        {
            return Consultar(string.Format("SELECT * FROM {0}", Tabla));
        }

        /// <summary>
        /// Loads the rows whose Id is in the list; an empty list gives an empty result.
        /// </summary>
        public IList<T> Load(IList<int> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<T>();

            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} IN ({2})", Tabla, CierreFields.Id, string.Join(",", ids.Select((id, i) => "@id" + i))),
                ids.Select((id, i) => new SqliteParameter("@id" + i, DbType.Int32) { Value = id }).ToArray());
        }

        /// <summary>
        /// The row with that Id, or null when there is none.
        /// </summary>
        public T Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads the element by its Id; the element itself comes back when no row has that Id.
        /// </summary>
        public T Load(T elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region ejecucion

        /// <summary>
        /// Runs one SELECT with its parameters and maps every row; an error gives an empty list and
        /// is kept in UltimoError.
        /// </summary>
        protected List<T> Consultar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            var ret = SqliteComando.Leer(_connectionString, sql, Get, out error, parametros);
            if (error == null)
                return ret;
            UltimoError = error;
            return new List<T>();
        }

        /// <summary>
        /// Runs one statement with its parameters; true when it changed at least one row.
        /// </summary>
        protected bool Ejecutar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            int filas;
            if (SqliteComando.Ejecutar(_connectionString, sql, out error, out filas, parametros))
                return filas > 0;
            UltimoError = error;
            return false;
        }

        /// <summary>
        /// Runs one scalar query (a COUNT) with its parameters; -1 when it fails.
        /// </summary>
        protected long Contar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            var valor = SqliteComando.Escalar(_connectionString, sql, out error, parametros);
            if (error == null)
                return Convert.ToInt64(valor);
            UltimoError = error;
            return -1;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// How many are still to send (state below Enviado).
        /// </summary>
        public int CuentaPendientesEnvio()
        {
            return (int)Contar(string.Format("SELECT COUNT(*) FROM {0} WHERE {1} < 2", Tabla, CierreFields.IdEstatus));
        }

        /// <summary>
        /// The oldest ones still to send, at most cuantos.
        /// </summary>
        public List<T> LoadNotSync(int cuantos)
        {
            return Consultar(string.Format("SELECT * FROM {0} WHERE {1} < 2 ORDER BY {2} LIMIT @limite", Tabla, CierreFields.IdEstatus, CierreFields.Id),
                new SqliteParameter("@limite", DbType.Int32) { Value = cuantos });
        }

        /// <summary>
        /// Keeps the id the server gave it.
        /// </summary>
        public void UpdateServerId(int id, int idServer)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", Tabla, CierreFields.IdServer, CierreFields.Id),
                new SqliteParameter(CierreFields.IdServer, DbType.Int32) { Value = idServer },
                new SqliteParameter(CierreFields.Id, DbType.Int32) { Value = id });
        }

        /// <summary>
        /// Stores the element with its GPS reading (written first, through RegistroGpsManager, so the
        /// element keeps its id). Returns the element with its new Id; on failure its Id stays as it
        /// was and UltimoError says why.
        /// </summary>
        protected T InsertarConRegistroGps(T elemento, RegistroGps registroGps)
        {
            if (registroGps != null && registroGps.Id <= 0)
                new RegistroGpsManager(_connectionString).InsertarRefetch(registroGps);
            Insertar(elemento);
            return elemento;
        }

        /// <summary>
        /// Sets the state of the row with that Id.
        /// </summary>
        protected void EscribirEstatus(int id, int estatus)
        {
            Ejecutar(string.Format("UPDATE {0} SET {1} = @{1} WHERE {2} = @{2}", Tabla, CierreFields.IdEstatus, CierreFields.Id),
                new SqliteParameter(CierreFields.IdEstatus, DbType.Int32) { Value = estatus },
                new SqliteParameter(CierreFields.Id, DbType.Int32) { Value = id });
        }

        #endregion
    }
}
