// Stand-in for Android.OS.Environment of Mono.Android: the device's storage folders, all under AndroidHost.DataFolder
// (data/ for internal data, sdcard/ for external storage).
using System.IO;
using Android.App;

namespace Android.OS
{
    public static class Environment
    {
        public const string DirectoryDownloads = "Download";
        public const string DirectoryPictures = "Pictures";

        private static Java.IO.File Carpeta(string nombre)
        {
            string ruta = Path.Combine(AndroidHost.DataFolder, nombre);
            Directory.CreateDirectory(ruta);
            return new Java.IO.File(ruta);
        }

        public static Java.IO.File DataDirectory => Carpeta("data");

        public static Java.IO.File ExternalStorageDirectory => Carpeta("sdcard");

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => Carpeta(Path.Combine("sdcard", type));
    }
}
