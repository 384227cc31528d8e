// Stand-in for Android.Support.V4.Content.FileProvider of the Xamarin support library: content uris for the
// app's files (content://AUTHORITY/files/NAME), remembered so outside apps (the host) can find the file.
using System.Collections.Generic;
using Android.Content;

namespace Android.Support.V4.Content
{
    public class FileProvider : Java.Lang.Object
    {
        private static readonly Dictionary<string, string> archivos = new Dictionary<string, string>();

        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            string uri = "content://" + authority + "/files/" + Android.Net.Uri.Encode(file.Name);
            lock (archivos) archivos[uri] = file.AbsolutePath;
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
    }
}
