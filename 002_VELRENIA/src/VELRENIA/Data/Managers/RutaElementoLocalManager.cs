using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the stops created or rescheduled on the device (table RutaElementoLocal).
    /// A stop is pending until the server gives it an id (IdServer stays -1 until then); after a
    /// route download has brought the server's copy the table is emptied. Each call opens its own
    /// connection; errors are caught and reported as false or an empty list, with the message in
    /// UltimoError.
    /// </summary>
    public class RutaElementoLocalManager : IDataManager<RutaElementoLocal>
    {
        private string _connectionString = string.Empty;

        private static readonly string[] Columnas =
        {
            RutaElementoLocalFields.Id, RutaElementoLocalFields.IdRuta, RutaElementoLocalFields.Orden,
            RutaElementoLocalFields.FechaProgramada, RutaElementoLocalFields.IdTipo, RutaElementoLocalFields.IdDomicilio,
            RutaElementoLocalFields.Latitud, RutaElementoLocalFields.Longitud, RutaElementoLocalFields.Referencia,
            RutaElementoLocalFields.Observaciones, RutaElementoLocalFields.Clave, RutaElementoLocalFields.Peso,
            RutaElementoLocalFields.IdColor, RutaElementoLocalFields.EstatusCumplimiento, RutaElementoLocalFields.Estatus,
            RutaElementoLocalFields.FechaProgramadaFinal, RutaElementoLocalFields.Zona, RutaElementoLocalFields.FechaCreacionEquipo,
            RutaElementoLocalFields.GuidId, RutaElementoLocalFields.IdServer, RutaElementoLocalFields.IdRutaElementoOriginal
        };

        public RutaElementoLocalManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The message of the last error, or null when the last call succeeded.
        /// </summary>
        public string UltimoError { get; private set; }

        private static RutaElementoLocal Get(SqliteDataReader reader)
        {
            var elemento = new RutaElementoLocal();
            RutaElementoManager.LeerCamposComunes(reader, elemento);
            elemento.FechaCreacionEnEquipo = SqliteComando.Fecha(reader, RutaElementoLocalFields.FechaCreacionEquipo);
            elemento.GuidId = SqliteComando.Guid(reader, RutaElementoLocalFields.GuidId);
            elemento.IdServer = SqliteComando.Entero(reader, RutaElementoLocalFields.IdServer);
            elemento.IdRutaElementoOriginal = SqliteComando.Entero(reader, RutaElementoLocalFields.IdRutaElementoOriginal);
            return elemento;
        }

        private static void Llenar(SqliteCommand command, RutaElementoLocal elemento)
        {
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoLocalFields.Id, SqliteComando.IdNuevo(elemento.Id)));
            RutaElementoManager.LlenarCamposComunes(command, elemento);
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoLocalFields.FechaCreacionEquipo, elemento.FechaCreacionEnEquipo));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoLocalFields.GuidId, SqliteComando.TextoGuid(elemento.GuidId)));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoLocalFields.IdServer, elemento.IdServer));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoLocalFields.IdRutaElementoOriginal, elemento.IdRutaElementoOriginal));
        }

        /// <summary>
        /// The stops matching the condition (a WHERE/ORDER BY text over this table's columns).
        /// </summary>
        internal IList<RutaElementoLocal> Leer(string condicion, params SqliteParameter[] parametros)
        {
            string error;
            var lista = SqliteComando.Leer(_connectionString,
                string.Format("SELECT * FROM {0} {1}", RutaElementoLocalFields.TableName, condicion), Get, out error, parametros);
            UltimoError = error;
            return lista;
        }

        private bool Ejecutar(string sql, params SqliteParameter[] parametros)
        {
            string error;
            var ret = SqliteComando.Ejecutar(_connectionString, sql, out error, parametros);
            UltimoError = error;
            return ret;
        }

        private bool UpdateColumna(string columna, object valor, int idRutaElemento)
        {
            return Ejecutar(string.Format("UPDATE {0} SET {1}=@{1} WHERE {2}=@{2}", RutaElementoLocalFields.TableName, columna, RutaElementoLocalFields.Id),
                SqliteComando.Parametro(columna, valor),
                SqliteComando.Parametro(RutaElementoLocalFields.Id, idRutaElemento));
        }

        #region IDataManager impl

        /// <summary>
        /// Stores a stop created on the device; an Id of zero or less gets the next one, which is
        /// written back to the element.
        /// </summary>
        public bool Insertar(RutaElementoLocal elemento)
        {
            string error;
            var id = SqliteComando.Insertar(_connectionString,
                SqliteComando.InsertOrReplace(RutaElementoLocalFields.TableName, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            if (id > 0)
                elemento.Id = id;
            return id > 0;
        }

        public bool Insertar(IList<RutaElementoLocal> elemento)
        {
            var ret = true;
            foreach (var e in elemento)
                ret &= Insertar(e);
            return ret;
        }

        public bool Update(RutaElementoLocal elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString,
                string.Format("UPDATE {0} SET {1} WHERE {2}=@{2}", RutaElementoLocalFields.TableName,
                    SqliteComando.Asignaciones(Columnas.Skip(1).ToArray()), RutaElementoLocalFields.Id),
                new[] { elemento }, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool UpdateFromServer(IList<RutaElementoLocal> elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString, SqliteComando.InsertOrReplace(RutaElementoLocalFields.TableName, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        /// <summary>
        /// Empties the table; the route download does it once the server's stops are stored.
        /// </summary>
        public bool Borrar()
        {
            return Ejecutar(string.Format("DELETE FROM {0}", RutaElementoLocalFields.TableName));
        }

        public bool Borrar(RutaElementoLocal elemento)
        {
            return Borrar(new List<RutaElementoLocal> { elemento });
        }

        public bool Borrar(IList<RutaElementoLocal> elemento)
        {
            if (elemento.Count == 0)
                return true;
            string lista;
            var parametros = SqliteComando.ParametrosLista(RutaElementoLocalFields.Id, elemento.Select(z => z.Id), out lista);
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} IN ({2})", RutaElementoLocalFields.TableName, RutaElementoLocalFields.Id, lista), parametros);
        }

        public IList<RutaElementoLocal> Load()
        {
            return Leer(string.Format("ORDER BY {0}", RutaElementoLocalFields.Id));
        }

        public IList<RutaElementoLocal> Load(IList<int> ids)
        {
            if (ids.Count == 0)
                return new List<RutaElementoLocal>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(RutaElementoLocalFields.Id, ids, out lista);
            return Leer(string.Format("WHERE {0} IN ({1})", RutaElementoLocalFields.Id, lista), parametros);
        }

        /// <summary>
        /// The stop with that Id. Never null: an unknown Id gives a new RutaElementoLocal, whose
        /// IdServer is -1.
        /// </summary>
        public RutaElementoLocal Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault() ?? new RutaElementoLocal();
        }

        /// <summary>
        /// Reloads by Id; when no row has that Id the given element is returned.
        /// </summary>
        public RutaElementoLocal Load(RutaElementoLocal elemento)
        {
            return Load(new List<int> { elemento.Id }).FirstOrDefault() ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// How many stops still wait for their server id.
        /// </summary>
        public int NumeroRutaElementosPendientes()
        {
            string error;
            var valor = SqliteComando.Escalar(_connectionString,
                string.Format("SELECT COUNT(*) FROM {0} WHERE {1} <= 0", RutaElementoLocalFields.TableName, RutaElementoLocalFields.IdServer), out error);
            UltimoError = error;
            return valor == null ? 0 : Convert.ToInt32(valor);
        }

        /// <summary>
        /// The stops that still wait for their server id, oldest first.
        /// </summary>
        public List<RutaElementoLocal> RutaElementosPendientes()
        {
            return Leer(string.Format("WHERE {0} <= 0 ORDER BY {1}", RutaElementoLocalFields.IdServer, RutaElementoLocalFields.Id)).ToList();
        }

        /// <summary>
        /// Stores the id the server gave the stop, which takes it out of the pending ones.
        /// </summary>
        public bool UpdateServerId(int idRutaElemento, int idServer)
        {
            return UpdateColumna(RutaElementoLocalFields.IdServer, idServer, idRutaElemento);
        }

        /// <summary>
        /// The days the route has device stops on, each once and in order ("yyyy/MM/dd").
        /// </summary>
        public IList<string> ObtenerFechasProgramacion(int idRuta)
        {
            return Leer(string.Format("WHERE {0}=@{0}", RutaElementoLocalFields.IdRuta), SqliteComando.Parametro(RutaElementoLocalFields.IdRuta, idRuta))
                .Select(z => z.FechaProgramada.Date).Distinct().OrderBy(z => z).Select(RutaElementoManager.TextoFecha).ToList();
        }

        /// <summary>
        /// The zones the route's device stops are in, each once and in order.
        /// </summary>
        public IList<string> ObtenerZonas(int idRuta)
        {
            string error;
            var zonas = SqliteComando.Leer(_connectionString,
                string.Format("SELECT DISTINCT {0} FROM {1} WHERE {2}=@{2} ORDER BY {0}", RutaElementoLocalFields.Zona,
                    RutaElementoLocalFields.TableName, RutaElementoLocalFields.IdRuta),
                reader => SqliteComando.Texto(reader, RutaElementoLocalFields.Zona),
                out error, SqliteComando.Parametro(RutaElementoLocalFields.IdRuta, idRuta));
            UltimoError = error;
            return zonas;
        }

        /// <summary>
        /// Sets the stop's compliance (an EstatusCumplimientoRutaElemento value).
        /// </summary>
        public bool UpdateCumplimiento(int estatusCumplimiento, int idRutaElemento)
        {
            return UpdateColumna(RutaElementoLocalFields.EstatusCumplimiento, estatusCumplimiento, idRutaElemento);
        }

        /// <summary>
        /// Moves the stop to a new date and time.
        /// </summary>
        public bool UpdateProgramacion(DateTime fechaProgramada, int idRutaElemento)
        {
            return UpdateColumna(RutaElementoLocalFields.FechaProgramada, fechaProgramada, idRutaElemento);
        }

        /// <summary>
        /// True when a visit to the address may be scheduled on the day: the day can be read and
        /// no device stop of that address is already scheduled on it.
        /// </summary>
        public bool ValidaProgramacionElementos(int idDomicilio, string fecha)
        {
            DateTime dia;
            if (!RutaElementoManager.TryFecha(fecha, out dia))
                return false;
            string error;
            var valor = SqliteComando.Escalar(_connectionString,
                string.Format("SELECT COUNT(*) FROM {0} WHERE {1}=@{1} AND {2}>=@Desde AND {2}<@Hasta", RutaElementoLocalFields.TableName,
                    RutaElementoLocalFields.IdDomicilio, RutaElementoLocalFields.FechaProgramada),
                out error,
                SqliteComando.Parametro(RutaElementoLocalFields.IdDomicilio, idDomicilio),
                SqliteComando.Parametro("Desde", dia),
                SqliteComando.Parametro("Hasta", dia.AddDays(1)));
            UltimoError = error;
            return valor != null && Convert.ToInt64(valor) == 0;
        }

        #endregion
    }
}
