// Stand-in for the part of Android's package manager that reads an installed app's AndroidManifest.xml:
// the package, its version, the application class and the launcher activity.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Anfitrion
{
    /// <summary>What the host needs from the app's Properties/AndroidManifest.xml.</summary>
    public sealed class Manifiesto
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        #region Properties
        /// <summary>The manifest's package (the app's package name).</summary>
        public string Paquete { get; private set; }

        /// <summary>android:versionName.</summary>
        public string Version { get; private set; }

        /// <summary>The application element's android:name, or null for Android's plain Application.</summary>
        public string Aplicacion { get; private set; }

        /// <summary>The android:name of the activity with the MAIN action and LAUNCHER category, or null.</summary>
        public string Lanzador { get; private set; }
        #endregion

        #region Reading
        /// <summary>Reads the manifest file; throws when it is missing or not XML (the host reports it).</summary>
        public static Manifiesto Leer(string archivo)
        {
            XElement raiz = XDocument.Load(archivo).Root;
            var m = new Manifiesto
            {
                Paquete = (string)raiz.Attribute("package"),
                Version = (string)raiz.Attribute(AndroidNs + "versionName"),
            };
            XElement app = raiz.Element("application");
            if (app != null)
            {
                m.Aplicacion = (string)app.Attribute(AndroidNs + "name");
                XElement lanzador = app.Elements("activity").FirstOrDefault(a => a.Elements("intent-filter").Any(f =>
                    f.Elements("action").Any(x => (string)x.Attribute(AndroidNs + "name") == "android.intent.action.MAIN")
                    && f.Elements("category").Any(x => (string)x.Attribute(AndroidNs + "name") == "android.intent.category.LAUNCHER")));
                m.Lanzador = (string)lanzador?.Attribute(AndroidNs + "name");
            }
            return m;
        }

        /// <summary>True when a manifest name (".Name", "pkg.Name", or Xamarin's "lowercased.namespace.Name") names the type.</summary>
        public bool Nombra(string nombre, Type tipo)
        {
            if (string.IsNullOrEmpty(nombre) || tipo == null) return false;
            if (nombre.StartsWith(".")) nombre = Paquete + nombre;
            string ns = tipo.Namespace ?? "";
            string xamarin = (ns.Length > 0 ? ns.ToLowerInvariant() + "." : "") + tipo.Name;
            return string.Equals(nombre, xamarin, StringComparison.Ordinal)
                || string.Equals(nombre, tipo.FullName, StringComparison.Ordinal);
        }
        #endregion
    }
}
