// Stand-in for java.net.URLEncoder of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Java.Net
{
    public class URLEncoder : Java.Lang.Object
    {
    }
}
