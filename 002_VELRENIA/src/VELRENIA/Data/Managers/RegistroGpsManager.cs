using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the GPS positions the device logs and attaches to its records (table
    /// RegistroGps). A position is unsent until the server gives it an id (IdServer stays -1 until
    /// then). Each call opens its own connection; errors are caught and reported as false or an
    /// empty list, with the message in UltimoError.
    /// </summary>
    public class RegistroGpsManager : IDataManager<RegistroGps>
    {
        private string _connectionString = string.Empty;

        private static readonly string[] Columnas =
        {
            RegistroGpsFields.Id, RegistroGpsFields.Latitud, RegistroGpsFields.Longitud, RegistroGpsFields.Velocidad,
            RegistroGpsFields.Altitud, RegistroGpsFields.Rumbo, RegistroGpsFields.FechaGps, RegistroGpsFields.FechaSistema,
            RegistroGpsFields.UniqueId, RegistroGpsFields.Estatus, RegistroGpsFields.IdServer, RegistroGpsFields.IdUsuario,
            RegistroGpsFields.Banderas, RegistroGpsFields.Bateria
        };

        public RegistroGpsManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The message of the last error, or null when the last call succeeded.
        /// </summary>
        public string UltimoError { get; private set; }

        /// <summary>
        /// A position read back counts as fresh from the moment it is read (RegistroGps.GpsValido),
        /// so its coordinates and GPS time read as stored.
        /// </summary>
        private static RegistroGps Get(SqliteDataReader reader)
        {
            return new RegistroGps
            {
                Id = SqliteComando.Entero(reader, RegistroGpsFields.Id),
                Latitud = SqliteComando.Doble(reader, RegistroGpsFields.Latitud),
                Longitud = SqliteComando.Doble(reader, RegistroGpsFields.Longitud),
                Velocidad = SqliteComando.Doble(reader, RegistroGpsFields.Velocidad),
                Altitud = SqliteComando.Doble(reader, RegistroGpsFields.Altitud),
                Rumbo = SqliteComando.Entero(reader, RegistroGpsFields.Rumbo),
                FechaGPS = SqliteComando.Fecha(reader, RegistroGpsFields.FechaGps),
                FechaSistema = SqliteComando.Fecha(reader, RegistroGpsFields.FechaSistema),
                UniqueId = SqliteComando.Guid(reader, RegistroGpsFields.UniqueId),
                Estatus = SqliteComando.Entero(reader, RegistroGpsFields.Estatus),
                ServerId = SqliteComando.Entero(reader, RegistroGpsFields.IdServer),
                IdUsuario = SqliteComando.Entero(reader, RegistroGpsFields.IdUsuario),
                Banderas = SqliteComando.Entero(reader, RegistroGpsFields.Banderas),
                Bateria = SqliteComando.Entero(reader, RegistroGpsFields.Bateria)
            };
        }

        private static void Llenar(SqliteCommand command, RegistroGps elemento)
        {
            command.Parameters.Add(SqliteComando.Parametro(RegistroGpsFields.Id, SqliteComando.IdNuevo(elemento.Id)));
            command.Parameters.Add(SqliteComando.Parametro(RegistroGpsFields.Latitud, elemento.Latitud));
            command.Parameters.Add(SqliteComando.Parametro(RegistroGpsFields.Longitud, elemento.Longitud));
            command.Parameters.Add(SqliteComando.Parametro(RegistroGpsFields.Velocidad, elemento.Velocidad));
            command.Parameters.Add(SqliteComando.Parametro(RegistroGpsFields.Altitud, elemento.Altitud));
            command.Parameters.Add(SqliteComando.Parametro(RegistroGpsFields.Rumbo, elemento.Rumbo));
            command.Parameters.Add(SqliteComando.Parametro(RegistroGpsFields.FechaGps, elemento.FechaGPS));
            command.Parameters.Add(SqliteComando.Parametro(RegistroGpsFields.FechaSistema, elemento.FechaSistema));
            command.Parameters.Add(SqliteComando.Parametro(RegistroGpsFields.UniqueId, SqliteComando.TextoGuid(elemento.UniqueId)));
            command.Parameters.Add(SqliteComando.Parametro(RegistroGpsFields.Estatus, elemento.Estatus));
            command.Parameters.Add(SqliteComando.Parametro(RegistroGpsFields.IdServer, elemento.ServerId));
            command.Parameters.Add(SqliteComando.Parametro(RegistroGpsFields.IdUsuario, elemento.IdUsuario));
            command.Parameters.Add(SqliteComando.Parametro(RegistroGpsFields.Banderas, elemento.Banderas));
            command.Parameters.Add(SqliteComando.Parametro(RegistroGpsFields.Bateria, elemento.Bateria));
        }

        private IList<RegistroGps> Leer(string condicion, params SqliteParameter[] parametros)
        {
            string error;
            var lista = SqliteComando.Leer(_connectionString,
                string.Format("SELECT * FROM {0} {1}", RegistroGpsFields.TableName, condicion), Get, out error, parametros);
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

        #region IDataManager impl

        /// <summary>
        /// Stores the position; an Id of zero or less gets the next one, which is written back to
        /// the position.
        /// </summary>
        public bool Insertar(RegistroGps elemento)
        {
            string error;
            var id = SqliteComando.Insertar(_connectionString,
                SqliteComando.InsertOrReplace(RegistroGpsFields.TableName, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            if (id > 0)
                elemento.Id = id;
            return id > 0;
        }

        public bool Insertar(IList<RegistroGps> elemento)
        {
            var ret = true;
            foreach (var e in elemento)
                ret &= Insertar(e);
            return ret;
        }

        public bool Update(RegistroGps elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString,
                string.Format("UPDATE {0} SET {1} WHERE {2}=@{2}", RegistroGpsFields.TableName,
                    SqliteComando.Asignaciones(Columnas.Skip(1).ToArray()), RegistroGpsFields.Id),
                new[] { elemento }, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool UpdateFromServer(IList<RegistroGps> elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString, SqliteComando.InsertOrReplace(RegistroGpsFields.TableName, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool Borrar()
        {
            return Ejecutar(string.Format("DELETE FROM {0}", RegistroGpsFields.TableName));
        }

        public bool Borrar(RegistroGps elemento)
        {
            return Borrar(new List<RegistroGps> { elemento });
        }

        public bool Borrar(IList<RegistroGps> elemento)
        {
            if (elemento.Count == 0)
                return true;
            string lista;
            var parametros = SqliteComando.ParametrosLista(RegistroGpsFields.Id, elemento.Select(z => z.Id), out lista);
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} IN ({2})", RegistroGpsFields.TableName, RegistroGpsFields.Id, lista), parametros);
        }

        public IList<RegistroGps> Load()
        {
            return Leer(string.Format("ORDER BY {0}", RegistroGpsFields.Id));
        }

        /// <summary>
        /// The positions with the given Ids, each once.
        /// </summary>
        public IList<RegistroGps> Load(IList<int> ids)
        {
            if (ids.Count == 0)
                return new List<RegistroGps>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(RegistroGpsFields.Id, ids.Distinct(), out lista);
            return Leer(string.Format("WHERE {0} IN ({1}) ORDER BY {0}", RegistroGpsFields.Id, lista), parametros);
        }

        /// <summary>
        /// The position with that Id, or null when none is stored.
        /// </summary>
        public RegistroGps Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault();
        }

        /// <summary>
        /// Reloads by Id; when no row has that Id the given element is returned.
        /// </summary>
        public RegistroGps Load(RegistroGps elemento)
        {
            return Load(elemento.Id) ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// Stores the position and gives it back as read from the table, with the Id it got (also
        /// written to the given position). When the insert fails the given position is returned.
        /// </summary>
        public RegistroGps InsertarRefetch(RegistroGps elemento)
        {
            if (!Insertar(elemento))
                return elemento;
            return Load(elemento);
        }

        /// <summary>
        /// The positions the server has not given an id yet, oldest first.
        /// </summary>
        public IList<RegistroGps> CargarNoEnviado()
        {
            return Leer(string.Format("WHERE {0} <= 0 ORDER BY {1}", RegistroGpsFields.IdServer, RegistroGpsFields.Id));
        }

        /// <summary>
        /// Stores the id the server gave the position with that local Id.
        /// </summary>
        public bool UpdateServerId(int id, int idServer)
        {
            return Ejecutar(string.Format("UPDATE {0} SET {1}=@{1} WHERE {2}=@{2}", RegistroGpsFields.TableName, RegistroGpsFields.IdServer, RegistroGpsFields.Id),
                SqliteComando.Parametro(RegistroGpsFields.IdServer, idServer),
                SqliteComando.Parametro(RegistroGpsFields.Id, id));
        }

        /// <summary>
        /// Stores the id the server gave the position with that UniqueId (batch sends match the
        /// answers by it).
        /// </summary>
        public bool UpdateServerId(Guid uniqueId, int idServer)
        {
            return Ejecutar(string.Format("UPDATE {0} SET {1}=@{1} WHERE {2}=@{2}", RegistroGpsFields.TableName, RegistroGpsFields.IdServer, RegistroGpsFields.UniqueId),
                SqliteComando.Parametro(RegistroGpsFields.IdServer, idServer),
                SqliteComando.Parametro(RegistroGpsFields.UniqueId, SqliteComando.TextoGuid(uniqueId)));
        }

        #endregion
    }
}
