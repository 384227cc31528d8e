// Stand-in for Android.Telecom.TelecomManager of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Android.Telecom
{
    public class TelecomManager : Java.Lang.Object
    {
    }
}
