// Stand-in for the server side of the project's SOAP services: one operation of a proxy class,
// read and written with XmlSerializer the way SoapHttpClientProtocol writes and reads it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace ServiceStandIn
{
    /// <summary>
    /// One operation of a proxy class (a method with SoapDocumentMethodAttribute). The request
    /// element is the method's wrapped parameters; the response element holds NAMEResult of the
    /// method's return type. Both are mapped from the proxy method itself, so the server reads
    /// and writes exactly what the proxy writes and reads.
    /// </summary>
    public class OperacionSoap
    {
        #region Campos
        /// <summary>Request and response serializers, built on first use.</summary>
        private readonly Lazy<XmlSerializer[]> _serializadores;
        private readonly Type _proxy;
        private readonly string _elementoRespuesta;
        private readonly string _namespaceRespuesta;
        #endregion

        #region Propiedades
        /// <summary>Proxy class name, which is also the service name (e.g. WsDatos).</summary>
        public string Servicio { get; private set; }
        public MethodInfo Metodo { get; private set; }
        public string Nombre { get { return Metodo.Name; } }
        public string ElementoPeticion { get; private set; }
        public string NamespacePeticion { get; private set; }
        public string Accion { get; private set; }
        #endregion

        public OperacionSoap(Type proxy, MethodInfo metodo, SoapDocumentMethodAttribute atributo)
        {
            Servicio = proxy.Name;
            Metodo = metodo;
            Accion = atributo.Action;
            ElementoPeticion = string.IsNullOrEmpty(atributo.RequestElementName) ? metodo.Name : atributo.RequestElementName;
            NamespacePeticion = atributo.RequestNamespace ?? string.Empty;
            _proxy = proxy;
            _elementoRespuesta = string.IsNullOrEmpty(atributo.ResponseElementName) ? metodo.Name + "Response" : atributo.ResponseElementName;
            _namespaceRespuesta = atributo.ResponseNamespace ?? NamespacePeticion;
            _serializadores = new Lazy<XmlSerializer[]>(CrearSerializadores);
        }

        private XmlSerializer[] CrearSerializadores()
        {
            MethodInfo metodo = Metodo;
            var importador = new XmlReflectionImporter(NamespacePeticion);
            importador.IncludeTypes(_proxy);
            importador.IncludeTypes(metodo);

            XmlReflectionMember[] parametros = metodo.GetParameters().Select(p => new XmlReflectionMember
            {
                MemberName = p.Name,
                MemberType = p.ParameterType,
                XmlAttributes = new XmlAttributes(p)
            }).ToArray();
            XmlReflectionMember[] resultado = metodo.ReturnType == typeof(void)
                ? new XmlReflectionMember[0]
                : new[] { new XmlReflectionMember
                    {
                        MemberName = metodo.Name + "Result",
                        MemberType = metodo.ReturnType,
                        XmlAttributes = new XmlAttributes(metodo.ReturnTypeCustomAttributes)
                    } };

            XmlMembersMapping mapaPeticion = importador.ImportMembersMapping(ElementoPeticion, NamespacePeticion, parametros, true);
            XmlMembersMapping mapaRespuesta = importador.ImportMembersMapping(_elementoRespuesta, _namespaceRespuesta, resultado, true);
            return XmlSerializer.FromMappings(new XmlMapping[] { mapaPeticion, mapaRespuesta });
        }

        #region Lectura y escritura
        /// <summary>
        /// Reads the operation element of the request body into the method's arguments, in
        /// parameter order.
        /// </summary>
        public object[] LeerArgumentos(XmlElement elemento)
        {
            using (var lector = new XmlNodeReader(elemento))
            {
                var argumentos = (object[])_serializadores.Value[0].Deserialize(lector);
                return argumentos ?? new object[Metodo.GetParameters().Length];
            }
        }

        /// <summary>
        /// Writes the response element (NAMEResponse with NAMEResult) into the writer, which
        /// stands inside soap:Body.
        /// </summary>
        public void EscribirResultado(XmlWriter escritor, object resultado)
        {
            object[] valores = Metodo.ReturnType == typeof(void) ? new object[0] : new[] { resultado };
            _serializadores.Value[1].Serialize(escritor, valores);
        }
        #endregion

        #region Descubrimiento
        /// <summary>
        /// Every operation of every proxy class (SoapHttpClientProtocol subclass) in the assembly.
        /// Types that can't be loaded are skipped.
        /// </summary>
        public static IList<OperacionSoap> DeEnsamblado(Assembly ensamblado)
        {
            Type[] tipos;
            try
            {
                tipos = ensamblado.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                tipos = ex.Types.Where(t => t != null).ToArray();
            }

            var operaciones = new List<OperacionSoap>();
            foreach (Type proxy in tipos.Where(t => typeof(SoapHttpClientProtocol).IsAssignableFrom(t) && !t.IsAbstract))
            {
                foreach (MethodInfo metodo in proxy.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    var atributo = metodo.GetCustomAttribute<SoapDocumentMethodAttribute>();
                    if (atributo == null)
                        continue;
                    operaciones.Add(new OperacionSoap(proxy, metodo, atributo));
                }
            }
            return operaciones;
        }
        #endregion
    }
}
