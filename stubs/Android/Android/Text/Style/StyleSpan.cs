// Stand-in for Android.Text.Style.StyleSpan of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Android.Text.Style
{
    public class StyleSpan : Java.Lang.Object
    {
    }
}
