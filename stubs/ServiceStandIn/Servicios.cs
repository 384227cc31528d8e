// Stand-in for the work of the project's SOAP services (download, upload, device registration,
// support tickets), done over the data folder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace ServiceStandIn
{
    /// <summary>
    /// Answers an operation from its name, its arguments and its return type:
    /// EstaDisponible answers 1; ObtieneX answers the rows of table X filtered by the arguments
    /// (the device's routes and customer, the ids asked for, rows changed after the dates
    /// given); GuardaX stores what the device sends and answers the server ids; ActivarEquipo
    /// registers a device for a known activation key; the support calls issue a ticket and record
    /// the uploaded file. Whatever else is asked is refused with a fault.
    /// </summary>
    public class Servicios
    {
        #region Constantes
        /// <summary>OpCode values, as Midazo.Mobile.Business.OperationCode numbers them.</summary>
        public const int OperacionCorrecta = 0x00;
        public const int ErrorEquipo = 0x100;
        public const int ErrorBaseDatos = 0x200;
        public const int ErrorParametros = 0x400;

        private const string TablaEquipo = "Equipo";
        private const string TablaRuta = "Ruta";
        private const string TablaClave = "ClaveActivacion";
        private const int ProfundidadMaxima = 4;
        private const int InversasMaximas = 2;
        #endregion

        private readonly AlmacenDatos _datos;

        public Servicios(AlmacenDatos datos)
        {
            _datos = datos;
        }

        /// <summary>
        /// Runs the operation. An operation this stand-in does not do throws
        /// NotSupportedException, which the server answers as a fault.
        /// </summary>
        public object Ejecutar(OperacionSoap operacion, object[] argumentos)
        {
            MethodInfo metodo = operacion.Metodo;
            string nombre = metodo.Name;
            Type tipo = metodo.ReturnType;

            if (nombre == "EstaDisponible")
                return 1;
            if (nombre.StartsWith("ActivarEquipo", StringComparison.Ordinal))
                return ActivarEquipo(metodo, argumentos);
            if (nombre == "ObtieneEquipo")
                return ObtieneEquipo(metodo, argumentos);
            if (nombre == "AccessTicketCode")
                return EmiteTicket(argumentos);
            if (nombre == "GenerateNewZip")
                return RegistraArchivoSoporte(argumentos);
            if (nombre == "GuardaArchivoEmpresa")
                return GuardaArchivoEmpresa(metodo, argumentos);
            if (nombre == "ReagendarRutaElementos")
                return Reagendar(metodo, argumentos);
            if (nombre.StartsWith("Obtiene", StringComparison.Ordinal) && TipoParametros(tipo) != null)
                return Obtiene(metodo, argumentos);
            if (nombre.StartsWith("Guarda", StringComparison.Ordinal) && TipoParametros(tipo) != null)
                return Guarda(metodo, argumentos);

            throw new NotSupportedException("El servicio " + operacion.Servicio + " no atiende la operación " + nombre + ".");
        }

        #region Descarga
        /// <summary>
        /// ObtieneX: the rows of table X (from the element type of the answer's Parameters) that
        /// the arguments select: deviceId names a registered device, whose routes and customer
        /// bound what it gets; each int idY above zero keeps the rows that belong to that Y; each
        /// date keeps the rows changed after it. LastSyncTicks is the server's now. A byte[]
        /// answer is the file named by the row asked for.
        /// </summary>
        private object Obtiene(MethodInfo metodo, object[] argumentos)
        {
            Type tipoRespuesta = metodo.ReturnType;
            Type tipoElemento = TipoParametros(tipoRespuesta);
            ParameterInfo[] parametros = metodo.GetParameters();
            DateTime ahora = AlmacenDatos.Ahora();

            JObject equipo = null;
            int iDevice = Array.FindIndex(parametros, p => p.Name.Equals("deviceId", StringComparison.OrdinalIgnoreCase));
            if (iDevice >= 0)
            {
                equipo = BuscaEquipo(argumentos[iDevice] as string);
                if (equipo == null)
                    return Respuesta(tipoRespuesta, ErrorEquipo, "Equipo no registrado: " + argumentos[iDevice]);
            }

            if (tipoElemento == typeof(byte))
                return ObtieneArchivo(tipoRespuesta, parametros, argumentos, equipo);

            string tabla = NombreTabla(tipoElemento);
            IEnumerable<JObject> filas = _datos.Filas(tabla);
            if (equipo != null)
                filas = filas.Where(f => DelEquipo(tabla, f, equipo));
            for (int i = 0; i < parametros.Length; i++)
            {
                ParameterInfo p = parametros[i];
                object valor = argumentos[i];
                if (valor is DateTime)
                {
                    var desde = (DateTime)valor;
                    filas = filas.Where(f => AlmacenDatos.Miembro(f, "FechaUltimaModificacion") == null || AlmacenDatos.Fecha(f, "FechaUltimaModificacion") > desde);
                }
                else if (valor is int && (int)valor > 0 && p.Name.StartsWith("id", StringComparison.OrdinalIgnoreCase))
                {
                    string entidad = p.Name.Substring(2);
                    int id = (int)valor;
                    filas = filas.Where(f => PerteneceA(tabla, f, entidad, id, ProfundidadMaxima, InversasMaximas));
                }
            }

            List<object> elementos = filas.Select(f => AlmacenDatos.ComoObjeto(ConArchivo(f, tipoElemento), tipoElemento)).ToList();
            object respuesta = Respuesta(tipoRespuesta, OperacionCorrecta, null);
            Asigna(respuesta, "Parameters", Arreglo(tipoElemento, elementos));
            Asigna(respuesta, "LastSyncTicks", ahora.Ticks);
            return respuesta;
        }

        /// <summary>
        /// A byte[] answer (ObtieneArchivoEmpresa): the file named by the Foto (or file name) of
        /// the row the int argument asks for, from the data folder's archivos/.
        /// </summary>
        private object ObtieneArchivo(Type tipoRespuesta, ParameterInfo[] parametros, object[] argumentos, JObject equipo)
        {
            for (int i = 0; i < parametros.Length; i++)
            {
                if (!(argumentos[i] is int) || !parametros[i].Name.StartsWith("id", StringComparison.OrdinalIgnoreCase))
                    continue;
                string tabla = parametros[i].Name.Substring(2);
                JObject fila = _datos.Fila(tabla, (int)argumentos[i]);
                if (fila == null)
                    return Respuesta(tipoRespuesta, ErrorParametros, "No existe " + tabla + " " + argumentos[i]);
                byte[] bytes = _datos.LeerArchivo(NombreArchivo(fila));
                if (bytes == null)
                    return Respuesta(tipoRespuesta, ErrorBaseDatos, "Sin archivo para " + tabla + " " + argumentos[i]);
                object respuesta = Respuesta(tipoRespuesta, OperacionCorrecta, null);
                Asigna(respuesta, "Parameters", bytes);
                Asigna(respuesta, "LastSyncTicks", AlmacenDatos.Ahora().Ticks);
                return respuesta;
            }
            throw new NotSupportedException("Sin identificador de archivo.");
        }

        /// <summary>
        /// Whether the row is the device's: a row tied to a route (directly or through the rows
        /// it refers to) must be on one of the device's routes, a row tied to a device must be
        /// this one, a row with a customer must be the device's customer. Other rows are shared.
        /// </summary>
        private bool DelEquipo(string tabla, JObject fila, JObject equipo)
        {
            int cliente = AlmacenDatos.Entero(fila, "IdCliente");
            int clienteEquipo = AlmacenDatos.Entero(equipo, "IdCliente");
            if (cliente > 0 && clienteEquipo > 0 && cliente != clienteEquipo)
                return false;
            bool? pertenece = AlcanceEquipo(tabla, fila, equipo, ProfundidadMaxima);
            return pertenece ?? true;
        }

        /// <summary>
        /// True/false when the row is tied to a device or route (and whether it is this device's),
        /// null when it is tied to neither.
        /// </summary>
        private bool? AlcanceEquipo(string tabla, JObject fila, JObject equipo, int profundidad)
        {
            int idEquipo = AlmacenDatos.Entero(equipo, "Id");
            if (tabla.Equals(TablaEquipo, StringComparison.OrdinalIgnoreCase))
                return AlmacenDatos.Entero(fila, "Id") == idEquipo;
            if (tabla.Equals(TablaRuta, StringComparison.OrdinalIgnoreCase))
                return RutasDe(equipo).Contains(AlmacenDatos.Entero(fila, "Id"));
            int asignado = Math.Max(AlmacenDatos.Entero(fila, "IdEquipo"), AlmacenDatos.Entero(fila, "EquipoId"));
            if (asignado > 0)
                return asignado == idEquipo;
            if (profundidad == 0)
                return null;

            bool? resultado = null;
            foreach (var referencia in Referencias(tabla, fila))
            {
                JObject otra = _datos.Fila(referencia.Key, referencia.Value);
                bool? alcance = otra == null ? (bool?)null : AlcanceEquipo(referencia.Key, otra, equipo, profundidad - 1);
                if (alcance == false)
                    return false;
                if (alcance == true)
                    resultado = true;
            }
            return resultado;
        }

        /// <summary>
        /// Whether the row belongs to ENTIDAD id: it is that row, or it has IdENTIDAD = id, or a
        /// row it refers to (IdX members naming a table) belongs to it, or (at most twice along the
        /// way) a row that refers to it does: the catalogs of a format are those its elements use,
        /// and a catalog's elements are those its groups list.
        /// </summary>
        private bool PerteneceA(string tabla, JObject fila, string entidad, int id, int profundidad, int inversas)
        {
            if (tabla.Equals(entidad, StringComparison.OrdinalIgnoreCase))
                return AlmacenDatos.Entero(fila, "Id") == id;
            if (AlmacenDatos.Miembro(fila, "Id" + entidad) != null)
                return AlmacenDatos.Entero(fila, "Id" + entidad) == id;
            if (profundidad == 0)
                return false;

            foreach (var referencia in Referencias(tabla, fila).Where(r => !r.Key.Equals(TablaEquipo, StringComparison.OrdinalIgnoreCase)))
            {
                JObject otra = _datos.Fila(referencia.Key, referencia.Value);
                if (otra != null && PerteneceA(referencia.Key, otra, entidad, id, profundidad - 1, inversas))
                    return true;
            }
            if (inversas == 0)
                return false;
            int idFila = AlmacenDatos.Entero(fila, "Id");
            foreach (string otraTabla in _datos.Tablas.Where(t => !t.Equals(tabla, StringComparison.OrdinalIgnoreCase)))
            {
                foreach (JObject otra in _datos.Filas(otraTabla))
                {
                    if (AlmacenDatos.Miembro(otra, "Id" + tabla) != null && AlmacenDatos.Entero(otra, "Id" + tabla) == idFila
                        && PerteneceA(otraTabla, otra, entidad, id, profundidad - 1, inversas - 1))
                        return true;
                }
            }
            return false;
        }

        /// <summary>The rows this row refers to: each IdX member above zero naming a table X.</summary>
        private IEnumerable<KeyValuePair<string, int>> Referencias(string tabla, JObject fila)
        {
            foreach (JProperty p in fila.Properties())
            {
                if (p.Name.Length <= 2 || !p.Name.StartsWith("Id", StringComparison.OrdinalIgnoreCase))
                    continue;
                string otra = p.Name.Substring(2);
                if (otra.Equals(tabla, StringComparison.OrdinalIgnoreCase) || !_datos.Existe(otra))
                    continue;
                int id = AlmacenDatos.Entero(fila, p.Name);
                if (id > 0)
                    yield return new KeyValuePair<string, int>(otra, id);
            }
        }

        /// <summary>
        /// Fills the element type's byte[] members the row leaves empty from the file it names in
        /// archivos/ (an ArchivoDescarga's nombreArchivo).
        /// </summary>
        private JObject ConArchivo(JObject fila, Type tipoElemento)
        {
            foreach (PropertyInfo p in tipoElemento.GetProperties().Where(p => p.PropertyType == typeof(byte[])))
            {
                JToken actual = AlmacenDatos.Miembro(fila, p.Name);
                if (actual != null && actual.Type != JTokenType.Null)
                    continue;
                byte[] bytes = _datos.LeerArchivo(NombreArchivo(fila));
                if (bytes != null)
                    fila[p.Name] = bytes;
            }
            return fila;
        }

        private static string NombreArchivo(JObject fila)
        {
            foreach (string miembro in new[] { "nombreArchivo", "NombreArchivo", "Foto", "Nombre" })
            {
                JToken t = AlmacenDatos.Miembro(fila, miembro);
                if (t != null && t.Type == JTokenType.String && !string.IsNullOrEmpty((string)t))
                    return (string)t;
            }
            return null;
        }
        #endregion

        #region Carga
        /// <summary>
        /// GuardaX(deviceId, record or records, …): each record is stored in table X (from its
        /// type's name) with the device's Id and the other scalar arguments, and gets a server
        /// id. The answer carries the (last) id in ScopeIdentity and the stored records in
        /// Parameters, or their ids in order when Parameters is int[], or true when it is bool[]
        /// (an operation with no record stores its scalar arguments as one row of table X).
        /// </summary>
        private object Guarda(MethodInfo metodo, object[] argumentos)
        {
            Type tipoRespuesta = metodo.ReturnType;
            Type tipoElemento = TipoParametros(tipoRespuesta);
            ParameterInfo[] parametros = metodo.GetParameters();

            JObject equipo = null;
            int iDevice = Array.FindIndex(parametros, p => p.Name.Equals("deviceId", StringComparison.OrdinalIgnoreCase));
            if (iDevice >= 0)
            {
                equipo = BuscaEquipo(argumentos[iDevice] as string);
                if (equipo == null)
                    return Respuesta(tipoRespuesta, ErrorEquipo, "Equipo no registrado: " + argumentos[iDevice]);
            }

            var registros = new List<object>();
            var escalares = new JObject();
            Type tipoRegistro = null;
            for (int i = 0; i < parametros.Length; i++)
            {
                if (i == iDevice)
                    continue;
                Type t = parametros[i].ParameterType;
                if (t.IsArray && EsEstructura(t.GetElementType()))
                {
                    tipoRegistro = t.GetElementType();
                    if (argumentos[i] != null)
                        registros.AddRange(((Array)argumentos[i]).Cast<object>().Where(r => r != null));
                }
                else if (EsEstructura(t))
                {
                    tipoRegistro = t;
                    if (argumentos[i] != null)
                        registros.Add(argumentos[i]);
                }
                else if (argumentos[i] != null && !(argumentos[i] is byte[]))
                {
                    escalares[parametros[i].Name] = JToken.FromObject(argumentos[i]);
                }
            }

            string tabla = tipoRegistro != null ? NombreTabla(tipoRegistro) : metodo.Name.Substring("Guarda".Length);
            if (tipoRegistro == null)
                registros.Add(new JObject());
            else if (registros.Count == 0)
                return Respuesta(tipoRespuesta, ErrorParametros, "Sin registros que guardar.");

            var guardadas = new List<JObject>();
            foreach (object registro in registros)
            {
                JObject fila = registro as JObject ?? AlmacenDatos.ComoFila(registro);
                fila.Merge(escalares);
                if (equipo != null && AlmacenDatos.Entero(fila, "IdEquipo") == 0 && AlmacenDatos.Entero(fila, "EquipoId") == 0)
                {
                    // The sending device, in the member the structure has (IdEquipo when it has none).
                    JProperty miembro = fila.Properties().FirstOrDefault(p => p.Name.Equals("IdEquipo", StringComparison.OrdinalIgnoreCase) || p.Name == "EquipoId");
                    fila[miembro != null ? miembro.Name : "IdEquipo"] = AlmacenDatos.Entero(equipo, "Id");
                }
                JObject guardada = _datos.Guardar(tabla, fila);
                if (AlmacenDatos.Miembro(guardada, "Id_CatalogoElemento") != null)
                {
                    // A learned catalog entry: its server id is the catalog element id the device reads.
                    _datos.Actualizar(tabla, AlmacenDatos.Entero(guardada, "Id"), new JObject { ["Id_CatalogoElemento"] = guardada["Id"] });
                    guardada["Id_CatalogoElemento"] = guardada["Id"];
                }
                guardadas.Add(guardada);
            }

            object respuesta = Respuesta(tipoRespuesta, OperacionCorrecta, null);
            Asigna(respuesta, "ScopeIdentity", AlmacenDatos.Entero(guardadas.Last(), "Id"));
            Asigna(respuesta, "LastSyncTicks", AlmacenDatos.Ahora().Ticks);
            List<object> parametrosRespuesta;
            if (tipoElemento == typeof(int))
                parametrosRespuesta = guardadas.Select(g => (object)AlmacenDatos.Entero(g, "Id")).ToList();
            else if (tipoElemento == typeof(bool))
                parametrosRespuesta = guardadas.Select(g => (object)true).ToList();
            else if (EsEstructura(tipoElemento))
                parametrosRespuesta = guardadas.Select(g => AlmacenDatos.ComoObjeto(g, tipoElemento)).ToList();
            else
                parametrosRespuesta = new List<object>();
            Asigna(respuesta, "Parameters", Arreglo(tipoElemento, parametrosRespuesta));
            return respuesta;
        }

        /// <summary>
        /// GuardaArchivoEmpresa(deviceId, idEmpresa, foto, image): the picture goes to archivos/
        /// under the given name and the company row takes that name as its Foto.
        /// </summary>
        private object GuardaArchivoEmpresa(MethodInfo metodo, object[] argumentos)
        {
            Type tipoRespuesta = metodo.ReturnType;
            if (BuscaEquipo(Argumento<string>(metodo, argumentos, "deviceId")) == null)
                return Respuesta(tipoRespuesta, ErrorEquipo, "Equipo no registrado.");
            int idEmpresa = Argumento<int>(metodo, argumentos, "idEmpresa");
            string foto = Argumento<string>(metodo, argumentos, "foto");
            byte[] imagen = Argumento<byte[]>(metodo, argumentos, "imagen", "image");
            if (_datos.Fila("Empresa", idEmpresa) == null || imagen == null || !_datos.EscribirArchivo(foto, imagen))
                return Respuesta(tipoRespuesta, ErrorParametros, "Empresa o imagen no válida.");
            _datos.Actualizar("Empresa", idEmpresa, new JObject { ["Foto"] = foto });
            object respuesta = Respuesta(tipoRespuesta, OperacionCorrecta, null);
            Asigna(respuesta, "ScopeIdentity", idEmpresa);
            return respuesta;
        }

        /// <summary>
        /// ReagendarRutaElementos(deviceId, elements): each element of the device's routes takes
        /// the dates, order and zone sent; the answer lists the ids changed.
        /// </summary>
        private object Reagendar(MethodInfo metodo, object[] argumentos)
        {
            Type tipoRespuesta = metodo.ReturnType;
            JObject equipo = BuscaEquipo(Argumento<string>(metodo, argumentos, "deviceId"));
            if (equipo == null)
                return Respuesta(tipoRespuesta, ErrorEquipo, "Equipo no registrado.");
            Array elementos = argumentos.OfType<Array>().FirstOrDefault(a => !(a is byte[]));
            var cambiados = new List<object>();
            foreach (object elemento in elementos ?? new object[0])
            {
                JObject enviado = AlmacenDatos.ComoFila(elemento);
                int id = AlmacenDatos.Entero(enviado, "Id");
                JObject actual = _datos.Fila("RutaElemento", id);
                if (actual == null || !DelEquipo("RutaElemento", actual, equipo))
                    continue;
                var cambios = new JObject();
                foreach (JProperty p in enviado.Properties())
                {
                    if (p.Name != "Id" && actual.Property(p.Name) != null && (p.Name.StartsWith("Fecha", StringComparison.Ordinal) || p.Name == "Orden" || p.Name == "Zona"))
                        cambios[p.Name] = p.Value;
                }
                if (_datos.Actualizar("RutaElemento", id, cambios))
                    cambiados.Add(id);
            }
            object respuesta = Respuesta(tipoRespuesta, OperacionCorrecta, null);
            Asigna(respuesta, "Parameters", Arreglo(typeof(int), cambiados));
            return respuesta;
        }
        #endregion

        #region Registro de equipos
        /// <summary>
        /// ActivarEquipo(serial, subscriberId, appVersion, claveActivacion, …): a key listed in
        /// ClaveActivacion.json registers the device (a new Equipo row with a new DeviceId, or the
        /// row already registered with this serial number), giving it the key's customer and
        /// routes; an unknown key is refused with ErrorParametros and no device.
        /// </summary>
        private object ActivarEquipo(MethodInfo metodo, object[] argumentos)
        {
            Type tipoRespuesta = metodo.ReturnType;
            string serie = Argumento<string>(metodo, argumentos, "numeroSerie", "serial");
            string clave = Argumento<string>(metodo, argumentos, "claveActivacion");
            JObject registroClave = _datos.Filas(TablaClave).FirstOrDefault(c =>
                string.Equals((string)AlmacenDatos.Miembro(c, "Clave"), clave, StringComparison.Ordinal));
            if (string.IsNullOrEmpty(clave) || registroClave == null)
                return Respuesta(tipoRespuesta, ErrorParametros, "Clave de activación no válida.");
            if (string.IsNullOrEmpty(serie))
                return Respuesta(tipoRespuesta, ErrorParametros, "Número de serie vacío.");

            JObject equipo = _datos.Filas(TablaEquipo).FirstOrDefault(e => string.Equals((string)AlmacenDatos.Miembro(e, "NumeroSerie"), serie, StringComparison.Ordinal))
                ?? new JObject { ["DeviceId"] = Guid.NewGuid().ToString(), ["NumeroSerie"] = serie, ["IdEstatus"] = 1 };
            equipo["Imei"] = serie;
            equipo["Imsi"] = Argumento<string>(metodo, argumentos, "subscriberId");
            equipo["Version"] = Argumento<string>(metodo, argumentos, "version", "appVersion");
            equipo["Telefono"] = Argumento<string>(metodo, argumentos, "telefono");
            equipo["Modelo"] = Argumento<string>(metodo, argumentos, "modelo");
            equipo["Fabricante"] = Argumento<string>(metodo, argumentos, "fabricante");
            equipo["SistemaOperativo"] = Argumento<string>(metodo, argumentos, "versionSistemaOperativo");
            equipo["ClaveActivacion"] = clave;
            foreach (string miembro in new[] { "IdCliente", "Rutas" })
            {
                JToken valor = AlmacenDatos.Miembro(registroClave, miembro);
                if (valor != null)
                    equipo[miembro] = valor.DeepClone();
            }
            JObject guardado = _datos.Guardar(TablaEquipo, equipo);
            return RespuestaEquipo(tipoRespuesta, guardado);
        }

        /// <summary>ObtieneEquipo(serialNumber): the device registered with that serial number.</summary>
        private object ObtieneEquipo(MethodInfo metodo, object[] argumentos)
        {
            Type tipoRespuesta = metodo.ReturnType;
            string serie = argumentos.OfType<string>().FirstOrDefault();
            JObject equipo = _datos.Filas(TablaEquipo).FirstOrDefault(e => string.Equals((string)AlmacenDatos.Miembro(e, "NumeroSerie"), serie, StringComparison.Ordinal));
            if (equipo == null)
                return Respuesta(tipoRespuesta, ErrorEquipo, "Equipo no registrado: " + serie);
            return RespuestaEquipo(tipoRespuesta, equipo);
        }

        private object RespuestaEquipo(Type tipoRespuesta, JObject equipo)
        {
            Type tipoElemento = TipoParametros(tipoRespuesta);
            object respuesta = Respuesta(tipoRespuesta, OperacionCorrecta, null);
            Asigna(respuesta, "ScopeIdentity", AlmacenDatos.Entero(equipo, "Id"));
            Asigna(respuesta, "Parameters", Arreglo(tipoElemento, new List<object> { AlmacenDatos.ComoObjeto(equipo, tipoElemento) }));
            return respuesta;
        }

        /// <summary>
        /// The registered device for a DeviceId (any Guid format), or null.
        /// </summary>
        private JObject BuscaEquipo(string deviceId)
        {
            Guid id;
            if (string.IsNullOrEmpty(deviceId) || !Guid.TryParse(deviceId, out id))
                return null;
            return _datos.Filas(TablaEquipo).FirstOrDefault(e =>
            {
                Guid otro;
                JToken t = AlmacenDatos.Miembro(e, "DeviceId");
                return t != null && Guid.TryParse(t.ToString(), out otro) && otro == id;
            });
        }

        private static List<int> RutasDe(JObject equipo)
        {
            var rutas = AlmacenDatos.Miembro(equipo, "Rutas") as JArray;
            return rutas == null ? new List<int>() : rutas.Select(r => (int)r).ToList();
        }
        #endregion

        #region Soporte
        /// <summary>
        /// AccessTicketCode(deviceGuid): a registered device gets a new ticket (its number, above
        /// zero); an unknown device gets 0.
        /// </summary>
        private object EmiteTicket(object[] argumentos)
        {
            JObject equipo = BuscaEquipo(argumentos.OfType<string>().FirstOrDefault());
            if (equipo == null)
                return 0;
            JObject ticket = _datos.Guardar("Ticket", new JObject
            {
                ["IdEquipo"] = equipo["Id"],
                ["DeviceId"] = equipo["DeviceId"]
            });
            return AlmacenDatos.Entero(ticket, "Id");
        }

        /// <summary>
        /// GenerateNewZip(archivo): records the support file the device uploaded by FTP against
        /// its ticket; answers the record's id, or 0 for a ticket that was not issued.
        /// </summary>
        private object RegistraArchivoSoporte(object[] argumentos)
        {
            object archivo = argumentos.FirstOrDefault(a => a != null && EsEstructura(a.GetType()));
            if (archivo == null)
                return 0;
            JObject fila = AlmacenDatos.ComoFila(archivo);
            if (_datos.Fila("Ticket", AlmacenDatos.Entero(fila, "IdTicket")) == null)
                return 0;
            JObject guardada = _datos.Guardar("ArchivoSoporte", fila);
            return AlmacenDatos.Entero(guardada, "Id");
        }
        #endregion

        #region Reflexión
        /// <summary>
        /// The element type of the answer's Parameters array (OperationParameterInfoStructOfX),
        /// or null when the answer has none.
        /// </summary>
        public static Type TipoParametros(Type tipoRespuesta)
        {
            PropertyInfo p = tipoRespuesta.GetProperty("Parameters");
            return p != null && p.PropertyType.IsArray ? p.PropertyType.GetElementType() : null;
        }

        /// <summary>Table name of a proxy structure: its name less "Struct" (RutaStruct → Ruta).</summary>
        public static string NombreTabla(Type tipo)
        {
            string nombre = tipo.Name;
            return nombre.EndsWith("Struct", StringComparison.Ordinal) ? nombre.Substring(0, nombre.Length - "Struct".Length) : nombre;
        }

        private static bool EsEstructura(Type t)
        {
            return t != null && t.IsClass && t != typeof(string) && !t.IsArray;
        }

        private static object Respuesta(Type tipoRespuesta, int opCode, string mensaje)
        {
            object respuesta = Activator.CreateInstance(tipoRespuesta);
            Asigna(respuesta, "OpCode", opCode);
            Asigna(respuesta, "Message", mensaje);
            return respuesta;
        }

        private static void Asigna(object destino, string propiedad, object valor)
        {
            PropertyInfo p = destino.GetType().GetProperty(propiedad);
            if (p != null && p.CanWrite)
                p.SetValue(destino, valor);
        }

        private static Array Arreglo(Type tipoElemento, List<object> elementos)
        {
            Array arreglo = Array.CreateInstance(tipoElemento, elementos.Count);
            for (int i = 0; i < elementos.Count; i++)
                arreglo.SetValue(elementos[i], i);
            return arreglo;
        }

        /// <summary>The argument of the parameter with the first of these names the method has.</summary>
        private static T Argumento<T>(MethodInfo metodo, object[] argumentos, params string[] nombres)
        {
            ParameterInfo[] parametros = metodo.GetParameters();
            foreach (string nombre in nombres)
            {
                for (int i = 0; i < parametros.Length; i++)
                {
                    if (parametros[i].Name.Equals(nombre, StringComparison.OrdinalIgnoreCase) && argumentos[i] is T)
                        return (T)argumentos[i];
                }
            }
            return default(T);
        }
        #endregion
    }
}
