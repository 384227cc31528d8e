using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the working-day events (table Evento: start, pause, check-in/out, ...),
    /// each with the GPS position where it happened. An event is pending until it is sent, which
    /// sets its Estatus to 2. Each call opens its own connection; errors are caught and reported
    /// as false or an empty list, with the message in UltimoError.
    /// </summary>
    public class EventoManager : IDataManager<Evento>
    {
        /// <summary>
        /// Estatus of an event the server has accepted.
        /// </summary>
        private const int EstatusEnviado = 2;

        private string _connectionString = string.Empty;

        private static readonly string[] Columnas =
        {
            EventoFields.Id, EventoFields.FechaCreacion, EventoFields.FechaReferencia, EventoFields.Banderas,
            EventoFields.IdTipo, EventoFields.IdEstatus, EventoFields.Observaciones, EventoFields.IdRegistroGps,
            EventoFields.UniqueId, EventoFields.IdServer, EventoFields.IdRutaElementoCuenta, EventoFields.IdTipoRutaElemento
        };

        public EventoManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The message of the last error, or null when the last call succeeded.
        /// </summary>
        public string UltimoError { get; private set; }

        /// <summary>
        /// The event without its position: RegistroGps carries only the stored IdRegistroGps.
        /// </summary>
        private static Evento Get(SqliteDataReader reader)
        {
            return new Evento
            {
                Id = SqliteComando.Entero(reader, EventoFields.Id),
                FechaCreacion = SqliteComando.Fecha(reader, EventoFields.FechaCreacion),
                FechaReferencia = SqliteComando.Fecha(reader, EventoFields.FechaReferencia),
                Banderas = SqliteComando.Entero(reader, EventoFields.Banderas),
                IdTipo = SqliteComando.Entero(reader, EventoFields.IdTipo),
                Estatus = SqliteComando.Entero(reader, EventoFields.IdEstatus),
                Observaciones = SqliteComando.Texto(reader, EventoFields.Observaciones),
                IdRegistroGps = SqliteComando.Entero(reader, EventoFields.IdRegistroGps),
                UniqueId = SqliteComando.Guid(reader, EventoFields.UniqueId),
                IdServer = SqliteComando.Entero(reader, EventoFields.IdServer),
                idRutaElementoCuenta = SqliteComando.Entero(reader, EventoFields.IdRutaElementoCuenta),
                idTipoRutaElemento = SqliteComando.Entero(reader, EventoFields.IdTipoRutaElemento)
            };
        }

        private static void Llenar(SqliteCommand command, Evento elemento)
        {
            command.Parameters.Add(SqliteComando.Parametro(EventoFields.Id, SqliteComando.IdNuevo(elemento.Id)));
            command.Parameters.Add(SqliteComando.Parametro(EventoFields.FechaCreacion, elemento.FechaCreacion));
            command.Parameters.Add(SqliteComando.Parametro(EventoFields.FechaReferencia, elemento.FechaReferencia));
            command.Parameters.Add(SqliteComando.Parametro(EventoFields.Banderas, elemento.Banderas));
            command.Parameters.Add(SqliteComando.Parametro(EventoFields.IdTipo, elemento.IdTipo));
            command.Parameters.Add(SqliteComando.Parametro(EventoFields.IdEstatus, elemento.Estatus));
            command.Parameters.Add(SqliteComando.Parametro(EventoFields.Observaciones, elemento.Observaciones));
            command.Parameters.Add(SqliteComando.Parametro(EventoFields.IdRegistroGps, elemento.IdRegistroGps));
            command.Parameters.Add(SqliteComando.Parametro(EventoFields.UniqueId, SqliteComando.TextoGuid(elemento.UniqueId)));
            command.Parameters.Add(SqliteComando.Parametro(EventoFields.IdServer, elemento.IdServer));
            command.Parameters.Add(SqliteComando.Parametro(EventoFields.IdRutaElementoCuenta, elemento.idRutaElementoCuenta));
            command.Parameters.Add(SqliteComando.Parametro(EventoFields.IdTipoRutaElemento, elemento.idTipoRutaElemento));
        }

        private IList<Evento> Leer(string condicion, params SqliteParameter[] parametros)
        {
            string error;
            var lista = SqliteComando.Leer(_connectionString,
                string.Format("SELECT * FROM {0} {1}", EventoFields.TableName, condicion), Get, out error, parametros);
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

        private bool UpdateColumna(string columna, object valor, int idEvento)
        {
            return Ejecutar(string.Format("UPDATE {0} SET {1}=@{1} WHERE {2}=@{2}", EventoFields.TableName, columna, EventoFields.Id),
                SqliteComando.Parametro(columna, valor),
                SqliteComando.Parametro(EventoFields.Id, idEvento));
        }

        #region IDataManager impl

        /// <summary>
        /// Stores the event as it is (its position must already be stored); an Id of zero or less
        /// gets the next one, which is written back to the event.
        /// </summary>
        public bool Insertar(Evento elemento)
        {
            string error;
            var id = SqliteComando.Insertar(_connectionString,
                SqliteComando.InsertOrReplace(EventoFields.TableName, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            if (id > 0)
                elemento.Id = id;
            return id > 0;
        }

        public bool Insertar(IList<Evento> elemento)
        {
            var ret = true;
            foreach (var e in elemento)
                ret &= Insertar(e);
            return ret;
        }

        public bool Update(Evento elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString,
                string.Format("UPDATE {0} SET {1} WHERE {2}=@{2}", EventoFields.TableName,
                    SqliteComando.Asignaciones(Columnas.Skip(1).ToArray()), EventoFields.Id),
                new[] { elemento }, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool UpdateFromServer(IList<Evento> elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString, SqliteComando.InsertOrReplace(EventoFields.TableName, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool Borrar()
        {
            return Ejecutar(string.Format("DELETE FROM {0}", EventoFields.TableName));
        }

        public bool Borrar(Evento elemento)
        {
            return Borrar(new List<Evento> { elemento });
        }

        public bool Borrar(IList<Evento> elemento)
        {
            if (elemento.Count == 0)
                return true;
            string lista;
            var parametros = SqliteComando.ParametrosLista(EventoFields.Id, elemento.Select(z => z.Id), out lista);
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} IN ({2})", EventoFields.TableName, EventoFields.Id, lista), parametros);
        }

        public IList<Evento> Load()
        {
            return Leer(string.Format("ORDER BY {0}", EventoFields.Id));
        }

        public IList<Evento> Load(IList<int> ids)
        {
            if (ids.Count == 0)
                return new List<Evento>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(EventoFields.Id, ids, out lista);
            return Leer(string.Format("WHERE {0} IN ({1})", EventoFields.Id, lista), parametros);
        }

        public Evento Load(int id)
        {
            return Load(new Evento { Id = id });
        }

        /// <summary>
        /// Reloads by Id, without the position; when no row has that Id the given element is
        /// returned.
        /// </summary>
        public Evento Load(Evento elemento)
        {
            return Load(new List<int> { elemento.Id }).FirstOrDefault() ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// Attaches the stored position to the event; one that is not stored leaves RegistroGps
        /// with the bare Id.
        /// </summary>
        private Evento ConPosicion(Evento evento)
        {
            var gps = new RegistroGpsManager(_connectionString).Load(evento.IdRegistroGps);
            if (gps != null)
                evento.RegistroGps = gps;
            return evento;
        }

        /// <summary>
        /// Reloads the event by Id with its GPS position; when no row has that Id the given event
        /// is returned.
        /// </summary>
        public Evento LoadTotal(Evento evento)
        {
            var cargado = Load(new List<int> { evento.Id }).FirstOrDefault();
            return cargado == null ? evento : ConPosicion(cargado);
        }

        /// <summary>
        /// Stores the event's GPS position first (when it is not stored yet) and then the event
        /// pointing at it. The same instance comes back with both Ids set.
        /// </summary>
        public Evento InsertarRecursivo(Evento evento)
        {
            if (evento.RegistroGps != null && evento.RegistroGps.Id <= 0)
                new RegistroGpsManager(_connectionString).Insertar(evento.RegistroGps);
            Insertar(evento);
            return evento;
        }

        /// <summary>
        /// Stores the event with its position, as InsertarRecursivo, and gives it back as read
        /// from the table.
        /// </summary>
        public Evento InsertarRefetch(Evento evento)
        {
            return LoadTotal(InsertarRecursivo(evento));
        }

        /// <summary>
        /// The latest event with its position. Never null: with no events it is a new Evento,
        /// whose Id is -1.
        /// </summary>
        public Evento LoadLast()
        {
            var ultimo = Leer(string.Format("ORDER BY {0} DESC LIMIT 1", EventoFields.Id)).FirstOrDefault();
            return ultimo == null ? new Evento() : ConPosicion(ultimo);
        }

        /// <summary>
        /// How many events are not sent yet.
        /// </summary>
        public int CuentaPendientesEnvio()
        {
            string error;
            var valor = SqliteComando.Escalar(_connectionString,
                string.Format("SELECT COUNT(*) FROM {0} WHERE {1}<>@Enviado", EventoFields.TableName, EventoFields.IdEstatus),
                out error, SqliteComando.Parametro("Enviado", EstatusEnviado));
            UltimoError = error;
            return valor == null ? 0 : Convert.ToInt32(valor);
        }

        /// <summary>
        /// True when some event is not sent yet.
        /// </summary>
        public bool HayPendientes()
        {
            return CuentaPendientesEnvio() > 0;
        }

        /// <summary>
        /// The events not sent yet, oldest first.
        /// </summary>
        public List<Evento> LoadNotSync()
        {
            return Leer(string.Format("WHERE {0}<>@Enviado ORDER BY {1}", EventoFields.IdEstatus, EventoFields.Id),
                SqliteComando.Parametro("Enviado", EstatusEnviado)).ToList();
        }

        /// <summary>
        /// Stores the account route element the event points at (its server id once known).
        /// </summary>
        public bool UpdateIdRutaElementoCuenta(int idEvento, int idRutaElementoCuenta)
        {
            return UpdateColumna(EventoFields.IdRutaElementoCuenta, idRutaElementoCuenta, idEvento);
        }

        /// <summary>
        /// Stores the id the server gave the event.
        /// </summary>
        public bool UpdateServerId(int idEvento, int idServer)
        {
            return UpdateColumna(EventoFields.IdServer, idServer, idEvento);
        }

        /// <summary>
        /// Sets the event's status; 2 marks it sent.
        /// </summary>
        public bool UpdateEstatus(int idEvento, int estatus)
        {
            return UpdateColumna(EventoFields.IdEstatus, estatus, idEvento);
        }

        /// <summary>
        /// Stores the UniqueId given to an event that had none.
        /// </summary>
        public bool UpdateGuid(int idEvento, Guid uniqueId)
        {
            return UpdateColumna(EventoFields.UniqueId, SqliteComando.TextoGuid(uniqueId), idEvento);
        }

        #endregion
    }
}
