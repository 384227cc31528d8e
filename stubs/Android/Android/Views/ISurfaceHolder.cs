// Stand-in for Android.Views.ISurfaceHolder, Surface and SurfaceView of Mono.Android: the drawing surface a
// video preview goes to (nothing is drawn here).
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public interface ISurfaceHolder : Android.Runtime.IJavaObject
    {
        Surface Surface { get; }
    }

    public class Surface : Java.Lang.Object
    {
    }

    public class SurfaceView : View
    {
        private sealed class Holder_ : Java.Lang.Object, ISurfaceHolder
        {
            public Surface Surface { get; } = new Surface();
        }

        public SurfaceView(Context context) : base(context)
        {
        }

        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ISurfaceHolder Holder { get; } = new Holder_();
    }
}
