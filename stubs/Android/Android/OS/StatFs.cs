// Stand-in for Android.OS.StatFs of Mono.Android: the free space of the drive holding a path.
using System.IO;

namespace Android.OS
{
    public class StatFs : Java.Lang.Object
    {
        private const int Bloque = 4096;
        private readonly long libres;

        public StatFs(string path)
        {
            libres = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).AvailableFreeSpace;
        }

        public int BlockSize => Bloque;
        public int AvailableBlocks => (int)System.Math.Min(int.MaxValue, libres / Bloque);
    }
}
