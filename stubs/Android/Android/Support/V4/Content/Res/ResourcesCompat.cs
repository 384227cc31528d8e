// Stand-in for Android.Support.V4.Content.Res.ResourcesCompat of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Android.Support.V4.Content.Res
{
    public class ResourcesCompat : Java.Lang.Object
    {
    }
}
