// Stand-in for Android.Content.ContentResolver of Mono.Android: content uris here are files of the data
// folder (file:// uris and the media store's), so deleting one deletes the file.
namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        /// <summary>Deletes the file the uri names (a selection picks a media row by its path); returns how many went.</summary>
        public int Delete(Android.Net.Uri url, string where, string[] selectionArgs)
        {
            string ruta = selectionArgs != null && selectionArgs.Length > 0 ? selectionArgs[0] : url?.Path;
            if (ruta != null && System.IO.File.Exists(ruta))
            {
                System.IO.File.Delete(ruta);
                return 1;
            }
            return 0;
        }
    }
}
