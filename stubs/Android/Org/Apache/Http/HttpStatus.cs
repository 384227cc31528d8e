// Stand-in for Org.Apache.Http.IHttpStatus's constants class (Apache HTTP in Mono.Android) of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Org.Apache.Http
{
    public class HttpStatus : Java.Lang.Object
    {
    }
}
