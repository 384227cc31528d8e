// Stand-in for Android.Text.Format.DateUtils of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Android.Text.Format
{
    public class DateUtils : Java.Lang.Object
    {
    }
}
