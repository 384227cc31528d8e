// Stand-in for Android's resource table (resources.arsc): maps the app's generated ids (VELRENIA.Resource's
// nested classes, read by reflection) to names, and reads values from the app's Resources/values/*.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Android.App;

namespace Android.Content.Res
{
    internal static class ResourceTable
    {
        private static readonly Dictionary<string, Dictionary<int, string>> nombres = new Dictionary<string, Dictionary<int, string>>();
        private static Dictionary<string, string> valores;

        /// <summary>The fields of VELRENIA.Resource+KIND (Id, Layout, String, Drawable, Color) by value.</summary>
        private static Dictionary<int, string> Tabla(string kind)
        {
            lock (nombres)
            {
                if (nombres.TryGetValue(kind, out var t)) return t;
                t = new Dictionary<int, string>();
                Type tipo = AndroidHost.AppAssembly?.GetType("VELRENIA.Resource+" + kind);
                if (tipo != null)
                    foreach (FieldInfo f in tipo.GetFields(BindingFlags.Public | BindingFlags.Static))
                        if (f.FieldType == typeof(int))
                            t[(int)f.GetValue(null)] = f.Name;
                nombres[kind] = t;
                return t;
            }
        }

        public static string NameOf(string kind, int id) => Tabla(kind).TryGetValue(id, out var n) ? n : null;

        public static int IdOf(string kind, string name)
        {
            Type tipo = AndroidHost.AppAssembly?.GetType("VELRENIA.Resource+" + kind);
            FieldInfo f = tipo?.GetField(name, BindingFlags.Public | BindingFlags.Static);
            return f != null ? (int)f.GetValue(null) : 0;
        }

        /// <summary>A value of Resources/values/*.xml by kind and name ("string/ok", "color/rojo").</summary>
        public static string Value(string kind, string name)
        {
            lock (nombres)
            {
                if (valores == null)
                {
                    valores = new Dictionary<string, string>();
                    string dir = Path.Combine(AndroidHost.AppFolder, "Resources", "values");
                    if (Directory.Exists(dir))
                        foreach (string f in Directory.GetFiles(dir, "*.xml"))
                            foreach (XElement e in XDocument.Load(f).Root.Elements())
                                if (e.Attribute("name") != null)
                                    valores[e.Name.LocalName + "/" + (string)e.Attribute("name")] = Unescape(e.Value);
                }
                valores.TryGetValue(kind + "/" + name, out var v);
                if (v != null && v.StartsWith("@") && v.Contains("/"))
                    return Value(v.Substring(1, v.IndexOf('/') - 1), v.Substring(v.IndexOf('/') + 1));
                return v;
            }
        }

        private static string Unescape(string s) => s.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");

        /// <summary>Resolves a layout attribute's value: "@string/x" to its text, "@color/x" to its value, others as they are.</summary>
        public static string Resolve(string value)
        {
            if (value != null && value.StartsWith("@") && !value.StartsWith("@+") && value.Contains("/"))
            {
                string kind = value.Substring(1, value.IndexOf('/') - 1);
                string name = value.Substring(value.IndexOf('/') + 1);
                if (kind.StartsWith("android:")) return name;
                return Value(kind, name) ?? value;
            }
            return value;
        }
    }
}
