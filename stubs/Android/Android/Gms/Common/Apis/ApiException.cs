// Stand-in for Android.Gms.Common.Apis.ApiException of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Android.Gms.Common.Apis
{
    public class ApiException : System.Exception
    {
    }
}
