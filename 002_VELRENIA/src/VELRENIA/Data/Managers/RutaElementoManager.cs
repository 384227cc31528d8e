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
    /// Data access for the stops of the routes as the server sends them (table RutaElemento):
    /// their schedule, zone, compliance, colour and status. The stops created on the device live
    /// in RutaElementoLocal (RutaElementoLocalManager). Each call opens its own connection; errors
    /// are caught and reported as false or an empty list, with the message in UltimoError.
    /// </summary>
    public class RutaElementoManager : IDataManager<RutaElemento>
    {
        private string _connectionString = string.Empty;

        private static readonly string[] Columnas =
        {
            RutaElementoFields.Id, RutaElementoFields.IdRuta, RutaElementoFields.Orden, RutaElementoFields.FechaProgramada,
            RutaElementoFields.IdTipo, RutaElementoFields.IdDomicilio, RutaElementoFields.Latitud, RutaElementoFields.Longitud,
            RutaElementoFields.Referencia, RutaElementoFields.Observaciones, RutaElementoFields.Clave, RutaElementoFields.Peso,
            RutaElementoFields.IdColor, RutaElementoFields.EstatusCumplimiento, RutaElementoFields.Estatus,
            RutaElementoFields.FechaProgramadaFinal, RutaElementoFields.Zona, RutaElementoFields.Banderas,
            RutaElementoFields.Encabezado1, RutaElementoFields.Encabezado2, RutaElementoFields.Encabezado3, RutaElementoFields.Encabezado4
        };

        public RutaElementoManager(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// The message of the last error, or null when the last call succeeded.
        /// </summary>
        public string UltimoError { get; private set; }

        #region Lectura y escritura de columnas

        /// <summary>
        /// Reads the columns RutaElemento and RutaElementoLocal share (same names in both tables).
        /// </summary>
        internal static void LeerCamposComunes(SqliteDataReader reader, RutaElemento elemento)
        {
            elemento.Id = SqliteComando.Entero(reader, RutaElementoFields.Id);
            elemento.IdRuta = SqliteComando.Entero(reader, RutaElementoFields.IdRuta);
            elemento.Orden = SqliteComando.Entero(reader, RutaElementoFields.Orden);
            elemento.FechaProgramada = SqliteComando.Fecha(reader, RutaElementoFields.FechaProgramada);
            elemento.IdTipo = SqliteComando.Entero(reader, RutaElementoFields.IdTipo);
            elemento.IdDomicilio = SqliteComando.Entero(reader, RutaElementoFields.IdDomicilio);
            elemento.Latitud = SqliteComando.Doble(reader, RutaElementoFields.Latitud);
            elemento.Longitud = SqliteComando.Doble(reader, RutaElementoFields.Longitud);
            elemento.Referencia = SqliteComando.Texto(reader, RutaElementoFields.Referencia);
            elemento.Observaciones = SqliteComando.Texto(reader, RutaElementoFields.Observaciones);
            elemento.Clave = SqliteComando.Texto(reader, RutaElementoFields.Clave);
            elemento.Peso = SqliteComando.Doble(reader, RutaElementoFields.Peso);
            elemento.IdColor = SqliteComando.Entero(reader, RutaElementoFields.IdColor);
            elemento.EstatusCumplimiento = SqliteComando.Entero(reader, RutaElementoFields.EstatusCumplimiento);
            elemento.Estatus = SqliteComando.Entero(reader, RutaElementoFields.Estatus);
            elemento.FechaProgramadaFinal = SqliteComando.Fecha(reader, RutaElementoFields.FechaProgramadaFinal);
            elemento.Zona = SqliteComando.Texto(reader, RutaElementoFields.Zona);
        }

        /// <summary>
        /// Binds the columns RutaElemento and RutaElementoLocal share. The address id is read
        /// from the loaded Domicilio, so a stop whose address was never set writes -1.
        /// </summary>
        internal static void LlenarCamposComunes(SqliteCommand command, RutaElemento elemento)
        {
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.IdRuta, elemento.IdRuta));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Orden, elemento.Orden));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.FechaProgramada, elemento.FechaProgramada));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.IdTipo, elemento.IdTipo));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.IdDomicilio, elemento.IdDomicilio));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Latitud, elemento.Latitud));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Longitud, elemento.Longitud));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Referencia, elemento.Referencia));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Observaciones, elemento.Observaciones));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Clave, elemento.Clave));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Peso, elemento.Peso));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.IdColor, elemento.IdColor));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.EstatusCumplimiento, elemento.EstatusCumplimiento));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Estatus, elemento.Estatus));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.FechaProgramadaFinal, elemento.FechaProgramadaFinal));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Zona, elemento.Zona));
        }

        private static RutaElemento Get(SqliteDataReader reader)
        {
            var elemento = new RutaElemento();
            LeerCamposComunes(reader, elemento);
            elemento.Banderas = SqliteComando.Entero(reader, RutaElementoFields.Banderas);
            elemento.Encabezado1 = SqliteComando.Texto(reader, RutaElementoFields.Encabezado1);
            elemento.Encabezado2 = SqliteComando.Texto(reader, RutaElementoFields.Encabezado2);
            elemento.Encabezado3 = SqliteComando.Texto(reader, RutaElementoFields.Encabezado3);
            elemento.Encabezado4 = SqliteComando.Texto(reader, RutaElementoFields.Encabezado4);
            return elemento;
        }

        private static void Llenar(SqliteCommand command, RutaElemento elemento)
        {
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Id, elemento.Id));
            LlenarCamposComunes(command, elemento);
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Banderas, elemento.Banderas));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Encabezado1, elemento.Encabezado1));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Encabezado2, elemento.Encabezado2));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Encabezado3, elemento.Encabezado3));
            command.Parameters.Add(SqliteComando.Parametro(RutaElementoFields.Encabezado4, elemento.Encabezado4));
        }

        private IList<RutaElemento> Leer(string condicion, params SqliteParameter[] parametros)
        {
            string error;
            var lista = SqliteComando.Leer(_connectionString,
                string.Format("SELECT * FROM {0} {1}", RutaElementoFields.TableName, condicion), Get, out error, parametros);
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
        /// Sets one column of the stop with the given Id.
        /// </summary>
        private bool UpdateColumna(string columna, object valor, int idRutaElemento)
        {
            return Ejecutar(string.Format("UPDATE {0} SET {1}=@{1} WHERE {2}=@{2}", RutaElementoFields.TableName, columna, RutaElementoFields.Id),
                SqliteComando.Parametro(columna, valor),
                SqliteComando.Parametro(RutaElementoFields.Id, idRutaElemento));
        }

        #endregion

        #region Fechas

        /// <summary>
        /// Reads a day written as DateTime.ToString("yyyy/MM/dd") does (the separator is the
        /// culture's), as "yyyy-MM-dd", or in any form the culture reads.
        /// </summary>
        internal static bool TryFecha(string fecha, out DateTime dia)
        {
            if (DateTime.TryParseExact(fecha, new[] { "yyyy/MM/dd", "yyyy-MM-dd" }, CultureInfo.CurrentCulture, DateTimeStyles.None, out dia)
                || DateTime.TryParse(fecha, CultureInfo.CurrentCulture, DateTimeStyles.None, out dia)
                || DateTime.TryParse(fecha, CultureInfo.InvariantCulture, DateTimeStyles.None, out dia))
            {
                dia = dia.Date;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The day as the route screens group and list it: "yyyy/MM/dd" with the culture's
        /// separator (RutaElemento.Agrupador2).
        /// </summary>
        internal static string TextoFecha(DateTime dia)
        {
            return dia.ToString("yyyy/MM/dd");
        }

        #endregion

        #region IDataManager impl

        public bool Insertar(RutaElemento elemento)
        {
            return Insertar(new List<RutaElemento> { elemento });
        }

        /// <summary>
        /// Writes the stops in one transaction; a stop with the same Id is replaced.
        /// </summary>
        public bool Insertar(IList<RutaElemento> elemento)
        {
            string error;
            var ret = SqliteComando.EjecutarLote(_connectionString, SqliteComando.InsertOrReplace(RutaElementoFields.TableName, Columnas), elemento, Llenar, out error);
            UltimoError = error;
            return ret;
        }

        public bool Update(RutaElemento elemento)
        {
            return Insertar(elemento);
        }

        /// <summary>
        /// Stores the stops the server sent (those changed since the last sync): each replaces
        /// the stored one with its Id, the others stay. The sync has already carried the device's
        /// compliance onto them.
        /// </summary>
        public bool UpdateFromServer(IList<RutaElemento> elemento)
        {
            return Insertar(elemento);
        }

        public bool Borrar()
        {
            return Ejecutar(string.Format("DELETE FROM {0}", RutaElementoFields.TableName));
        }

        public bool Borrar(RutaElemento elemento)
        {
            return Borrar(new List<RutaElemento> { elemento });
        }

        public bool Borrar(IList<RutaElemento> elemento)
        {
            if (elemento.Count == 0)
                return true;
            string lista;
            var parametros = SqliteComando.ParametrosLista(RutaElementoFields.Id, elemento.Select(z => z.Id), out lista);
            return Ejecutar(string.Format("DELETE FROM {0} WHERE {1} IN ({2})", RutaElementoFields.TableName, RutaElementoFields.Id, lista), parametros);
        }

        /// <summary>
        /// Every stop, without its address or forms.
        /// </summary>
        public IList<RutaElemento> Load()
        {
            return Leer(string.Empty);
        }

        public IList<RutaElemento> Load(IList<int> ids)
        {
            if (ids.Count == 0)
                return new List<RutaElemento>();
            string lista;
            var parametros = SqliteComando.ParametrosLista(RutaElementoFields.Id, ids, out lista);
            return Leer(string.Format("WHERE {0} IN ({1})", RutaElementoFields.Id, lista), parametros);
        }

        /// <summary>
        /// The stop with its address and company, forms and accounts. Never null: an unknown Id
        /// gives a new RutaElemento, whose Id is -1.
        /// </summary>
        public RutaElemento Load(int id)
        {
            var elementos = Load(new List<int> { id }).ToList();
            Completar(elementos, new List<RutaElemento>());
            return elementos.FirstOrDefault() ?? new RutaElemento();
        }

        /// <summary>
        /// Reloads by Id; when no row has that Id the given element is returned.
        /// </summary>
        public RutaElemento Load(RutaElemento elemento)
        {
            var cargado = Load(elemento.Id);
            return cargado.Id == -1 ? elemento : cargado;
        }

        #endregion

        #region metodos propios

        /// <summary>
        /// The stops of a route, server and device ones, each with its address and company, its
        /// forms and (server stops) its accounts, ordered by date and order. <paramref name="zona"/>
        /// limits them to one zone and <paramref name="dia"/> to one day when given.
        /// </summary>
        internal List<RutaElemento> LeerElementosTotal(int idRuta, string zona, DateTime? dia)
        {
            var condicion = string.Format("WHERE {0}=@{0}", RutaElementoFields.IdRuta);
            var parametros = new List<SqliteParameter> { SqliteComando.Parametro(RutaElementoFields.IdRuta, idRuta) };
            if (zona != null)
            {
                condicion += string.Format(" AND {0}=@{0}", RutaElementoFields.Zona);
                parametros.Add(SqliteComando.Parametro(RutaElementoFields.Zona, zona));
            }
            if (dia.HasValue)
            {
                condicion += string.Format(" AND {0}>=@Desde AND {0}<@Hasta", RutaElementoFields.FechaProgramada);
                parametros.Add(SqliteComando.Parametro("Desde", dia.Value.Date));
                parametros.Add(SqliteComando.Parametro("Hasta", dia.Value.Date.AddDays(1)));
            }

            var servidor = Leer(condicion, parametros.ToArray()).ToList();
            var locales = new RutaElementoLocalManager(_connectionString).Leer(condicion, parametros.ToArray()).Cast<RutaElemento>().ToList();
            Completar(servidor, locales);

            return servidor.Concat(locales).OrderBy(z => z.FechaProgramada).ThenBy(z => z.Orden).ToList();
        }

        /// <summary>
        /// Attaches to the stops their address (with its company), their forms and, for the
        /// server stops, their accounts. A stop whose address is not stored keeps the bare one.
        /// </summary>
        private void Completar(List<RutaElemento> servidor, List<RutaElemento> locales)
        {
            var todos = servidor.Concat(locales).ToList();
            if (todos.Count == 0)
                return;

            var domicilios = new DomicilioManager(_connectionString).Load(todos.Select(z => z.IdDomicilio).Distinct().ToList());
            var empresas = new EmpresaManager(_connectionString).Load(domicilios.Select(z => z.IdEmpresa).Distinct().ToList());
            foreach (var domicilio in domicilios)
                domicilio.Empresa = empresas.FirstOrDefault(z => z.Id == domicilio.IdEmpresa);
            foreach (var elemento in todos)
            {
                var domicilio = domicilios.FirstOrDefault(z => z.Id == elemento.IdDomicilio);
                if (domicilio != null)
                    elemento.Domicilio = domicilio;
            }

            var formatos = new RutaElementoFormatoManager(_connectionString).LoadByRutaElementoId(servidor.Select(z => z.Id));
            var cuentas = LeerCuentas(servidor.Select(z => z.Id).ToList());
            foreach (var elemento in servidor)
            {
                elemento.Formatos = formatos.Where(z => z.IdRutaElemento == elemento.Id).ToList();
                elemento.Cuentas = cuentas.Where(z => z.IdRutaElemento == elemento.Id).ToList();
            }

            var formatosLocales = new RutaElementoFormatoLocalManager(_connectionString).LoadByRutaElementoId(locales.Select(z => z.Id).ToArray());
            foreach (var elemento in locales)
                elemento.Formatos = formatosLocales.Where(z => z.IdRutaElemento == elemento.Id).Cast<RutaElementoFormato>().ToList();
        }

        /// <summary>
        /// The accounts (RutaElementoCuenta) linked to the given stops.
        /// </summary>
        private List<RutaElementoCuenta> LeerCuentas(List<int> idsRutaElemento)
        {
            if (idsRutaElemento.Count == 0)
                return new List<RutaElementoCuenta>();
            string lista, error;
            var parametros = SqliteComando.ParametrosLista(RutaElementoCuentaFields.IdRutaElemento, idsRutaElemento, out lista);
            var cuentas = SqliteComando.Leer(_connectionString,
                string.Format("SELECT * FROM {0} WHERE {1} IN ({2}) ORDER BY {3}", RutaElementoCuentaFields.TableName,
                    RutaElementoCuentaFields.IdRutaElemento, lista, RutaElementoCuentaFields.Id),
                reader => new RutaElementoCuenta
                {
                    Id = SqliteComando.Entero(reader, RutaElementoCuentaFields.Id),
                    IdCuenta = SqliteComando.Entero(reader, RutaElementoCuentaFields.IdCuenta),
                    IdRutaElemento = SqliteComando.Entero(reader, RutaElementoCuentaFields.IdRutaElemento),
                    Estatus = SqliteComando.Entero(reader, RutaElementoCuentaFields.IdEstatus)
                },
                out error, parametros);
            UltimoError = error;
            return cuentas;
        }

        /// <summary>
        /// The stops of a route, without their address or forms.
        /// </summary>
        public IList<RutaElemento> LeerElementos(int idRuta)
        {
            return Leer(string.Format("WHERE {0}=@{0} ORDER BY {1},{2}", RutaElementoFields.IdRuta, RutaElementoFields.FechaProgramada, RutaElementoFields.Orden),
                SqliteComando.Parametro(RutaElementoFields.IdRuta, idRuta));
        }

        /// <summary>
        /// The stops of one zone of a route, without their address or forms.
        /// </summary>
        public IList<RutaElemento> LeerElementosZonaFast(int idRuta, string zona)
        {
            return Leer(string.Format("WHERE {0}=@{0} AND {1}=@{1} ORDER BY {2},{3}", RutaElementoFields.IdRuta, RutaElementoFields.Zona,
                    RutaElementoFields.FechaProgramada, RutaElementoFields.Orden),
                SqliteComando.Parametro(RutaElementoFields.IdRuta, idRuta),
                SqliteComando.Parametro(RutaElementoFields.Zona, zona));
        }

        /// <summary>
        /// The days the route has stops on, each once and in order, written as the route screens
        /// list them ("yyyy/MM/dd").
        /// </summary>
        public IList<string> ObtenerFechasProgramacion(int idRuta)
        {
            return LeerElementos(idRuta).Select(z => z.FechaProgramada.Date).Distinct().OrderBy(z => z).Select(TextoFecha).ToList();
        }

        /// <summary>
        /// The zones the route's stops are in, each once and in order.
        /// </summary>
        public IList<string> ObtenerZonas(int idRuta)
        {
            string error;
            var zonas = SqliteComando.Leer(_connectionString,
                string.Format("SELECT DISTINCT {0} FROM {1} WHERE {2}=@{2} ORDER BY {0}", RutaElementoFields.Zona, RutaElementoFields.TableName, RutaElementoFields.IdRuta),
                reader => SqliteComando.Texto(reader, RutaElementoFields.Zona),
                out error, SqliteComando.Parametro(RutaElementoFields.IdRuta, idRuta));
            UltimoError = error;
            return zonas;
        }

        /// <summary>
        /// Sets the stop's compliance (an EstatusCumplimientoRutaElemento value).
        /// </summary>
        public bool UpdateCumplimiento(int estatusCumplimiento, int idRutaElemento)
        {
            return UpdateColumna(RutaElementoFields.EstatusCumplimiento, estatusCumplimiento, idRutaElemento);
        }

        /// <summary>
        /// Moves the stop to a new date and time.
        /// </summary>
        public bool UpdateProgramacion(DateTime fechaProgramada, int idRutaElemento)
        {
            return UpdateColumna(RutaElementoFields.FechaProgramada, fechaProgramada, idRutaElemento);
        }

        /// <summary>
        /// Sets the stop's colour the server answered (ARGB); stored with the same bits as an int,
        /// the type of RutaElemento.IdColor.
        /// </summary>
        public bool UpdateColorId(uint color, int idRutaElemento)
        {
            return UpdateColumna(RutaElementoFields.IdColor, unchecked((int)color), idRutaElemento);
        }

        /// <summary>
        /// Sets the stop's status the server answered.
        /// </summary>
        public bool UpdateEstatus(int estatus, int idRutaElemento)
        {
            return UpdateColumna(RutaElementoFields.Estatus, estatus, idRutaElemento);
        }

        /// <summary>
        /// True when a visit to the address may be scheduled on the day: the day can be read and
        /// no stop of that address is already scheduled on it.
        /// </summary>
        public bool ValidaProgramacionElementos(int idDomicilio, string fecha)
        {
            DateTime dia;
            if (!TryFecha(fecha, out dia))
                return false;
            string error;
            var valor = SqliteComando.Escalar(_connectionString,
                string.Format("SELECT COUNT(*) FROM {0} WHERE {1}=@{1} AND {2}>=@Desde AND {2}<@Hasta", RutaElementoFields.TableName,
                    RutaElementoFields.IdDomicilio, RutaElementoFields.FechaProgramada),
                out error,
                SqliteComando.Parametro(RutaElementoFields.IdDomicilio, idDomicilio),
                SqliteComando.Parametro("Desde", dia),
                SqliteComando.Parametro("Hasta", dia.AddDays(1)));
            UltimoError = error;
            return valor != null && Convert.ToInt64(valor) == 0;
        }

        /// <summary>
        /// Looks for a stop programmed in the group <paramref name="agrupador"/> (its zone, SQL
        /// LIKE) on the day <paramref name="fecha"/> when it can be read. When there is one, its
        /// Referencia goes to <paramref name="titulo"/> and true is returned; otherwise titulo is
        /// left as it was.
        /// </summary>
        public bool isLikeRutaProgramada(string agrupador, string fecha, ref string titulo)
        {
            var condicion = string.Format("WHERE {0} LIKE @{0}", RutaElementoFields.Zona);
            var parametros = new List<SqliteParameter> { SqliteComando.Parametro(RutaElementoFields.Zona, agrupador) };
            DateTime dia;
            if (TryFecha(fecha, out dia))
            {
                condicion += string.Format(" AND {0}>=@Desde AND {0}<@Hasta", RutaElementoFields.FechaProgramada);
                parametros.Add(SqliteComando.Parametro("Desde", dia));
                parametros.Add(SqliteComando.Parametro("Hasta", dia.AddDays(1)));
            }
            var elemento = Leer(condicion + string.Format(" ORDER BY {0},{1}", RutaElementoFields.FechaProgramada, RutaElementoFields.Orden), parametros.ToArray()).FirstOrDefault();
            if (elemento == null)
                return false;
            titulo = elemento.Referencia;
            return true;
        }

        #endregion
    }
}
