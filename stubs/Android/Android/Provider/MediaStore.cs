// Stand-in for Android.Provider.MediaStore of Mono.Android: the camera intent's names, the media columns,
// and reading a picture by its uri (a file here).
using Android.Content;
using Android.Graphics;

namespace Android.Provider
{
    public sealed class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ActionVideoCapture = "android.media.action.VIDEO_CAPTURE";
        public const string ExtraOutput = "output";

        public sealed class Images
        {
            public sealed class ImageColumns
            {
                public const string Data = "_data";
            }

            public sealed class Media
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/images/media");

                public static Bitmap GetBitmap(ContentResolver cr, Android.Net.Uri url) => BitmapFactory.DecodeFile(url.Path);
            }
        }

        public sealed class Video
        {
            /// <summary>The video columns (an interface of constants in Java).</summary>
            public static class IVideoColumns
            {
                public const string Data = "_data";
            }

            public sealed class Media
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/video/media");
            }
        }
    }
}
