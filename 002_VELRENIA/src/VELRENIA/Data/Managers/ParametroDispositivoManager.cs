using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the device parameters (table DispositivoParametros): name/value pairs the
    /// server sends, looked up by their name (the "llave"). Each call opens its own connection;
    /// errors are caught and reported as false or an empty list, with the message in UltimoError.
    /// </summary>
    public class ParametroDispositivoManager : IDataManager<ParametroDispositivo>
    {
        private string _connectionString = string.Empty;

        private static readonly string[] Columnas =
        {
            ParametroDispositivoFields.Id, ParametroDispositivoFields.Estatus,
            ParametroDispositivoFields.Nombre, ParametroDispositivoFields.Valor
        };

        public ParametroDispositivoManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The message of the last error, or null when the last call succeeded.
        /// </summary>
        public string UltimoError { get; private set; }

        private ParametroDispositivo Get(SqliteDataReader reader)
        {
            return new ParametroDispositivo
            {
                Id = SqliteComando.Entero(reader, ParametroDispositivoFields.Id),
                Estatus = SqliteComando.Entero(reader, ParametroDispositivoFields.Estatus),
                Nombre = SqliteComando.Texto(reader, ParametroDispositivoFields.Nombre),
                Valor = SqliteComando.Texto(reader, ParametroDispositivoFields.Valor)
            };
        }

        private static void Llenar(SqliteCommand command, ParametroDispositivo elemento)
        {
            command.Parameters.Add(SqliteComando.Parametro(ParametroDispositivoFields.Id, SqliteComando.IdNuevo(elemento.Id)));
            command.Parameters.Add(SqliteComando.Parametro(ParametroDispositivoFields.Estatus, elemento.Estatus));
            command.Parameters.Add(SqliteComando.Parametro(ParametroDispositivoFields.Nombre, elemento.Nombre));
            command.Parameters.Add(SqliteComando.Parametro(ParametroDispositivoFields.Valor, elemento.Valor));
        }

        private IList<ParametroDispositivo> Leer(string condicion, params SqliteParameter[] parametros)
        {
            string error;
            var lista = SqliteComando.Leer(_connectionString,
                string.Format("SELECT * FROM {0} {1}", ParametroDispositivoFields.TableName, condicion), Get, out error, parametros);
            UltimoError = error;
            return lista;
        }

        #region IDataManager impl

        public bool Insertar(ParametroDispositivo elemento)
        {
            return Insertar(new List<ParametroDispositivo> { elemento });
        }

        /// <summary>
        /// Writes the parameters in one transaction; a row with the same Id is replaced.
        /// </summary>
        public bool Insertar(IList<ParametroDispositivo> elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString,
                SqliteComando.InsertOrReplace(ParametroDispositivoFields.TableName, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        /// <summary>
        /// Sets the value of the parameter with the element's name (its key), so the caller
        /// needs no Id: Update(new ParametroDispositivo { Nombre = "702", Valor = "0" }).
        /// </summary>
        public bool Update(ParametroDispositivo elemento)
        {
            string error;
            var ret = SqliteComando.Ejecutar(_connectionString,
                string.Format("UPDATE {0} SET {1}=@{1} WHERE {2}=@{2}", ParametroDispositivoFields.TableName,
                    ParametroDispositivoFields.Valor, ParametroDispositivoFields.Nombre),
                out error,
                SqliteComando.Parametro(ParametroDispositivoFields.Valor, elemento.Valor),
                SqliteComando.Parametro(ParametroDispositivoFields.Nombre, elemento.Nombre));
            UltimoError = error;
            return ret;
        }

        /// <summary>
        /// Stores what the server sent: each parameter replaces the stored one with its Id, the
        /// others stay.
        /// </summary>
        public bool UpdateFromServer(IList<ParametroDispositivo> elemento)
        {
            return Insertar(elemento);
        }

        public bool Borrar()
        {
            string error;
            var ret = SqliteComando.Ejecutar(_connectionString,
                string.Format("DELETE FROM {0}", ParametroDispositivoFields.TableName), out error);
            UltimoError = error;
            return ret;
        }

        public bool Borrar(ParametroDispositivo elemento)
        {
            return Borrar(new List<ParametroDispositivo> { elemento });
        }

        public bool Borrar(IList<ParametroDispositivo> elemento)
        {
            if (elemento.Count == 0)
                return true;
            string lista, error;
            var parametros = SqliteComando.ParametrosLista(ParametroDispositivoFields.Id, elemento.Select(z => z.Id), out lista);
            var ret = SqliteComando.Ejecutar(_connectionString,
                string.Format("DELETE FROM {0} WHERE {1} IN ({2})", ParametroDispositivoFields.TableName, ParametroDispositivoFields.Id, lista),
                out error, parametros);
            UltimoError = error;
            return ret;
        }

        public IList<ParametroDispositivo> Load()
        {
            return Leer(string.Empty);
        }

        public IList<ParametroDispositivo> Load(IList<int> ids)
        {
            if (ids.Count == 0)
                return new List<ParametroDispositivo>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(ParametroDispositivoFields.Id, ids, out lista);
            return Leer(string.Format("WHERE {0} IN ({1})", ParametroDispositivoFields.Id, lista), parametros);
        }

        public ParametroDispositivo Load(int id)
        {
            return Load(new ParametroDispositivo { Id = id });
        }

        /// <summary>
        /// Reloads by Id; when no row has that Id the given element is returned.
        /// </summary>
        public ParametroDispositivo Load(ParametroDispositivo elemento)
        {
            return Load(new List<int> { elemento.Id }).FirstOrDefault() ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The parameters whose name is the given key, e.g. GetByLlave("urllogo"); callers take
        /// the first.
        /// </summary>
        public IList<ParametroDispositivo> GetByLlave(string llave)
        {
            return Leer(string.Format("WHERE {0}=@{0} ORDER BY {1}", ParametroDispositivoFields.Nombre, ParametroDispositivoFields.Id),
                SqliteComando.Parametro(ParametroDispositivoFields.Nombre, llave));
        }

        #endregion
    }
}
