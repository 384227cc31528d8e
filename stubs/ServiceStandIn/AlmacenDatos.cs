// Stand-in for the database behind the project's SOAP services: the tables live in a data folder,
// one JSON file per table, and the files the services hand out or receive in its archivos/ folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServiceStandIn
{
    /// <summary>
    /// The data folder: TABLE.json holds a JSON array with one object per row, its members named
    /// as the proxy structure's properties (TABLE is the structure's name less "Struct", e.g.
    /// Ruta.json for RutaStruct). Rows may carry server-side members the structure lacks (an
    /// Equipo's Rutas and IdCliente, an uploaded row's IdEquipo). Binary files are kept in the
    /// archivos/ subfolder. A table is written back to its file each time it changes.
    /// </summary>
    public class AlmacenDatos
    {
        #region Campos
        private readonly string _carpeta;
        private readonly Dictionary<string, List<JObject>> _tablas = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        private readonly object _candado = new object();
        private static readonly JsonSerializer Serializador = JsonSerializer.Create(new JsonSerializerSettings
        {
            DateParseHandling = DateParseHandling.DateTime,
            DateTimeZoneHandling = DateTimeZoneHandling.Unspecified
        });
        #endregion

        public AlmacenDatos(string carpeta)
        {
            if (!Directory.Exists(carpeta))
                throw new DirectoryNotFoundException("No existe la carpeta de datos: " + carpeta);
            _carpeta = Path.GetFullPath(carpeta);
            foreach (string archivo in Directory.GetFiles(_carpeta, "*.json"))
            {
                using (var lector = new JsonTextReader(new StreamReader(archivo, Encoding.UTF8)) { DateParseHandling = DateParseHandling.DateTime, DateTimeZoneHandling = DateTimeZoneHandling.Unspecified })
                {
                    var filas = JArray.Load(lector);
                    _tablas[Path.GetFileNameWithoutExtension(archivo)] = filas.OfType<JObject>().ToList();
                }
            }
        }

        #region Propiedades
        public string Carpeta { get { return _carpeta; } }

        /// <summary>Names of the tables the folder holds.</summary>
        public IList<string> Tablas
        {
            get { lock (_candado) return _tablas.Keys.ToList(); }
        }
        #endregion

        #region Tablas
        public bool Existe(string tabla)
        {
            lock (_candado) return _tablas.ContainsKey(tabla);
        }

        /// <summary>
        /// A copy of the table's rows (an empty list for a table the folder lacks); changing them
        /// changes nothing stored.
        /// </summary>
        public List<JObject> Filas(string tabla)
        {
            lock (_candado)
            {
                List<JObject> filas;
                if (!_tablas.TryGetValue(tabla, out filas))
                    return new List<JObject>();
                return filas.Select(f => (JObject)f.DeepClone()).ToList();
            }
        }

        /// <summary>
        /// The row of the table with this Id, or null.
        /// </summary>
        public JObject Fila(string tabla, int id)
        {
            return Filas(tabla).FirstOrDefault(f => Entero(f, "Id") == id);
        }

        /// <summary>
        /// Stores a row the way the real service does: a row whose Guid member (UniqueId,
        /// EquipoUid, Guid…) matches a stored row replaces it and keeps its server Id (a device
        /// that sends twice gets the same id); any other row is added with the next Id of the
        /// table. FechaUltimaModificacion becomes now, so incremental downloads bring it.
        /// Returns the stored row.
        /// </summary>
        public JObject Guardar(string tabla, JObject fila)
        {
            lock (_candado)
            {
                List<JObject> filas;
                if (!_tablas.TryGetValue(tabla, out filas))
                {
                    filas = new List<JObject>();
                    _tablas[tabla] = filas;
                }

                var nueva = (JObject)fila.DeepClone();
                JObject existente = BuscarPorGuid(filas, nueva);
                if (existente != null)
                {
                    nueva["Id"] = existente["Id"];
                    filas[filas.IndexOf(existente)] = nueva;
                }
                else
                {
                    int siguiente = filas.Count == 0 ? 1 : filas.Max(f => Entero(f, "Id")) + 1;
                    nueva["Id"] = Math.Max(siguiente, 1);
                    filas.Add(nueva);
                }
                nueva["FechaUltimaModificacion"] = Ahora();
                if (nueva["FechaCreacion"] == null || nueva["FechaCreacion"].Type == JTokenType.Null || Fecha(nueva, "FechaCreacion") == DateTime.MinValue)
                    nueva["FechaCreacion"] = nueva["FechaUltimaModificacion"];
                Escribir(tabla, filas);
                return (JObject)nueva.DeepClone();
            }
        }

        /// <summary>
        /// Replaces the given members of the stored row with this Id. Returns false when the table
        /// has no such row.
        /// </summary>
        public bool Actualizar(string tabla, int id, JObject cambios)
        {
            lock (_candado)
            {
                List<JObject> filas;
                if (!_tablas.TryGetValue(tabla, out filas))
                    return false;
                JObject fila = filas.FirstOrDefault(f => Entero(f, "Id") == id);
                if (fila == null)
                    return false;
                foreach (JProperty cambio in cambios.Properties())
                    fila[cambio.Name] = cambio.Value.DeepClone();
                fila["FechaUltimaModificacion"] = Ahora();
                Escribir(tabla, filas);
                return true;
            }
        }

        /// <summary>
        /// The stored row this one re-sends: same Guid and, where both have one, same IdTipo
        /// (a visit's check-in and check-out events share their pair's Guid).
        /// </summary>
        private static JObject BuscarPorGuid(List<JObject> filas, JObject fila)
        {
            foreach (JProperty p in fila.Properties())
            {
                bool esGuid = p.Name.IndexOf("Guid", StringComparison.OrdinalIgnoreCase) >= 0
                    || p.Name.Equals("UniqueId", StringComparison.OrdinalIgnoreCase)
                    || p.Name.EndsWith("Uid", StringComparison.Ordinal);
                Guid valor;
                if (!esGuid || p.Value.Type == JTokenType.Null || !Guid.TryParse(p.Value.ToString(), out valor) || valor == Guid.Empty)
                    continue;
                JObject existente = filas.FirstOrDefault(f =>
                {
                    Guid otro;
                    JToken t = f[p.Name];
                    return t != null && t.Type != JTokenType.Null && Guid.TryParse(t.ToString(), out otro) && otro == valor
                        && (f["IdTipo"] == null || fila["IdTipo"] == null || Entero(f, "IdTipo") == Entero(fila, "IdTipo"));
                });
                if (existente != null)
                    return existente;
            }
            return null;
        }

        private void Escribir(string tabla, List<JObject> filas)
        {
            string archivo = Path.Combine(_carpeta, tabla + ".json");
            File.WriteAllText(archivo, new JArray(filas).ToString(Formatting.Indented), new UTF8Encoding(false));
        }
        #endregion

        #region Archivos
        /// <summary>
        /// Bytes of archivos/NAME, or null when there is no such file (or the name leaves the
        /// folder).
        /// </summary>
        public byte[] LeerArchivo(string nombre)
        {
            string ruta = RutaArchivo(nombre);
            return ruta != null && File.Exists(ruta) ? File.ReadAllBytes(ruta) : null;
        }

        /// <summary>Writes archivos/NAME; false when the name leaves the folder.</summary>
        public bool EscribirArchivo(string nombre, byte[] datos)
        {
            string ruta = RutaArchivo(nombre);
            if (ruta == null)
                return false;
            Directory.CreateDirectory(Path.GetDirectoryName(ruta));
            File.WriteAllBytes(ruta, datos ?? new byte[0]);
            return true;
        }

        private string RutaArchivo(string nombre)
        {
            if (string.IsNullOrEmpty(nombre))
                return null;
            string carpeta = Path.Combine(_carpeta, "archivos");
            string ruta = Path.GetFullPath(Path.Combine(carpeta, nombre));
            return ruta.StartsWith(carpeta + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? ruta : null;
        }
        #endregion

        #region Conversiones
        /// <summary>The row as an object of the proxy type (members the type lacks are dropped).</summary>
        public static object ComoObjeto(JObject fila, Type tipo)
        {
            return fila.ToObject(tipo, Serializador);
        }

        /// <summary>A proxy object as a row.</summary>
        public static JObject ComoFila(object valor)
        {
            return JObject.FromObject(valor, Serializador);
        }

        public static int Entero(JObject fila, string miembro)
        {
            JToken t = Miembro(fila, miembro);
            int valor;
            return t != null && t.Type != JTokenType.Null && int.TryParse(t.ToString(), out valor) ? valor : 0;
        }

        public static DateTime Fecha(JObject fila, string miembro)
        {
            JToken t = Miembro(fila, miembro);
            if (t == null || t.Type == JTokenType.Null)
                return DateTime.MinValue;
            if (t.Type == JTokenType.Date)
                return (DateTime)t;
            DateTime valor;
            return DateTime.TryParse(t.ToString(), out valor) ? valor : DateTime.MinValue;
        }

        /// <summary>A member of the row by name, ignoring case; null when absent.</summary>
        public static JToken Miembro(JObject fila, string miembro)
        {
            return fila.GetValue(miembro, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Now as the rows keep their dates (no time zone).</summary>
        public static DateTime Ahora()
        {
            return DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
        }
        #endregion
    }
}
