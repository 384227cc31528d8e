// Stand-in for Android.Animation.ValueAnimator of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Android.Animation
{
    public class ValueAnimator : Java.Lang.Object
    {
    }
}
