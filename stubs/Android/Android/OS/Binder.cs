// Stand-in for Android.OS.IBinder and Binder of Mono.Android: a window token.
namespace Android.OS
{
    public interface IBinder : Android.Runtime.IJavaObject
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }
}
