// Stand-in for Android.Icu.Text.Transliterator of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Android.Icu.Text
{
    public abstract class Transliterator : Java.Lang.Object
    {
    }
}
