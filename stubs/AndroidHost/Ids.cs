// Stand-in for the id names a developer sees on a device's screen (the layout inspector): the app's generated
// VELRENIA.Resource+Id (and +Drawable) read by reflection, and Android's own ids (android:NAME).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Anfitrion
{
    /// <summary>Resource names by id and ids by name.</summary>
    public sealed class Ids
    {
        private readonly Dictionary<int, string> nombres = new Dictionary<int, string>();
        private readonly Dictionary<string, int> valores = new Dictionary<string, int>(StringComparer.Ordinal);
        private readonly Dictionary<int, string> dibujos = new Dictionary<int, string>();

        public Ids(Assembly app)
        {
            Leer(app.GetType("VELRENIA.Resource+Id"), "", nombres, valores);
            Leer(typeof(Android.Resource.Id), "android:", nombres, valores);
            Leer(app.GetType("VELRENIA.Resource+Drawable"), "", dibujos, null);
        }

        private static void Leer(Type tipo, string prefijo, Dictionary<int, string> porValor, Dictionary<string, int> porNombre)
        {
            if (tipo == null) return;
            foreach (FieldInfo f in tipo.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (f.FieldType != typeof(int)) continue;
                int v = (int)f.GetValue(null);
                string n = prefijo + (prefijo.Length > 0 ? char.ToLowerInvariant(f.Name[0]) + f.Name.Substring(1) : f.Name);
                if (!porValor.ContainsKey(v)) porValor[v] = n;
                if (porNombre != null) porNombre[n] = v;
            }
        }

        /// <summary>The id's name, or null for no id (or one the app's Resource does not name).</summary>
        public string Nombre(int id) => id != -1 && id != 0 && nombres.TryGetValue(id, out var n) ? n : null;

        /// <summary>The id a name stands for (exact, then ignoring case), or null.</summary>
        public int? Valor(string nombre)
        {
            if (valores.TryGetValue(nombre, out int v)) return v;
            foreach (var kv in valores)
                if (string.Equals(kv.Key, nombre, StringComparison.OrdinalIgnoreCase)) return kv.Value;
            return null;
        }

        /// <summary>A drawable's name, or null.</summary>
        public string Dibujo(int id) => dibujos.TryGetValue(id, out var n) ? n : null;
    }
}
