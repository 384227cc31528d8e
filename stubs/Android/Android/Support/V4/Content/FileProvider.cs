// Stand-in for Android.Support.V4.Content.FileProvider of the Xamarin support library: content uris for the
// app's files as Android builds them (content://AUTHORITY/ROOT-NAME/PATH-UNDER-ROOT, the root being the
// most specific one of the provider's paths file that holds the file), remembered so outside apps (the
// host) can find the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;

namespace Android.Support.V4.Content
{
    public class FileProvider : Java.Lang.Object
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private static readonly Dictionary<string, string> archivos = new Dictionary<string, string>();

        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            string ruta = Path.GetFullPath(file.AbsolutePath);
            var raiz = Raices(authority)
                .Where(r => ruta.StartsWith(r.Value.TrimEnd('/') + "/", StringComparison.Ordinal))
                .OrderByDescending(r => r.Value.Length)
                .FirstOrDefault();
            if (raiz.Key == null)
                throw new ArgumentException("Failed to find configured root that contains " + ruta);
            string resto = ruta.Substring(raiz.Value.TrimEnd('/').Length + 1);
            string uri = "content://" + authority + "/" + Android.Net.Uri.Encode(raiz.Key) + "/"
                + string.Join("/", resto.Split('/').Select(Android.Net.Uri.Encode));
            lock (archivos) archivos[uri] = ruta;
            return Android.Net.Uri.Parse(uri);
        }

        /// <summary>The file behind a content uri this provider gave, or a file uri's path.</summary>
        public static string PathOf(Android.Net.Uri uri)
        {
            if (uri == null) return null;
            lock (archivos)
                if (archivos.TryGetValue(uri.ToString(), out var ruta)) return ruta;
            return uri.Scheme == "file" ? uri.Path : null;
        }

        /// <summary>The roots (name → folder) of the paths file the manifest's provider for this authority
        /// names in its android.support.FILE_PROVIDER_PATHS meta-data.</summary>
        private static Dictionary<string, string> Raices(string authority)
        {
            var raices = new Dictionary<string, string>();
            XElement app = XDocument.Load(Path.Combine(AndroidHost.AppFolder, "Properties", "AndroidManifest.xml")).Root.Element("application");
            XElement proveedor = app?.Elements("provider").FirstOrDefault(p =>
                ((string)p.Attribute(AndroidNs + "authorities") ?? "").Split(';').Contains(authority));
            string recurso = (string)proveedor?.Elements("meta-data")
                .FirstOrDefault(m => (string)m.Attribute(AndroidNs + "name") == "android.support.FILE_PROVIDER_PATHS")
                ?.Attribute(AndroidNs + "resource");
            if (recurso == null || !recurso.StartsWith("@xml/"))
                throw new ArgumentException("Couldn't find meta-data for provider with authority " + authority);
            XElement paths = XDocument.Load(Path.Combine(AndroidHost.AppFolder, "Resources", "xml", recurso.Substring(5) + ".xml")).Root;
            foreach (XElement p in paths.Elements())
            {
                string carpeta;
                switch (p.Name.LocalName)
                {
                    case "files-path":
                        carpeta = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                        break;
                    case "external-path":
                        carpeta = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                        break;
                    default:
                        continue;
                }
                raices[(string)p.Attribute("name")] = Path.GetFullPath(Path.Combine(carpeta, (string)p.Attribute("path") ?? "."));
            }
            return raices;
        }
    }
}
