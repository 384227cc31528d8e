// Stand-in for Android.Content.ISharedPreferences and ISharedPreferencesEditor of Mono.Android: named
// key/value stores kept, as Android keeps them, in shared_prefs/NAME.xml under the device's data folder.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Android.App;

namespace Android.Content
{
    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        IDictionary<string, object> All { get; }
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        float GetFloat(string key, float defValue);
        string GetString(string key, string defValue);
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        void Apply();
        bool Commit();
        ISharedPreferencesEditor Clear();
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutString(string key, string value);
    }

    /// <summary>The store behind ISharedPreferences: one XML file per name.</summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferences> abiertas = new Dictionary<string, SharedPreferences>();
        private readonly string ruta;
        private readonly Dictionary<string, object> valores = new Dictionary<string, object>();

        internal static SharedPreferences Open(string name)
        {
            string ruta = Path.Combine(AndroidHost.DataFolder, "shared_prefs", name + ".xml");
            lock (abiertas)
            {
                if (!abiertas.TryGetValue(ruta, out var p))
                    abiertas[ruta] = p = new SharedPreferences(ruta);
                return p;
            }
        }

        private SharedPreferences(string ruta)
        {
            this.ruta = ruta;
            if (!File.Exists(ruta)) return;
            foreach (var e in XDocument.Load(ruta).Root.Elements())
            {
                string k = (string)e.Attribute("name");
                string v = (string)e.Attribute("value");
                switch (e.Name.LocalName)
                {
                    case "string": valores[k] = e.Value; break;
                    case "int": valores[k] = int.Parse(v, CultureInfo.InvariantCulture); break;
                    case "long": valores[k] = long.Parse(v, CultureInfo.InvariantCulture); break;
                    case "float": valores[k] = float.Parse(v, CultureInfo.InvariantCulture); break;
                    case "boolean": valores[k] = bool.Parse(v); break;
                }
            }
        }

        public IDictionary<string, object> All { get { lock (valores) return new Dictionary<string, object>(valores); } }

        public bool Contains(string key) { lock (valores) return valores.ContainsKey(key); }

        private T Leer<T>(string key, T def) { lock (valores) return valores.TryGetValue(key, out var v) && v is T t ? t : def; }

        public bool GetBoolean(string key, bool defValue) => Leer(key, defValue);
        public int GetInt(string key, int defValue) => Leer(key, defValue);
        public long GetLong(string key, long defValue) => Leer(key, defValue);
        public float GetFloat(string key, float defValue) => Leer(key, defValue);
        public string GetString(string key, string defValue) => Leer(key, defValue);

        public ISharedPreferencesEditor Edit() => new Editor(this);

        private void Guardar(Dictionary<string, object> cambios, bool limpiar)
        {
            lock (valores)
            {
                if (limpiar) valores.Clear();
                foreach (var c in cambios)
                    if (c.Value == null) valores.Remove(c.Key); else valores[c.Key] = c.Value;
                var map = new XElement("map");
                foreach (var p in valores)
                {
                    switch (p.Value)
                    {
                        case string s: map.Add(new XElement("string", new XAttribute("name", p.Key), s)); break;
                        case bool b: map.Add(new XElement("boolean", new XAttribute("name", p.Key), new XAttribute("value", b ? "true" : "false"))); break;
                        default:
                            string tipo = p.Value is int ? "int" : p.Value is long ? "long" : "float";
                            map.Add(new XElement(tipo, new XAttribute("name", p.Key), new XAttribute("value", System.Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
                            break;
                    }
                }
                Directory.CreateDirectory(Path.GetDirectoryName(ruta));
                new XDocument(map).Save(ruta);
            }
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences prefs;
            private readonly Dictionary<string, object> cambios = new Dictionary<string, object>();
            private bool limpiar;

            public Editor(SharedPreferences prefs) { this.prefs = prefs; }

            public void Apply() => prefs.Guardar(cambios, limpiar);
            public bool Commit() { prefs.Guardar(cambios, limpiar); return true; }
            public ISharedPreferencesEditor Clear() { limpiar = true; return this; }
            public ISharedPreferencesEditor Remove(string key) { cambios[key] = null; return this; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) { cambios[key] = value; return this; }
            public ISharedPreferencesEditor PutInt(string key, int value) { cambios[key] = value; return this; }
            public ISharedPreferencesEditor PutLong(string key, long value) { cambios[key] = value; return this; }
            public ISharedPreferencesEditor PutFloat(string key, float value) { cambios[key] = value; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) { cambios[key] = value; return this; }
        }
    }
}
