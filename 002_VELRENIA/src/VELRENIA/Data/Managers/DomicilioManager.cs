using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the companies' addresses (table Domicilio), which the route elements point
    /// at. Each call opens its own connection; errors are caught and reported as false or an empty
    /// list, with the message in UltimoError.
    /// </summary>
    public class DomicilioManager : IDataManager<Domicilio>
    {
        private string _connectionString = string.Empty;

        private static readonly string[] Columnas =
        {
            DomicilioFields.Id, DomicilioFields.Clave, DomicilioFields.Observaciones, DomicilioFields.Calle,
            DomicilioFields.Nombre, DomicilioFields.NumeroExterior, DomicilioFields.NumeroInterior,
            DomicilioFields.Colonia, DomicilioFields.Entrecalles, DomicilioFields.Municipio, DomicilioFields.Estado,
            DomicilioFields.Pais, DomicilioFields.IdEmpresa, DomicilioFields.IdDomicilioPadre, DomicilioFields.Telefono,
            DomicilioFields.IdTipoDomicilio, DomicilioFields.Latitud, DomicilioFields.Longitud,
            DomicilioFields.CodigoPostal, DomicilioFields.Zona
        };

        public DomicilioManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The message of the last error, or null when the last call succeeded.
        /// </summary>
        public string UltimoError { get; private set; }

        internal static Domicilio Get(SqliteDataReader reader)
        {
            return new Domicilio
            {
                Id = SqliteComando.Entero(reader, DomicilioFields.Id),
                Clave = SqliteComando.Texto(reader, DomicilioFields.Clave),
                Observaciones = SqliteComando.Texto(reader, DomicilioFields.Observaciones),
                Calle = SqliteComando.Texto(reader, DomicilioFields.Calle),
                Nombre = SqliteComando.Texto(reader, DomicilioFields.Nombre),
                NumeroExterior = SqliteComando.Texto(reader, DomicilioFields.NumeroExterior),
                NumeroInterior = SqliteComando.Texto(reader, DomicilioFields.NumeroInterior),
                Colonia = SqliteComando.Texto(reader, DomicilioFields.Colonia),
                Entrecalles = SqliteComando.Texto(reader, DomicilioFields.Entrecalles),
                Municipio = SqliteComando.Texto(reader, DomicilioFields.Municipio),
                Estado = SqliteComando.Texto(reader, DomicilioFields.Estado),
                Pais = SqliteComando.Texto(reader, DomicilioFields.Pais),
                IdEmpresa = SqliteComando.Entero(reader, DomicilioFields.IdEmpresa),
                IdDomicilioPadre = SqliteComando.Entero(reader, DomicilioFields.IdDomicilioPadre),
                Telefono = SqliteComando.Texto(reader, DomicilioFields.Telefono),
                IdTipoDomicilio = SqliteComando.Entero(reader, DomicilioFields.IdTipoDomicilio),
                Latitud = SqliteComando.Doble(reader, DomicilioFields.Latitud),
                Longitud = SqliteComando.Doble(reader, DomicilioFields.Longitud),
                CodigoPostal = SqliteComando.Texto(reader, DomicilioFields.CodigoPostal),
                Zona = SqliteComando.Texto(reader, DomicilioFields.Zona)
            };
        }

        private static void Llenar(SqliteCommand command, Domicilio elemento)
        {
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.Id, elemento.Id));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.Clave, elemento.Clave));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.Observaciones, elemento.Observaciones));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.Calle, elemento.Calle));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.Nombre, elemento.Nombre));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.NumeroExterior, elemento.NumeroExterior));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.NumeroInterior, elemento.NumeroInterior));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.Colonia, elemento.Colonia));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.Entrecalles, elemento.Entrecalles));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.Municipio, elemento.Municipio));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.Estado, elemento.Estado));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.Pais, elemento.Pais));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.IdEmpresa, elemento.IdEmpresa));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.IdDomicilioPadre, elemento.IdDomicilioPadre));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.Telefono, elemento.Telefono));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.IdTipoDomicilio, elemento.IdTipoDomicilio));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.Latitud, elemento.Latitud));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.Longitud, elemento.Longitud));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.CodigoPostal, elemento.CodigoPostal));
            command.Parameters.Add(SqliteComando.Parametro(DomicilioFields.Zona, elemento.Zona));
        }

        private IList<Domicilio> Leer(string condicion, params SqliteParameter[] parametros)
        {
            string error;
            var lista = SqliteComando.Leer(_connectionString,
                string.Format("SELECT * FROM {0} {1}", DomicilioFields.TableName, condicion), Get, out error, parametros);
            UltimoError = error;
            return lista;
        }

        #region IDataManager impl

        public bool Insertar(Domicilio elemento)
        {
            return Insertar(new List<Domicilio> { elemento });
        }

        /// <summary>
        /// Writes the addresses in one transaction; an address with the same Id is replaced.
        /// </summary>
        public bool Insertar(IList<Domicilio> elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString, SqliteComando.InsertOrReplace(DomicilioFields.TableName, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool Update(Domicilio elemento)
        {
            return Insertar(elemento);
        }

        /// <summary>
        /// Stores the addresses the server sent (those changed since the last sync): each
        /// replaces the stored one with its Id, the others stay.
        /// </summary>
        public bool UpdateFromServer(IList<Domicilio> elemento)
        {
            return Insertar(elemento);
        }

        public bool Borrar()
        {
            string error;
            var ret = SqliteComando.Ejecutar(_connectionString, string.Format("DELETE FROM {0}", DomicilioFields.TableName), out error);
            UltimoError = error;
            return ret;
        }

        public bool Borrar(Domicilio elemento)
        {
            return Borrar(new List<Domicilio> { elemento });
        }

        public bool Borrar(IList<Domicilio> elemento)
        {
            if (elemento.Count == 0)
                return true;
            string lista, error;
            var parametros = SqliteComando.ParametrosLista(DomicilioFields.Id, elemento.Select(z => z.Id), out lista);
            var ret = SqliteComando.Ejecutar(_connectionString,
                string.Format("DELETE FROM {0} WHERE {1} IN ({2})", DomicilioFields.TableName, DomicilioFields.Id, lista), out error, parametros);
            UltimoError = error;
            return ret;
        }

        public IList<Domicilio> Load()
        {
            return Leer(string.Empty);
        }

        public IList<Domicilio> Load(IList<int> ids)
        {
            if (ids.Count == 0)
                return new List<Domicilio>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(DomicilioFields.Id, ids, out lista);
            return Leer(string.Format("WHERE {0} IN ({1})", DomicilioFields.Id, lista), parametros);
        }

        public Domicilio Load(int id)
        {
            return Load(new Domicilio { Id = id });
        }

        /// <summary>
        /// Reloads by Id; when no row has that Id the given element is returned.
        /// </summary>
        public Domicilio Load(Domicilio elemento)
        {
            return Load(new List<int> { elemento.Id }).FirstOrDefault() ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The companies with a visit on the given day (text as DateTime.ToString("yyyy/MM/dd")
        /// writes it), found through the addresses of the route elements, server and local,
        /// scheduled that day.
        /// </summary>
        public List<int> GetIdsEmpresas(string fecha)
        {
            DateTime dia;
            if (!RutaElementoManager.TryFecha(fecha, out dia))
                return new List<int>();

            string error;
            var ids = SqliteComando.Leer(_connectionString,
                string.Format("SELECT DISTINCT d.{0} FROM {1} d WHERE d.{2} IN " +
                    "(SELECT {3} FROM {4} WHERE {5} >= @Desde AND {5} < @Hasta UNION SELECT {3} FROM {6} WHERE {5} >= @Desde AND {5} < @Hasta)",
                    DomicilioFields.IdEmpresa, DomicilioFields.TableName, DomicilioFields.Id,
                    RutaElementoFields.IdDomicilio, RutaElementoFields.TableName, RutaElementoFields.FechaProgramada,
                    RutaElementoLocalFields.TableName),
                reader => SqliteComando.Entero(reader, DomicilioFields.IdEmpresa),
                out error,
                SqliteComando.Parametro("Desde", dia.Date),
                SqliteComando.Parametro("Hasta", dia.Date.AddDays(1)));
            UltimoError = error;
            return ids;
        }

        #endregion
    }
}
