using System;
using System.Collections.Generic;
using System.Linq;
using Midazo.Mobile.Business.Business.Enums;
using Mono.Data.Sqlite;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Fields;

namespace VELRENIA.Data.Managers
{
    /// <summary>
    /// Data access for the routes (profiles) assigned to the device (table Ruta) and for a route
    /// read whole with its stops. Each call opens its own connection; errors are caught and
    /// reported as false or an empty list, with the message in UltimoError.
    /// </summary>
    public class RutaManager : IDataManager<Ruta>
    {
        private string _connectionString = string.Empty;

        private static readonly string[] Columnas =
        {
            RutaFields.Id, RutaFields.Nombre, RutaFields.Clave, RutaFields.Tiempo, RutaFields.Distancia,
            RutaFields.IdEmpresa, RutaFields.Tipo, RutaFields.IdCentroDistribucion
        };

        public RutaManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The message of the last error, or null when the last call succeeded.
        /// </summary>
        public string UltimoError { get; private set; }

        private static Ruta Get(SqliteDataReader reader)
        {
            return new Ruta
            {
                Id = SqliteComando.Entero(reader, RutaFields.Id),
                Nombre = SqliteComando.Texto(reader, RutaFields.Nombre),
                Clave = SqliteComando.Texto(reader, RutaFields.Clave),
                Tiempo = SqliteComando.Entero(reader, RutaFields.Tiempo),
                Distancia = SqliteComando.Entero(reader, RutaFields.Distancia),
                IdEmpresa = SqliteComando.Entero(reader, RutaFields.IdEmpresa),
                Tipo = SqliteComando.Entero(reader, RutaFields.Tipo),
                IdCentroDistribucion = SqliteComando.Entero(reader, RutaFields.IdCentroDistribucion)
            };
        }

        private static void Llenar(SqliteCommand command, Ruta elemento)
        {
            command.Parameters.Add(SqliteComando.Parametro(RutaFields.Id, elemento.Id));
            command.Parameters.Add(SqliteComando.Parametro(RutaFields.Nombre, elemento.Nombre));
            command.Parameters.Add(SqliteComando.Parametro(RutaFields.Clave, elemento.Clave));
            command.Parameters.Add(SqliteComando.Parametro(RutaFields.Tiempo, elemento.Tiempo));
            command.Parameters.Add(SqliteComando.Parametro(RutaFields.Distancia, elemento.Distancia));
            command.Parameters.Add(SqliteComando.Parametro(RutaFields.IdEmpresa, elemento.IdEmpresa));
            command.Parameters.Add(SqliteComando.Parametro(RutaFields.Tipo, elemento.Tipo));
            command.Parameters.Add(SqliteComando.Parametro(RutaFields.IdCentroDistribucion, elemento.IdCentroDistribucion));
        }

        private IList<Ruta> Leer(string condicion, params SqliteParameter[] parametros)
        {
            string error;
            var lista = SqliteComando.Leer(_connectionString,
                string.Format("SELECT * FROM {0} {1}", RutaFields.TableName, condicion), Get, out error, parametros);
            UltimoError = error;
            return lista;
        }

        /// <summary>
        /// The route with its stops (as RutaElementoManager.LeerElementosTotal reads them), each
        /// stop pointing back at the route.
        /// </summary>
        private Ruta LeerTotal(int idRuta, string zona, DateTime? dia)
        {
            var ruta = Load(idRuta);
            var elementos = new RutaElementoManager(_connectionString).LeerElementosTotal(idRuta, zona, dia);
            foreach (var elemento in elementos)
                elemento.Ruta = ruta;
            ruta.SetElementos(elementos);
            return ruta;
        }

        #region IDataManager impl

        public bool Insertar(Ruta elemento)
        {
            return Insertar(new List<Ruta> { elemento });
        }

