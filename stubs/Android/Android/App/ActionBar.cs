// Stand-in for Android.App.ActionBar of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Android.App
{
    public abstract class ActionBar : Java.Lang.Object
    {
    }
}
