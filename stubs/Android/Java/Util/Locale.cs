// Stand-in for java.util.Locale of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
    }
}
