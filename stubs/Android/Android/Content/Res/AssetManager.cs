// Stand-in for Android.Content.Res.AssetManager of Mono.Android: opens files of the app's Assets folder.
using System.IO;
using Android.App;

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        public Stream Open(string fileName) => File.OpenRead(Path.Combine(AndroidHost.AppFolder, "Assets", fileName));

        public string[] List(string path)
        {
            string dir = Path.Combine(AndroidHost.AppFolder, "Assets", path);
            if (!Directory.Exists(dir)) return new string[0];
            var r = Directory.GetFileSystemEntries(dir);
            for (int i = 0; i < r.Length; i++) r[i] = Path.GetFileName(r[i]);
            return r;
        }
    }
}
