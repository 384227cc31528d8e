using System;
using System.Collections.Generic;
using System.Linq;
using Midazo.Mobile.Business.Clases.Archivo;
using Mono.Data.Sqlite;
using VELRENIA.Data.Managers;

namespace Midazo.Mobile.Business.Data.Managers.Archivo
{
    /// <summary>
    /// Data access for the files the server offers for download (table ArchivoDescarga), by
    /// company, route or device, and whether each is already on the device (Descargado = 1). Each
    /// call opens its own connection; errors are caught and reported as false or an empty list,
    /// with the message in UltimoError.
    /// </summary>
    public class ArchivoDescargaManager : IDataManager<ArchivoDescarga>
    {
        #region Columnas

        private const string TABLE_NAME = "ArchivoDescarga";
        private const string COLUMN_ID = "Id";
        private const string COLUMN_NOMBRE_ARCHIVO = "NombreArchivo";
        private const string COLUMN_COMENTARIO = "Comentario";
        private const string COLUMN_ID_TIPO_ARCHIVO = "IdTipoArchivo";
        private const string COLUMN_ID_CLIENTE = "IdCliente";
        private const string COLUMN_ID_TAREA = "IdTarea";
        private const string COLUMN_ID_EMPRESA = "IdEmpresa";
        private const string COLUMN_ID_RUTA = "IdRuta";
        private const string COLUMN_ID_EQUIPO = "IdEquipo";
        private const string COLUMN_ESTATUS = "Estatus";
        private const string COLUMN_FECHA_CREACION = "FechaCreacion";
        private const string COLUMN_FECHA_ULTIMA_MODIFICACION = "FechaUltimaModificacion";
        private const string COLUMN_DESCARGADO = "Descargado";

        private static readonly string[] Columnas =
        {
            COLUMN_ID, COLUMN_NOMBRE_ARCHIVO, COLUMN_COMENTARIO, COLUMN_ID_TIPO_ARCHIVO, COLUMN_ID_CLIENTE, COLUMN_ID_TAREA,
            COLUMN_ID_EMPRESA, COLUMN_ID_RUTA, COLUMN_ID_EQUIPO, COLUMN_ESTATUS, COLUMN_FECHA_CREACION,
            COLUMN_FECHA_ULTIMA_MODIFICACION, COLUMN_DESCARGADO
        };

        #endregion

        private string _connectionString = string.Empty;

        public ArchivoDescargaManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The message of the last error, or null when the last call succeeded.
        /// </summary>
        public string UltimoError { get; private set; }

        /// <summary>
        /// The file's description; its content (Archivo) is not stored here.
        /// </summary>
        private static ArchivoDescarga Get(SqliteDataReader reader)
        {
            return new ArchivoDescarga
            {
                Id = SqliteComando.Entero(reader, COLUMN_ID),
                NombreArchivo = SqliteComando.Texto(reader, COLUMN_NOMBRE_ARCHIVO),
                Comentario = SqliteComando.Texto(reader, COLUMN_COMENTARIO),
                IdTipoArchivo = SqliteComando.Entero(reader, COLUMN_ID_TIPO_ARCHIVO),
                IdCliente = SqliteComando.Entero(reader, COLUMN_ID_CLIENTE),
                IdTarea = SqliteComando.Entero(reader, COLUMN_ID_TAREA),
                IdEmpresa = SqliteComando.Entero(reader, COLUMN_ID_EMPRESA),
                IdRuta = SqliteComando.Entero(reader, COLUMN_ID_RUTA),
                IdEquipo = SqliteComando.Entero(reader, COLUMN_ID_EQUIPO),
                Estatus = SqliteComando.Entero(reader, COLUMN_ESTATUS),
                FechaCreacion = SqliteComando.Fecha(reader, COLUMN_FECHA_CREACION),
                FechaUltimaModificacion = SqliteComando.Fecha(reader, COLUMN_FECHA_ULTIMA_MODIFICACION),
                Descargado = SqliteComando.Entero(reader, COLUMN_DESCARGADO)
            };
        }

