// Stand-in for the hosts of the project's SOAP services and of the visitor-pass access API:
// an HttpListener on 127.0.0.1 that answers them from a data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServiceStandIn
{
    /// <summary>
    /// Listens on http://127.0.0.1:PORT/. A POST to a path whose last segment names a proxy
    /// class (…/WsSincronizacion.asmx, …/WsDatos.asmx, …/WsEquipo.asmx, any case, .asmx
    /// optional) is a SOAP 1.1 call of that service: the body's operation element picks the
    /// operation, Servicios does it, and the answer or a fault (always with &lt;detail/&gt;)
    /// goes back. GET …/api/mob/access/get?codeId=ID answers the visitor passes of Acceso.json
    /// with that id; any other GET answers an empty page (its Date header is the server's time).
    /// </summary>
    public class ServidorSoap : IDisposable
    {
        #region Constantes
        private const string NamespaceSoap = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string RutaAccesos = "/api/mob/access/get";
        #endregion

        #region Campos
        private readonly HttpListener _escucha = new HttpListener();
        private readonly Dictionary<string, List<OperacionSoap>> _servicios = new Dictionary<string, List<OperacionSoap>>(StringComparer.OrdinalIgnoreCase);
        private readonly Servicios _trabajo;
        private readonly AlmacenDatos _datos;
        private Thread _hilo;
        private volatile bool _detenido;
        #endregion

        #region Propiedades
        public int Puerto { get; private set; }
        public string UrlBase { get { return "http://127.0.0.1:" + Puerto + "/"; } }

        /// <summary>Names of the services answered (the proxy classes found).</summary>
        public IEnumerable<string> Servicios { get { return _servicios.Keys; } }

        /// <summary>Where each call is reported (one line per call); null for none.</summary>
        public TextWriter Bitacora { get; set; }

        /// <summary>The data folder's tables, as the office would change them between calls.</summary>
        public AlmacenDatos Datos { get { return _datos; } }
        #endregion

        /// <summary>
        /// A server over the data folder answering the proxy classes of Midazo.Mobile.Business
        /// (or of the assemblies given).
        /// </summary>
        public ServidorSoap(int puerto, string carpetaDatos, params Assembly[] ensamblados)
        {
            Puerto = puerto;
            _datos = new AlmacenDatos(carpetaDatos);
            _trabajo = new Servicios(_datos);
            if (ensamblados == null || ensamblados.Length == 0)
                ensamblados = new[] { typeof(Midazo.Mobile.Business.OperationCode).Assembly };
            foreach (OperacionSoap operacion in ensamblados.SelectMany(OperacionSoap.DeEnsamblado))
            {
                List<OperacionSoap> lista;
                if (!_servicios.TryGetValue(operacion.Servicio, out lista))
                    _servicios[operacion.Servicio] = lista = new List<OperacionSoap>();
                lista.Add(operacion);
            }
            _escucha.Prefixes.Add(UrlBase);
        }

        #region Ciclo de vida
        /// <summary>Starts listening and answers on a background thread.</summary>
        public void Iniciar()
        {
            _escucha.Start();
            _hilo = new Thread(Escuchar) { IsBackground = true, Name = "ServidorSoap" };
            _hilo.Start();
        }

        public void Detener()
        {
            _detenido = true;
            try { _escucha.Stop(); _escucha.Close(); }
            catch (ObjectDisposedException) { }
        }

        public void Dispose()
        {
            Detener();
        }

        private void Escuchar()
        {
            while (!_detenido)
            {
                HttpListenerContext contexto;
                try
                {
                    contexto = _escucha.GetContext();
                }
                catch (Exception)
                {
                    if (_detenido)
                        return;
                    continue;
                }
                ThreadPool.QueueUserWorkItem(_ => Atender(contexto));
            }
        }
        #endregion

        #region Atención
        private void Atender(HttpListenerContext contexto)
        {
            HttpListenerRequest peticion = contexto.Request;
            HttpListenerResponse respuesta = contexto.Response;
            try
            {
                if (peticion.HttpMethod == "POST")
                    AtenderSoap(peticion, respuesta);
                else if (peticion.Url.AbsolutePath.TrimEnd('/').EndsWith(RutaAccesos, StringComparison.OrdinalIgnoreCase))
                    AtenderAccesos(peticion, respuesta);
                else
                    Escribir(respuesta, 200, "text/plain; charset=utf-8", new byte[0]);
            }
            catch (Exception ex)
            {
                Reportar("error " + peticion.Url.AbsolutePath + ": " + ex.Message);
                try { Escribir(respuesta, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(ex.Message)); }
                catch (Exception) { }
            }
        }

        private void AtenderSoap(HttpListenerRequest peticion, HttpListenerResponse respuesta)
        {
            string servicio = Path.GetFileNameWithoutExtension(peticion.Url.AbsolutePath.TrimEnd('/'));
            List<OperacionSoap> operaciones;
            if (!_servicios.TryGetValue(servicio, out operaciones))
            {
                EscribirFalla(respuesta, 500, "soap:Client", "No hay servicio en " + peticion.Url.AbsolutePath);
                return;
            }

            var documento = new XmlDocument();
            documento.Load(peticion.InputStream);
            var espacios = new XmlNamespaceManager(documento.NameTable);
            espacios.AddNamespace("soap", NamespaceSoap);
            var elemento = documento.SelectSingleNode("/soap:Envelope/soap:Body/*", espacios) as XmlElement;
            if (elemento == null)
            {
                EscribirFalla(respuesta, 500, "soap:Client", "Petición SOAP sin operación.");
                return;
            }

            OperacionSoap operacion = operaciones.FirstOrDefault(o => o.ElementoPeticion == elemento.LocalName && o.NamespacePeticion == elemento.NamespaceURI);
            if (operacion == null)
            {
                EscribirFalla(respuesta, 500, "soap:Client", "El servicio " + servicio + " no tiene la operación " + elemento.LocalName + ".");
                return;
            }

            object resultado;
            try
            {
                object[] argumentos = operacion.LeerArgumentos(elemento);
                resultado = _trabajo.Ejecutar(operacion, argumentos);
            }
            catch (Exception ex)
            {
                Exception causa = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                Reportar(servicio + "." + operacion.Nombre + " falla: " + causa.Message);
                EscribirFalla(respuesta, 500, "soap:Server", causa.Message);
                return;
            }

            Reportar(servicio + "." + operacion.Nombre + " → " + Resumen(resultado));
            using (var memoria = new MemoryStream())
            {
                using (XmlWriter escritor = XmlWriter.Create(memoria, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    escritor.WriteStartDocument();
                    escritor.WriteStartElement("soap", "Envelope", NamespaceSoap);
                    escritor.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                    escritor.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                    escritor.WriteStartElement("soap", "Body", NamespaceSoap);
                    operacion.EscribirResultado(escritor, resultado);
                    escritor.WriteEndElement();
                    escritor.WriteEndElement();
                    escritor.WriteEndDocument();
                }
                Escribir(respuesta, 200, "text/xml; charset=utf-8", memoria.ToArray());
            }
        }

        /// <summary>
        /// The visitor-pass access API: {"data":[passes with that id], "success", "message"}.
        /// </summary>
        private void AtenderAccesos(HttpListenerRequest peticion, HttpListenerResponse respuesta)
        {
            string codigo = peticion.QueryString["codeId"];
            List<JObject> pases = _datos.Filas("Acceso").Where(a => string.Equals((string)AlmacenDatos.Miembro(a, "id"), codigo, StringComparison.Ordinal)).ToList();
            var cuerpo = new JObject
            {
                ["data"] = new JArray(pases),
                ["success"] = pases.Count > 0,
                ["message"] = pases.Count > 0 ? string.Empty : "Código no encontrado."
            };
            Reportar("accesos codeId=" + codigo + " → " + pases.Count);
            Escribir(respuesta, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(cuerpo.ToString(Newtonsoft.Json.Formatting.None)));
        }

        /// <summary>
        /// A SOAP 1.1 fault. It always carries &lt;detail/&gt;: without it the proxy throws
        /// SoapHeaderException instead of SoapException.
        /// </summary>
        private void EscribirFalla(HttpListenerResponse respuesta, int estado, string codigo, string mensaje)
        {
            var texto = new StringBuilder();
            texto.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            texto.Append("<soap:Envelope xmlns:soap=\"").Append(NamespaceSoap).Append("\"><soap:Body><soap:Fault>");
            texto.Append("<faultcode>").Append(codigo).Append("</faultcode>");
            texto.Append("<faultstring>").Append(System.Security.SecurityElement.Escape(mensaje)).Append("</faultstring>");
            texto.Append("<detail/></soap:Fault></soap:Body></soap:Envelope>");
            Escribir(respuesta, estado, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(texto.ToString()));
        }

        private static void Escribir(HttpListenerResponse respuesta, int estado, string tipo, byte[] cuerpo)
        {
            respuesta.StatusCode = estado;
            respuesta.ContentType = tipo;
            respuesta.ContentLength64 = cuerpo.Length;
            respuesta.OutputStream.Write(cuerpo, 0, cuerpo.Length);
            respuesta.OutputStream.Close();
        }
        #endregion

        #region Bitácora
        private void Reportar(string linea)
        {
            TextWriter bitacora = Bitacora;
            if (bitacora == null)
                return;
            lock (bitacora)
                bitacora.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + linea);
        }

        private static string Resumen(object resultado)
        {
            if (resultado == null)
                return "null";
            Type tipo = resultado.GetType();
            PropertyInfo opCode = tipo.GetProperty("OpCode");
            if (opCode == null)
                return resultado.ToString();
            var partes = new List<string> { "OpCode=" + opCode.GetValue(resultado) };
            var parametros = tipo.GetProperty("Parameters") != null ? tipo.GetProperty("Parameters").GetValue(resultado) as Array : null;
            if (parametros != null)
                partes.Add("Parameters=" + parametros.Length);
            PropertyInfo scope = tipo.GetProperty("ScopeIdentity");
            if (scope != null && (int)scope.GetValue(resultado) != 0)
                partes.Add("ScopeIdentity=" + scope.GetValue(resultado));
            PropertyInfo mensaje = tipo.GetProperty("Message");
            if (mensaje != null && mensaje.GetValue(resultado) != null)
                partes.Add("Message=" + mensaje.GetValue(resultado));
            return string.Join(" ", partes);
        }
        #endregion
    }
}
