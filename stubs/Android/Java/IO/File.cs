// Stand-in for Java.IO.File of Mono.Android: a path on the device's file system (here the host's, under its data folder).
using System.IO;

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public static readonly string Separator = "/";

        private readonly string ruta;

        public File(string pathname)
        {
            ruta = pathname;
        }

        public File(string parent, string child)
        {
            ruta = System.IO.Path.Combine(parent, child);
        }

        public File(File parent, string child) : this(parent.AbsolutePath, child)
        {
        }

        public string AbsolutePath => System.IO.Path.GetFullPath(ruta);

        public string Path => ruta;

        public string Name => System.IO.Path.GetFileName(ruta);

        public string Parent => System.IO.Path.GetDirectoryName(AbsolutePath);

        public bool Exists() => System.IO.File.Exists(ruta) || Directory.Exists(ruta);

        public long Length() => System.IO.File.Exists(ruta) ? new FileInfo(ruta).Length : 0;

        public bool Mkdirs()
        {
            if (Directory.Exists(ruta)) return false;
            Directory.CreateDirectory(ruta);
            return true;
        }

        public bool Delete()
        {
            if (System.IO.File.Exists(ruta)) { System.IO.File.Delete(ruta); return true; }
            if (Directory.Exists(ruta) && Directory.GetFileSystemEntries(ruta).Length == 0) { Directory.Delete(ruta); return true; }
            return false;
        }

        /// <summary>File permissions are the host's; the call succeeds when the file exists.</summary>
        public bool SetReadable(bool readable, bool ownerOnly) => Exists();

        public override string ToString() => ruta;
    }
}