        private static void Llenar(SqliteCommand command, ArchivoDescarga elemento)
        {
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_ID, elemento.Id));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_NOMBRE_ARCHIVO, elemento.NombreArchivo));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_COMENTARIO, elemento.Comentario));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_ID_TIPO_ARCHIVO, elemento.IdTipoArchivo));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_ID_CLIENTE, elemento.IdCliente));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_ID_TAREA, elemento.IdTarea));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_ID_EMPRESA, elemento.IdEmpresa));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_ID_RUTA, elemento.IdRuta));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_ID_EQUIPO, elemento.IdEquipo));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_ESTATUS, elemento.Estatus));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_FECHA_CREACION, elemento.FechaCreacion));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_FECHA_ULTIMA_MODIFICACION, elemento.FechaUltimaModificacion));
            command.Parameters.Add(SqliteComando.Parametro(COLUMN_DESCARGADO, elemento.Descargado));
        }

        private IList<ArchivoDescarga> Leer(string condicion, params SqliteParameter[] parametros)
        {
            string error;
            var lista = SqliteComando.Leer(_connectionString,
                string.Format("SELECT * FROM {0} {1}", TABLE_NAME, condicion), Get, out error, parametros);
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

        /// <summary>
        /// Sets Descargado for every file with that name (the same file may be listed for several
        /// companies).
        /// </summary>
        private bool UpdateDescargadoPorNombre(string nombreArchivo, int descargado)
        {
            return Ejecutar(string.Format("UPDATE {0} SET {1}=@{1} WHERE {2}=@{2}", TABLE_NAME, COLUMN_DESCARGADO, COLUMN_NOMBRE_ARCHIVO),
                SqliteComando.Parametro(COLUMN_DESCARGADO, descargado),
                SqliteComando.Parametro(COLUMN_NOMBRE_ARCHIVO, nombreArchivo));
        }

        #region IDataManager impl

        public bool Insertar(ArchivoDescarga elemento)
        {
            return Insertar(new List<ArchivoDescarga> { elemento });
        }

        /// <summary>
        /// Writes the files in one transaction; a file with the same Id is replaced.
        /// </summary>
        public bool Insertar(IList<ArchivoDescarga> elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString, SqliteComando.InsertOrReplace(TABLE_NAME, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool Update(ArchivoDescarga elemento)
        {
            return Insertar(elemento);
        }

        /// <summary>
        /// Stores the files the server lists (those changed since the last sync): each replaces
        /// the stored one with its Id, so a changed file counts as not downloaded again.
        /// </summary>
        public bool UpdateFromServer(IList<ArchivoDescarga> elemento)
        {
            return Insertar(elemento);
        }

        public bool Borrar()
        {
            return Ejecutar(string.Format("DELETE FROM {0}", TABLE_NAME));
        }

        public bool Borrar(ArchivoDescarga elemento)
        {
            return Borrar(new List<ArchivoDescarga> { elemento });
        }

        public bool Borrar(IList<ArchivoDescarga> elemento)
        {
            if (elemento.Count == 0)
                return true;
            string lista;
            var parametros = SqliteComando.ParametrosLista(COLUMN_ID, elemento.Select(z => z.Id), out lista);
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} IN ({2})", TABLE_NAME, COLUMN_ID, lista), parametros);
        }

        public IList<ArchivoDescarga> Load()
        {
            return Leer(string.Format("ORDER BY {0}", COLUMN_ID));
        }

        public IList<ArchivoDescarga> Load(IList<int> ids)
        {
            if (ids.Count == 0)
                return new List<ArchivoDescarga>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(COLUMN_ID, ids, out lista);
            return Leer(string.Format("WHERE {0} IN ({1})", COLUMN_ID, lista), parametros);
        }

        public ArchivoDescarga Load(int id)
        {
            return Load(new ArchivoDescarga { Id = id });
        }

        /// <summary>
        /// Reloads by Id; when no row has that Id the given element is returned.
        /// </summary>
        public ArchivoDescarga Load(ArchivoDescarga elemento)
        {
            return Load(new List<int> { elemento.Id }).FirstOrDefault() ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The files of the given companies (those visited today) not yet on the device.
        /// </summary>
        public IList<ArchivoDescarga> LoadArchivosParaDescargarHoy(List<int> idsEmpresa)
        {
            if (idsEmpresa.Count == 0)
                return new List<ArchivoDescarga>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(COLUMN_ID_EMPRESA, idsEmpresa, out lista);
            return Leer(string.Format("WHERE {0} IN ({1}) AND {2}=0 ORDER BY {3}", COLUMN_ID_EMPRESA, lista, COLUMN_DESCARGADO, COLUMN_ID), parametros);
        }

        /// <summary>
        /// The files offered for a company.
        /// </summary>
        public IList<ArchivoDescarga> LoadbyIdEmpresa(int idEmpresa)
        {
            return Leer(string.Format("WHERE {0}=@{0} ORDER BY {1}", COLUMN_ID_EMPRESA, COLUMN_NOMBRE_ARCHIVO),
                SqliteComando.Parametro(COLUMN_ID_EMPRESA, idEmpresa));
        }

        /// <summary>
        /// The files offered for a route.
        /// </summary>
        public IList<ArchivoDescarga> LoadbyIdRutas(int idRuta)
        {
            return Leer(string.Format("WHERE {0}=@{0} ORDER BY {1}", COLUMN_ID_RUTA, COLUMN_NOMBRE_ARCHIVO),
                SqliteComando.Parametro(COLUMN_ID_RUTA, idRuta));
        }

        /// <summary>
        /// Marks the file with that Id as on the device.
        /// </summary>
        public bool UpdateDescargado(int id)
        {
            return Ejecutar(string.Format("UPDATE {0} SET {1}=1 WHERE {2}=@{2}", TABLE_NAME, COLUMN_DESCARGADO, COLUMN_ID),
                SqliteComando.Parametro(COLUMN_ID, id));
        }

        /// <summary>
        /// Marks every file with that name as on the device.
        /// </summary>
        public bool UpdateDescargadoPorNombre(string nombreArchivo)
        {
            return UpdateDescargadoPorNombre(nombreArchivo, 1);
        }

        /// <summary>
        /// Marks every file with that name as not on the device, so it is fetched again.
        /// </summary>
        public bool UpdateNoDescargadoPorNombre(string nombreArchivo)
        {
            return UpdateDescargadoPorNombre(nombreArchivo, 0);
        }

        #endregion
    }
}
