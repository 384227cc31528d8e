using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the device's own registration (table Equipo, one row once the device is
    /// registered). Each call opens its own connection; errors are caught and reported as false or
    /// an empty list, with the message in UltimoError.
    /// </summary>
    public class EquipoManager : IDataManager<Equipo>
    {
        #region Columnas

        private const string TABLE_NAME = "Equipo";
        private const string COLUMN_ID = "Id";
        private const string COLUMN_IMEI = "Imei";
        private const string COLUMN_IMSI = "Imsi";
        private const string COLUMN_DEVICE_ID = "DeviceId";
        private const string COLUMN_NUMERO_SERIE = "NumeroSerie";
        private const string COLUMN_TELEFONO = "Telefono";
        private const string COLUMN_TOKEN = "Token";
        private const string COLUMN_VERSION = "Version";
        private const string COLUMN_ESTATUS = "Estatus";

        private static readonly string[] Columnas =
        {
            COLUMN_ID, COLUMN_IMEI, COLUMN_IMSI, COLUMN_DEVICE_ID, COLUMN_NUMERO_SERIE,
            COLUMN_TELEFONO, COLUMN_TOKEN, COLUMN_VERSION, COLUMN_ESTATUS
        };

        #endregion

        private string _connectionString = string.Empty;

        public EquipoManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The message of the last error, or null when the last call succeeded.
        /// </summary>
        public string UltimoError { get; private set; }

        private Equipo Get(SqliteDataReader reader)
        {
            return new Equipo
            {
                Id = SqliteComando.Entero(reader, COLUMN_ID),
                Imei = SqliteComando.Texto(reader, COLUMN_IMEI),
                Imsi = SqliteComando.Texto(reader, COLUMN_IMSI),
                DeviceId = SqliteComando.Guid(reader, COLUMN_DEVICE_ID),
                NumeroSerie = SqliteComando.Texto(reader, COLUMN_NUMERO_SERIE),
                Telefono = SqliteComando.Texto(reader, COLUMN_TELEFONO),
                Token = SqliteComando.Guid(reader, COLUMN_TOKEN),
                Version = SqliteComando.Texto(reader, COLUMN_VERSION),
                Estatus = SqliteComando.Entero(reader, COLUMN_ESTATUS)
            };
        }

        private static void Llenar(SqliteCommand command, Equipo elemento)
        {
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_ID, SqliteComando.IdNuevo(elemento.Id)));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_IMEI, elemento.Imei));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_IMSI, elemento.Imsi));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_DEVICE_ID, SqliteComando.TextoGuid(elemento.DeviceId)));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_NUMERO_SERIE, elemento.NumeroSerie));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_TELEFONO, elemento.Telefono));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_TOKEN, SqliteComando.TextoGuid(elemento.Token)));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_VERSION, elemento.Version));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_ESTATUS, elemento.Estatus));
        }

        private IList<Equipo> Leer(string condicion, params SqliteParameter[] parametros)
        {
            string error;
            var lista = SqliteComando.Leer(_connectionString,
                string.Format("SELECT * FROM {0} {1}", TABLE_NAME, condicion), Get, out error, parametros);
            UltimoError = error;
            return lista;
        }

        #region IDataManager impl

        /// <summary>
        /// Stores the registered device. An Id of zero or less gets the next rowid.
        /// </summary>
        public bool Insertar(Equipo elemento)
        {
            return Insertar(new List<Equipo> { elemento });
        }

        public bool Insertar(IList<Equipo> elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString, SqliteComando.InsertOrReplace(TABLE_NAME, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool Update(Equipo elemento)
        {
            string error;
            var columnas = Columnas.Skip(1).ToArray();
            var ret = SqliteComando.EjecutarLote(_connectionString,
                string.Format("UPDATE {0} SET {1} WHERE {2}=@{2}", TABLE_NAME, SqliteComando.Asignaciones(columnas), COLUMN_ID),
                new[] { elemento }, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool UpdateFromServer(IList<Equipo> elemento)
        {
            return Insertar(elemento);
        }

        /// <summary>
        /// Deletes the device rows; registration deletes before it inserts so one row remains.
        /// </summary>
        public bool Borrar()
        {
            string error;
            var ret = SqliteComando.Ejecutar(_connectionString, string.Format("DELETE FROM {0}", TABLE_NAME), out error);
            UltimoError = error;
            return ret;
        }

        public bool Borrar(Equipo elemento)
        {
            return Borrar(new List<Equipo> { elemento });
        }

        public bool Borrar(IList<Equipo> elemento)
        {
            if (elemento.Count == 0)
                return true;
            string lista, error;
            var parametros = SqliteComando.ParametrosLista(COLUMN_ID, elemento.Select(z => z.Id), out lista);
            var ret = SqliteComando.Ejecutar(_connectionString,
                string.Format("DELETE FROM {0} WHERE {1} IN ({2})", TABLE_NAME, COLUMN_ID, lista), out error, parametros);
            UltimoError = error;
            return ret;
        }

        public IList<Equipo> Load()
        {
            return Leer(string.Format("ORDER BY {0}", COLUMN_ID));
        }

        public IList<Equipo> Load(IList<int> ids)
        {
            if (ids.Count == 0)
                return new List<Equipo>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(COLUMN_ID, ids, out lista);
            return Leer(string.Format("WHERE {0} IN ({1})", COLUMN_ID, lista), parametros);
        }

        public Equipo Load(int id)
        {
            return Load(new Equipo { Id = id });
        }

        /// <summary>
        /// Reloads by Id; when no row has that Id the given element is returned.
        /// </summary>
        public Equipo Load(Equipo elemento)
        {
            return Load(new List<int> { elemento.Id }).FirstOrDefault() ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The registered device (the first row). Never null: before registration it is a new
        /// Equipo, whose DeviceId is Guid.Empty.
        /// </summary>
        public Equipo LoadEquipo()
        {
            return Load().FirstOrDefault() ?? new Equipo();
        }

        #endregion
    }
}
