// Stand-in for Android.Hardware.SensorManager of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Android.Hardware
{
    public class SensorManager : Java.Lang.Object
    {
    }
}
