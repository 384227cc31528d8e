using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the forms assigned on the device to its own stops (table
    /// RutaElementoFormatoLocal). IdServer stays -1 until the server gives the form an id. Each
    /// call opens its own connection; errors are caught and reported as false or an empty list,
    /// with the message in UltimoError.
    /// </summary>
    public class RutaElementoFormatoLocalManager : IDataManager<RutaElementoFormatoLocal>
    {
        private string _connectionString = string.Empty;

        private static readonly string[] Columnas =
        {
            RutaElementoFormatoLocalFields.Id, RutaElementoFormatoLocalFields.IdFormato, RutaElementoFormatoLocalFields.IdRutaElemento,
            RutaElementoFormatoLocalFields.EstatusCumplimiento, RutaElementoFormatoLocalFields.FechaFinProgramada,
            RutaElementoFormatoLocalFields.Observaciones, RutaElementoFormatoLocalFields.FechaCreacionEnEquipo,
            RutaElementoFormatoLocalFields.GuidId, RutaElementoFormatoLocalFields.IdServer, RutaElementoFormatoLocalFields.IdTipo,
            RutaElementoFormatoLocalFields.Clave, RutaElementoFormatoLocalFields.Descripcion
        };

        public RutaElementoFormatoLocalManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The message of the last error, or null when the last call succeeded.
        /// </summary>
        public string UltimoError { get; private set; }

        private static RutaElementoFormatoLocal Get(SqliteDataReader reader)
        {
            return new RutaElementoFormatoLocal
            {
                Id = SqliteComando.Entero(reader, RutaElementoFormatoLocalFields.Id),
                IdFormato = SqliteComando.Entero(reader, RutaElementoFormatoLocalFields.IdFormato),
                IdRutaElemento = SqliteComando.Entero(reader, RutaElementoFormatoLocalFields.IdRutaElemento),
                EstatusCumplimiento = SqliteComando.Entero(reader, RutaElementoFormatoLocalFields.EstatusCumplimiento),
                FechaFinProgramada = SqliteComando.Fecha(reader, RutaElementoFormatoLocalFields.FechaFinProgramada),
                Observaciones = SqliteComando.Texto(reader, RutaElementoFormatoLocalFields.Observaciones),
                FechaCreacionEnEquipo = SqliteComando.Fecha(reader, RutaElementoFormatoLocalFields.FechaCreacionEnEquipo),
                GuidId = SqliteComando.Guid(reader, RutaElementoFormatoLocalFields.GuidId),
                IdServer = SqliteComando.Entero(reader, RutaElementoFormatoLocalFields.IdServer),
                IdTipo = SqliteComando.Entero(reader, RutaElementoFormatoLocalFields.IdTipo),
                Clave = SqliteComando.Texto(reader, RutaElementoFormatoLocalFields.Clave),
                Descripcion = SqliteComando.Texto(reader, RutaElementoFormatoLocalFields.Descripcion)
            };
        }

        private static void Llenar(SqliteCommand command, RutaElementoFormatoLocal elemento)
        {
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoLocalFields.Id, SqliteComando.IdNuevo(elemento.Id)));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoLocalFields.IdFormato, elemento.IdFormato));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoLocalFields.IdRutaElemento, elemento.IdRutaElemento));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoLocalFields.EstatusCumplimiento, elemento.EstatusCumplimiento));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoLocalFields.FechaFinProgramada, elemento.FechaFinProgramada));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoLocalFields.Observaciones, elemento.Observaciones));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoLocalFields.FechaCreacionEnEquipo, elemento.FechaCreacionEnEquipo));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoLocalFields.GuidId, SqliteComando.TextoGuid(elemento.GuidId)));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoLocalFields.IdServer, elemento.IdServer));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoLocalFields.IdTipo, elemento.IdTipo));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoLocalFields.Clave, elemento.Clave));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFormatoLocalFields.Descripcion, elemento.Descripcion));
        }

        private IList<RutaElementoFormatoLocal> Leer(string condicion, params SqliteParameter[] parametros)
        {
            string error;
            var lista = SqliteComando.Leer(_connectionString,
                string.Format("SELECT * FROM {0} {1}", RutaElementoFormatoLocalFields.TableName, condicion), Get, out error, parametros);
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
        /// Stores a form assigned on the device; an Id of zero or less gets the next one, which is
        /// written back to the element.
        /// </summary>
        public bool Insertar(RutaElementoFormatoLocal elemento)
        {
            string error;
            var id = SqliteComando.Insertar(_connectionString,
                SqliteComando.InsertOrReplace(RutaElementoFormatoLocalFields.TableName, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            if (id > 0)
                elemento.Id = id;
            return id > 0;
        }

        public bool Insertar(IList<RutaElementoFormatoLocal> elemento)
        {
            var ret = true;
            foreach (var e in elemento)
                ret &= Insertar(e);
            return ret;
        }

        public bool Update(RutaElementoFormatoLocal elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString,
                string.Format("UPDATE {0} SET {1} WHERE {2}=@{2}", RutaElementoFormatoLocalFields.TableName,
                    SqliteComando.Asignaciones(Columnas.Skip(1).ToArray()), RutaElementoFormatoLocalFields.Id),
                new[] { elemento }, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool UpdateFromServer(IList<RutaElementoFormatoLocal> elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString, SqliteComando.InsertOrReplace(RutaElementoFormatoLocalFields.TableName, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool Borrar()
        {
            return Ejecutar(string.Format("DELETE FROM {0}", RutaElementoFormatoLocalFields.TableName));
        }

        public bool Borrar(RutaElementoFormatoLocal elemento)
        {
            return Borrar(new List<RutaElementoFormatoLocal> { elemento });
        }

        public bool Borrar(IList<RutaElementoFormatoLocal> elemento)
        {
            if (elemento.Count == 0)
                return true;
            string lista;
            var parametros = SqliteComando.ParametrosLista(RutaElementoFormatoLocalFields.Id, elemento.Select(z => z.Id), out lista);
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} IN ({2})", RutaElementoFormatoLocalFields.TableName, RutaElementoFormatoLocalFields.Id, lista), parametros);
        }

        public IList<RutaElementoFormatoLocal> Load()
        {
            return Leer(string.Format("ORDER BY {0}", RutaElementoFormatoLocalFields.Id));
        }

        public IList<RutaElementoFormatoLocal> Load(IList<int> ids)
        {
            if (ids.Count == 0)
                return new List<RutaElementoFormatoLocal>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(RutaElementoFormatoLocalFields.Id, ids, out lista);
            return Leer(string.Format("WHERE {0} IN ({1})", RutaElementoFormatoLocalFields.Id, lista), parametros);
        }

        /// <summary>
        /// The form with that Id. Never null: an unknown Id gives a new RutaElementoFormatoLocal,
        /// whose IdServer is -1.
        /// </summary>
        public RutaElementoFormatoLocal Load(int id)
        {
            return Load(new List<int> { id }).FirstOrDefault() ?? new RutaElementoFormatoLocal();
        }

        /// <summary>
        /// Reloads by Id; when no row has that Id the given element is returned.
        /// </summary>
        public RutaElementoFormatoLocal Load(RutaElementoFormatoLocal elemento)
        {
            return Load(new List<int> { elemento.Id }).FirstOrDefault() ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The forms of the given device stops, by stop and Id.
        /// </summary>
        public List<RutaElementoFormatoLocal> LoadByRutaElementoId(int[] idsRutaElemento)
        {
            if (idsRutaElemento.Length == 0)
                return new List<RutaElementoFormatoLocal>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(RutaElementoFormatoLocalFields.IdRutaElemento, idsRutaElemento, out lista);
            return Leer(string.Format("WHERE {0} IN ({1}) ORDER BY {0},{2}", RutaElementoFormatoLocalFields.IdRutaElemento, lista,
                RutaElementoFormatoLocalFields.Id), parametros).ToList();
        }

        /// <summary>
        /// Stores the id the server gave the form.
        /// </summary>
        public bool UpdateServerId(int idRutaElementoFormato, int idServer)
        {
            return Ejecutar(string.Format("UPDATE {0} SET {1}=@{1} WHERE {2}=@{2}", RutaElementoFormatoLocalFields.TableName,
                    RutaElementoFormatoLocalFields.IdServer, RutaElementoFormatoLocalFields.Id),
                SqliteComando.Parametro(RutaElementoFormatoLocalFields.IdServer, idServer),
                SqliteComando.Parametro(RutaElementoFormatoLocalFields.Id, idRutaElementoFormato));
        }

        #endregion
    }
}