        /// <summary>
        /// Writes the routes in one transaction; a route with the same Id is replaced.
        /// </summary>
        public bool Insertar(IList<Ruta> elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString, SqliteComando.InsertOrReplace(RutaFields.TableName, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool Update(Ruta elemento)
        {
            return Insertar(elemento);
        }

        /// <summary>
        /// Stores the routes the server sent (those changed since the last sync): each replaces
        /// the stored one with its Id, the others stay.
        /// </summary>
        public bool UpdateFromServer(IList<Ruta> elemento)
        {
            return Insertar(elemento);
        }

        public bool Borrar()
        {
            string error;
            var ret = SqliteComando.Ejecutar(_connectionString, string.Format("DELETE FROM {0}", RutaFields.TableName), out error);
            UltimoError = error;
            return ret;
        }

        public bool Borrar(Ruta elemento)
        {
            return Borrar(new List<Ruta> { elemento });
        }

        public bool Borrar(IList<Ruta> elemento)
        {
            if (elemento.Count == 0)
                return true;
            string lista, error;
            var parametros = SqliteComando.ParametrosLista(RutaFields.Id, elemento.Select(z => z.Id), out lista);
            var ret = SqliteComando.Ejecutar(_connectionString,
                string.Format("DELETE FROM {0} WHERE {1} IN ({2})", RutaFields.TableName, RutaFields.Id, lista), out error, parametros);
            UltimoError = error;
            return ret;
        }

        /// <summary>
        /// Every route, without its stops, by Id.
        /// </summary>
        public IList<Ruta> Load()
        {
            return Leer(string.Format("ORDER BY {0}", RutaFields.Id));
        }

        public IList<Ruta> Load(IList<int> ids)
        {
            if (ids.Count == 0)
                return new List<Ruta>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(RutaFields.Id, ids, out lista);
            return Leer(string.Format("WHERE {0} IN ({1})", RutaFields.Id, lista), parametros);
        }

        /// <summary>
        /// The route without its stops. Never null: an unknown Id gives a new Ruta with that Id.
        /// </summary>
        public Ruta Load(int id)
        {
            return Load(new Ruta(id));
        }

        /// <summary>
        /// Reloads by Id; when no row has that Id the given element is returned.
        /// </summary>
        public Ruta Load(Ruta elemento)
        {
            return Load(new List<int> { elemento.Id }).FirstOrDefault() ?? elemento;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The route with all its stops, server and device ones, each with its address and
        /// company, forms and accounts.
        /// </summary>
        public Ruta LeerRutaTotal(int idRuta)
        {
            return LeerTotal(idRuta, null, null);
        }

        /// <summary>
        /// The route with the stops of one zone only.
        /// </summary>
        public Ruta LeerRutaZonaTotal(int idRuta, string zona)
        {
            return LeerTotal(idRuta, zona ?? string.Empty, null);
        }

        /// <summary>
        /// The route with the stops of one day only; the day is written as the zone screen lists
        /// it ("yyyy/MM/dd"). A day that cannot be read gives the route without stops.
        /// </summary>
        public Ruta LeerRutaFechaTotal(int idRuta, string fecha)
        {
            DateTime dia;
            if (RutaElementoManager.TryFecha(fecha, out dia))
                return LeerTotal(idRuta, null, dia);
            var ruta = Load(idRuta);
            ruta.SetElementos(new List<RutaElemento>());
            return ruta;
        }

        /// <summary>
        /// The routes of the given types (Ruta.Tipo), by Id.
        /// </summary>
        public IList<Ruta> LoadByType(int[] tipos)
        {
            if (tipos.Length == 0)
                return new List<Ruta>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(RutaFields.Tipo, tipos, out lista);
            return Leer(string.Format("WHERE {0} IN ({1}) ORDER BY {2}", RutaFields.Tipo, lista, RutaFields.Id), parametros);
        }

        /// <summary>
        /// The detail-channel routes (Tipo = TipoRuta.Detalle), without their stops.
        /// </summary>
        public IList<Ruta> LeerRutaTipoRuta()
        {
            return LoadByType(new[] { (int)TipoRuta.Detalle });
        }

        /// <summary>
        /// True when the device has a detail-channel route, which switches the route screens to
        /// list days instead of zones.
        /// </summary>
        public bool ExisteTipoRutaDetalle()
        {
            return LeerRutaTipoRuta().Count > 0;
        }

        #endregion
    }
}
