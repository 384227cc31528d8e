// Stand-in for Android.Provider.Telephony of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Android.Provider
{
    public sealed class Telephony : Java.Lang.Object
    {
    }
}
