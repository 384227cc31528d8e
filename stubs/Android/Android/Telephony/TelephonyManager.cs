// Stand-in for Android.Telephony.TelephonyManager of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
    }
}
